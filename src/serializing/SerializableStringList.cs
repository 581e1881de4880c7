namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using logging;

    /// <summary>
    /// Represents a list of strings that can be stored and serilaized using the internal persistence mechanism.
    /// </summary>
    public class SerializableStringList : ISerializable
    {
        /// <summary>
        /// captures the list elements.
        /// </summary>
        private readonly List<string> list;

        /// <summary>
        /// the value setter.
        /// </summary>
        private readonly Action<string> setter;

        private string nodeName;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableStringList"/> class over the owner's list, which reading fills.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <param name="list">the list to write and to fill</param>
        public SerializableStringList(string nodeName, List<string> list)
        {
            this.NodeName = nodeName;
            this.list = list;
        }

        /// <summary>
        /// Gets and sets the node name.
        /// </summary>
        public string NodeName
        {
            get { return this.nodeName; }
            private set { this.nodeName = value; }
        }

        /// <summary>
        /// Gets the version of this object.
        /// </summary>
        public ObjectVersion Version
        {
            get
            {
                return ObjectVersion.DefaultVersion;
            }
        }

        /// <summary>
        /// Gets and sets the id of this element.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets a value indicating whether is entity list.
        /// </summary>
        public bool IsEntityList
        {
            get { return false; }
        }

        /// <summary>
        /// Enumerates the attributes.
        /// </summary>
        public IEnumerable<IAttribute> Attributes
        {
            // No attributes of its own; each string is written as a child node.
            get { yield break; }
        }

        /// <summary>
        /// Enumerates child nodes.
        /// </summary>
        public IEnumerable<ISerializable> Nodes
        {
            get
            {
                foreach (var object2Store in this.list)
                {
                    // Each string is wrapped in a new node on every enumeration.
                    yield return new SerializableString(object2Store);
                }
            }
        }

        /// <summary>
        /// Creates an empty string node, which reading fills.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <returns>the new string node</returns>
        public ISerializable CreateFor(string nodeName)
        {
            return new SerializableString(null);
        }

        /// <summary>
        /// After load; nothing to do.
        /// </summary>
        public void AfterLoad()
        {
        }

        /// <summary>
        /// Gets a functor for re-attaching.
        /// </summary>
        public Action<ISerializable> DeRefAction
        {
            get
            {
                return entry => 
                    {
                        // Reads the first attribute of the wrapped string; any other node type
                        // throws InvalidCastException.
                        list.Add(((SerializableString)entry).Attributes.First().Value);
                    };
            }
        }
    }
}
