namespace com.mivenia.framework.common.serializing
{
    using System;

    using logging;

    /// <summary>
    /// Represents a integer attribute.
    /// </summary>
    public class IntAttribute : IAttribute 
    {
        private readonly string representation;
        /// <summary>
        /// Nullable so that unparsable input can be passed on as no value.
        /// </summary>
        private readonly Action<Nullable<int>> setter;
        private string value;
        private bool canBeSkipped;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntAttribute"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public IntAttribute(Action<Nullable<int>> setter, string representation, string name)
        {
            this.setter = setter;
            this.representation = representation;
            this.Name = name;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets CanBeSkipped.
        /// </summary>
        public bool CanBeSkipped
        {
            get { return this.canBeSkipped; }
            private set { this.canBeSkipped = value; }
        }

        /// <summary>
        /// Gets and sets value.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;
                
                // convert to number if possible; otherwise consider the imput a null/void value.
                Int32 result;
                // Text that does not parse as Int32, including null, empty and overflowing values
                // such as "99999999999", reaches the setter as null rather than throwing.
                this.setter.Invoke(Int32.TryParse(this.value, out result) ? result : (Nullable<int>)null);
            }
        }
    }
}
