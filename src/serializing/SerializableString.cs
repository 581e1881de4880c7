namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Collections.Generic;

    using logging;

    /// <summary>
    /// Represents a serializable string.
    /// </summary>
    public class SerializableString : ISerializable 
    {
        private string value;
        private readonly Action<string> setter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableString"/> class.
        /// </summary>
        /// <param name="value">the string</param>
        public SerializableString(string value)
        {
            this.value = value;
        }

        public string NodeName
        {
            get 
            { 
                // Every string node is written under the fixed name "value".
                return "value"; 
            }
        }

        public ObjectVersion Version
        {
            get 
            {
                return ObjectVersion.DefaultVersion;
            }
        }

        public Guid Id { get; set; }

        public bool IsEntityList
        {
            get 
            { 
                return false; 
            }
        }

        public IEnumerable<IAttribute> Attributes
        {
            get
            {
                // Creates a new attribute on every call with a setter that stores into this string,
                // so assigning its Value changes this string.
                yield return new StringAttribute(s => this.value = s, "string", "value") { Value = value };
            }
        }

        public IEnumerable<ISerializable> Nodes
        {
            get 
            {
                yield break;
            }
        }

        /// <summary>
        /// A string has no child nodes to create.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <returns>never returns</returns>
        public ISerializable CreateFor(string nodeName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// After load; nothing to do.
        /// </summary>
        public void AfterLoad()
        {
        }

        public Action<ISerializable> DeRefAction
        {
            // Throws on every access; a string has no child nodes to attach.
            get { throw new NotSupportedException(); }
        }
    }
}
