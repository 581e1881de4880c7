namespace com.mivenia.framework.common.serializing
{
    using System;

    /// <summary>
    /// Represents a boolean attribute.
    /// </summary>
    public class BoolAttribute : IAttribute 
    {
        private readonly string representation;
        private readonly Action<bool> setter;
        private string value;
        private bool canBeSkipped;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolAttribute"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public BoolAttribute(Action<bool> setter, string representation, string name)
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
                // Null is treated as false for the setter only; the stored Value stays null.
                if (value == null)
                {
                    value = "false";
                }

                // Boolean.Parse accepts only "true" or "false" in any case, with surrounding
                // whitespace; other text such as "1" throws after the raw value is stored.
                this.setter.Invoke(Boolean.Parse(value));
            }
        }
    }
}
