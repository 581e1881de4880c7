namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Collections.Generic;

    using logging;

    /// <summary>
    /// Represents a list that can be stored and serilaized using the internal persistence mechanism.
    /// </summary>
    /// <typeparam name="TVal">
    /// the spessialized type of the list.
    /// </typeparam>
    public class SerializableList<TVal> : ISerializable where TVal : class, ISerializable
    {
        /// <summary>
        /// captures the list elements.
        /// </summary>
        private readonly List<TVal> list;

        /// <summary>
        /// generates objects.
        /// </summary>
        private readonly Func<string, TVal> valFactory;

        private string nodeName;
        private bool entityList;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableList{TVal}"/> class over the owner's list, which reading fills.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <param name="list">the list to write and to fill</param>
        /// <param name="valFactory">makes an element for a node name</param>
        /// <param name="entityList">whether this is a list of entities</param>
        public SerializableList(string nodeName, List<TVal> list, Func<string, TVal> valFactory, bool entityList)
        {
            this.NodeName = nodeName;
            this.list = list;
            this.valFactory = valFactory;
            this.IsEntityList = entityList;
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
                // Always 0.0.1, so the list format has no version distinctions.
                return ObjectVersion.DefaultVersion;
            }
        }

        /// <summary>
        /// Gets and sets the id of this element.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets and sets a flag indicating if this is an entity list.
        /// </summary>
        public bool IsEntityList
        {
            get
            {
                return entityList;
            }

            // Set only from inside this class, which fixes the flag for the instance.
            private set
            {
                entityList = value;
            }
        }

        /// <summary>
        /// Enumerates the attributes.
        /// </summary>
        public IEnumerable<IAttribute> Attributes
        {
            // Carries no attributes; only the element nodes are persisted.
            get { yield break; }
        }

        /// <summary>
        /// Enumerates child nodes.
        /// </summary>
        public IEnumerable<ISerializable> Nodes
        {
            get
            {
                // Elements are emitted in list order, and reading appends them in the order
                // received, so order survives a round trip.
                foreach (var object2Store in this.list)
                {
                    yield return object2Store;
                }
            }
        }

        /// <summary>
        /// Creates an element for the given node name through the factory.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <returns>the new element</returns>
        public ISerializable CreateFor(string nodeName)
        {
            return this.valFactory(nodeName);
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
                        // Appends without checking for duplicates, so reading into a list that
                        // already holds items adds to them; a wrong element type throws
                        // InvalidCastException.
                        list.Add((TVal)entry);
                    };
            }
        }
    }
}
