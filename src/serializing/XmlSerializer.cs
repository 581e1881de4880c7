using System;
using System.Collections.Generic;
using System.Xml.XPath;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common.serializing
{
    /// <summary>
    /// Late binding mapping source/target relations
    /// </summary>
    internal class LateBindings
    {
        /// <summary>
        /// Source/target references collected during reading, to be resolved once all objects
        /// exist.
        /// </summary>
        private readonly IList<LateBinding> bindings;

        /// <summary>
        /// Initializes a new instance of the <see cref="LateBindings"/> class.
        /// </summary>
        public LateBindings()
        {
            this.bindings = new List<LateBinding>();
        }

        /// <summary>
        /// Keeps a binding until Resolve.
        /// </summary>
        /// <param name="binding">the binding</param>
        public void Add(LateBinding binding)
        {
            this.bindings.Add(binding);
        }

        /// <summary>
        /// Hands each binding's action the object of its id, then forgets the bindings.
        /// </summary>
        /// <param name="serialized">the objects read, by id</param>
        public void Resolve(IDictionary<Guid, ISerializable> serialized)
        {
            foreach (var binding in this.bindings)
            {
                binding.Action(serialized[binding.Guid]);
            }

            this.bindings.Clear();
        }
    }

    /// <summary>
    /// Serializer
    /// </summary>
    public partial class XmlSerializer : ISerializer
    {
        /// <summary>
        /// Document being read or written.
        /// </summary>
        private System.Xml.XmlDocument document;

        /// <summary>
        /// Log
        /// </summary>
        private readonly ILog log;

        /// <summary>
        /// Serialized... some entities are unaffected by xpathes (and loaded directly), others
        /// need to be searched for (using the Guid), because of their serialization nature
        /// </summary>
        private readonly IDictionary<Guid, ISerializable> serialized;

        /// <summary>
        /// Late bindings
        /// </summary>
        private readonly LateBindings lateBindings;
    }
}
