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

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableReference"/> class.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <param name="node">the node referred to; only its id is written</param>
        /// <param name="factory">makes a node for a node name</param>
        /// <param name="setter">receives the node referred to once reading has resolved it</param>
        public SerializableReference(string nodeName, ISerializable node, Func<string, ISerializable> factory, Action<ISerializable> setter)
        {
            this.NodeName = nodeName;
            this.node = node;
            this.factory = factory;
            this.setter = setter;
        }
        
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
        /// Creates a node for the given node name through the factory.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <returns>the new node</returns>
        public ISerializable CreateFor(string nodeName)
        {
            return this.factory(nodeName);
        }

        /// <summary>
        /// After load; nothing to do.
        /// </summary>
        public void AfterLoad()
        {
        }

        /// <summary>
        /// Gets the re-attach functor.
        /// </summary>
        public Action<ISerializable> DeRefAction
        {
            // Passes the resolved object straight to the setter, which is how a reference is
            // attached after reading.
            get { return entry => this.setter(entry); }
        }
    }
}
