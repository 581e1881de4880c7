namespace com.mivenia.framework.common.serializing
{
    using System;

    /// <summary>
    /// Represents a enum attribute.
    /// </summary>
    /// <typeparam name="T">
    /// the enum type
    /// </typeparam>
    public class EnumAttribute<T> : IAttribute
        where T : IConvertible 
    {
        private readonly Action<T> setter;
        private readonly string representation;
        private string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumAttribute{T}"/> class.
        /// </summary>
        /// <param name="setter">receives the converted value whenever Value is assigned</param>
        /// <param name="representation">the text format of the value</param>
        /// <param name="name">the name of the attribute</param>
        public EnumAttribute(Action<T> setter, string representation, string name)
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
            get
            {
                // Always false, so this attribute is never skipped.
                return false;
            }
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
                // The raw string is stored before parsing, so a name that fails to parse throws
                // but still leaves Value changed; matching is case-sensitive and the setter is not
                // called.
                this.setter.Invoke((T)Enum.Parse(typeof(T), this.value, false));
            }
        }
    }
}
