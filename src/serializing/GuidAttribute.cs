namespace com.mivenia.framework.common.serializing
{
    using System;

    using logging;

    /// <summary>
    /// Represents a GUID attribute.
    /// </summary>
    public class GuidAttribute : IAttribute
    {
        /// <summary>
        /// Receives the parsed Guid every time Value is assigned a parsable string.
        /// </summary>
        private readonly Action<Guid> setter;
        private readonly string representation;
        private string value;
        private bool canBeSkipped;

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidAttribute"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public GuidAttribute(Action<Guid> setter, string representation, string name)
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
                //// here goes the converter
                this.setter.Invoke(new Guid(this.value));
            }
        }
    }
}
