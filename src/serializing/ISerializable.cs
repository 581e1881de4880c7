using System;
using System.Collections.Generic;

namespace com.mivenia.framework.common.serializing
{
    /// <summary>
    /// A serializable item
    /// </summary>
    /// <remarks>Serializable nodes</remarks>
    public interface ISerializable
    {
        /// <summary>
        /// Name of the node
        /// </summary>
        string NodeName { get; }

        /// <summary>
        /// Version
        /// </summary>
        ObjectVersion Version { get; }

        /// <summary>
        /// Id of the item
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Is this a list of entities?
        /// </summary>
        bool IsEntityList { get; }

        /// <summary>
        /// Attributes
        /// </summary>
        IEnumerable<IAttribute> Attributes { get; }

        /// <summary>
        /// Nodes
        /// </summary>
        IEnumerable<ISerializable> Nodes { get; }

        /// <summary>
        /// Create an element for the given node name
        /// and add it to this collection
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        ISerializable CreateFor(string nodeName);

        /// <summary>
        /// Deref action after everything has been deserialized
        /// => set parent/child relationships
        /// </summary>
        Action<ISerializable> DeRefAction { get; }

        /// <summary>
        /// After load
        /// </summary>
        void AfterLoad();
    }
}
