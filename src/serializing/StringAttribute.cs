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
