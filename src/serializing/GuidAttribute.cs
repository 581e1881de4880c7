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
