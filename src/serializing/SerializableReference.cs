namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Collections.Generic;

    public class SerializableReference : ISerializable
    {
        private readonly ISerializable node;

        private readonly Func<string, ISerializable> factory;

        private readonly Action<ISerializable> setter;

        private string nodeName;
        
        public string NodeName
        {
            get { return this.nodeName; }
            private set { this.nodeName = value; }
        }

        public ObjectVersion Version
        {
            get 
            {
                return ObjectVersion.DefaultVersion;
            }
        }

        public Guid Id { get; set; }

        /// <summary>
        /// Gets a value indicating whether is entity list.
        /// </summary>
        public bool IsEntityList
        {
            // Always false; a reference never acts as an entity list.
            get { return false; }
        }

        public IEnumerable<IAttribute> Attributes
        {
            get 
            { 
                yield break; 
            }
        }

        public IEnumerable<ISerializable> Nodes
        {
            get
            {
                // Always yields exactly one child, even when node is null.
                yield return node;
            }
        }

        /// <summary>
        /// Gets the re-attach functor.
        /// </summary>
        public Action<ISerializable> DeRefAction
        {
            // Passes the resolved object straight to the setter, which is how a reference is
            // attached after reading.
            get { return entry => this.setter((ISerializable)entry); }
        }
    }
}
