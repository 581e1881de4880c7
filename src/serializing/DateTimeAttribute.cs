namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Globalization;

    using logging;

    /// <summary>
    /// Represents a datetime attribute.
    /// </summary>
    public class DateTimeAttribute : IAttribute
    {
        private readonly Action<Nullable<DateTime>> setter;
        /// <summary>
        /// Used as the exact parse format, so it must match the stored text character for
        /// character.
        /// </summary>
        private readonly string representation;
        private string value;
        private bool canBeSkipped;

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeAttribute"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public DateTimeAttribute(Action<Nullable<DateTime>> setter, string representation, string name)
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
                DateTime result;
                // The input has to match the representation format exactly under the invariant
                // culture; a mismatch, null or empty input passes null to the setter rather than
                // throwing.
                if (!DateTime.TryParseExact(this.value, this.representation, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)) 
                {
                    this.setter.Invoke(null);
                }
                else
                {
                    this.setter.Invoke(result);
                }
            }
        }
    }
}
