namespace com.mivenia.framework.common.serializing
{
    using System;

    /// <summary>
    /// Represents a nullable-boolean attribute.
    /// </summary>
    public class NullableBoolAttribute : IAttribute 
    {
        private readonly string representation;
        private readonly Action<Nullable<bool>> setter;
        private string value;
        private bool canBeSkipped;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableBoolAttribute"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public NullableBoolAttribute(Action<Nullable<bool>> setter, string representation, string name)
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
                // Null is passed on as null; any other text goes through Boolean.Parse and throws
                // unless it is "true" or "false".
                this.setter.Invoke(this.value == null ? (Nullable<bool>)null : Boolean.Parse(this.value));
            }
        }
    }
}
