namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Collections.Generic;

    using logging;

    /// <summary>
    /// Represents a serializable object.
    /// </summary>
    public abstract class SerializableObject : ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableObject"/> class whose children need no re-attaching.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        protected SerializableObject(string nodeName)
            : this(nodeName, entry => { })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableObject"/> class.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <param name="deRefAction">attaches each child node read</param>
        protected SerializableObject(string nodeName, Action<ISerializable> deRefAction)
        {
            this.NodeName = nodeName;
            this.DeRefAction = deRefAction;
        }

        /// <summary>
        /// Returns the type of the concrete object.
        /// </summary>
        public abstract ObjectVersion Version { get; }

        /// <summary>
        /// subsequent elements to serialize.
        /// </summary>
        public abstract IEnumerable<IAttribute> Attributes { get; }

        /// <summary>
        /// subsequent elements to serialize.
        /// </summary>
        public abstract IEnumerable<ISerializable> Nodes { get; }

        /// <summary>
        /// Creates a object by name from the concretilazition factory.
        /// </summary>
        /// <param name="nodeName">
        /// the desired object.
        /// </param>
        /// <returns>
        /// the desired object as a ISerializable reference.
        /// </returns>
        public abstract ISerializable CreateFor(string nodeName);

        /// <summary>
        /// gets the nodename within the syntax tree after package construction.
        /// </summary>
        public string NodeName { get; }

        /// <summary>
        /// gets and sets the id. populate if something needs a id
        /// (ie. a value is a reference to another object and this object has to be distinctly identified)
        /// </summary>
        public virtual Guid Id { get; set; }
        
        /// <summary>
        /// Has no setter, so it remains false here.
        /// </summary>
        public bool IsEntityList { get; }

        /// <summary>
        /// Retrieves the method to wich to add a de-referenced node (which has to be serializable).
        /// </summary>
        public Action<ISerializable> DeRefAction { get; }

        /// <summary>
        /// Called once everything has been read; does nothing here.
        /// </summary>
        public virtual void AfterLoad()
        {
        }
    }
}
