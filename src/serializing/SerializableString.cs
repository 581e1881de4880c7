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
        private readonly string value;
        private readonly Action<string> setter;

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
                // Creates a new attribute on every call with a setter that does nothing, so
                // assigning its Value does not change this string.
                yield return new StringAttribute(s => { }, "string", "value") { Value = value };
            }
        }

        public IEnumerable<ISerializable> Nodes
        {
            get 
            {
                yield break;
            }
        }

        public Action<ISerializable> DeRefAction
        {
            // Throws on every access; a string has no child nodes to attach.
            get { throw new NotSupportedException(); }
        }
    }
}
