namespace com.mivenia.framework.common.serializing
{
    using System;
    using logging;

    /// <summary>
    /// Represents a string attribute.
    /// </summary>
    public class StringAttribute : IAttribute
    {
        private readonly string representation;
        private readonly Action<string> setter;
        private string value;
        private bool canBeSkipped;

        /// <summary>
        /// Initializes a new instance of the <see cref="StringAttribute"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public StringAttribute(Action<string> setter, string representation, string name)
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
                // Passes the value to the setter unchanged, so null and empty strings reach it as
                // they are.
                this.setter.Invoke(value);
            }
        }
    }
}
