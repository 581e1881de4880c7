using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common.serializing
{
    public partial class XmlSerializer
    {
        /// <summary>
        /// XML attribute holding a node's id.
        /// </summary>
        private const string IdAttribute = "id";

        /// <summary>
        /// XML attribute holding the id of the node a <see cref="SerializableReference"/> refers to; a reference's
        /// element carries nothing else.
        /// </summary>
        private const string ReferenceAttribute = "ref";

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializer"/> class.
        /// </summary>
        public XmlSerializer()
        {
            this.log = LogManager.GetLogger(typeof(XmlSerializer));
            this.serialized = new Dictionary<Guid, ISerializable>();
            this.lateBindings = new LateBindings();
        }

        /// <summary>
        /// Writes one element per node (named NodeName) with its attributes, version and non-empty id as XML
        /// attributes and its nodes as child elements.
        /// </summary>
        /// <param name="stream">where to put the serialized output</param>
        /// <param name="root">the root element (it gets serialized as well)</param>
        public void Write(Stream stream, ISerializable root)
        {
            this.document = new XmlDocument();
            this.document.AppendChild(this.ToElement(root));
            this.document.Save(stream);
        }

        /// <summary>
        /// Reads the document into root: a node per child element made by its parent's CreateFor, attribute
        /// values set by name, each child attached through its parent's DeRefAction, references resolved by id
        /// once all is read, then AfterLoad on every node read.
        /// </summary>
        /// <param name="stream">where to read the serialized input from</param>
        /// <param name="root">the root element (it has been serialized at Write)</param>
        /// <returns>false when the stream holds no XML</returns>
        public bool Read(Stream stream, ISerializable root)
        {
            this.document = new XmlDocument();
            try
            {
                this.document.Load(stream);
            }
            catch (XmlException exception)
            {
                this.log.Error(exception);
                return false;
            }

            var read = new List<ISerializable>();
            this.serialized.Clear();
            this.Fill(this.document.DocumentElement, root, read);
            this.lateBindings.Resolve(this.serialized);
            foreach (var node in read)
            {
                node.AfterLoad();
            }

            return true;
        }

        private XmlElement ToElement(ISerializable node)
        {
            var element = this.document.CreateElement(node.NodeName);
            if (node is SerializableReference)
            {
                // A reference to no node is written without an id and read back as no reference.
                var target = node.Nodes.First();
                if (target != null)
                {
                    element.SetAttribute(ReferenceAttribute, target.Id.ToString());
                }

                return element;
            }

            foreach (var attribute in node.Attributes.Where(a => a.Value != null))
            {
                element.SetAttribute(attribute.Name, attribute.Value);
            }

            element.SetAttribute(node.Version.Name, node.Version.Value);
            if (node.Id != Guid.Empty)
            {
                element.SetAttribute(IdAttribute, node.Id.ToString());
            }

            foreach (var child in node.Nodes)
            {
                element.AppendChild(this.ToElement(child));
            }

            return element;
        }

        private void Fill(XmlElement element, ISerializable node, IList<ISerializable> read)
        {
            foreach (var attribute in node.Attributes)
            {
                if (element.HasAttribute(attribute.Name))
                {
                    attribute.Value = element.GetAttribute(attribute.Name);
                }
            }

            if (element.HasAttribute(IdAttribute))
            {
                node.Id = new Guid(element.GetAttribute(IdAttribute));
                this.serialized[node.Id] = node;
            }

            foreach (var childElement in element.ChildNodes.OfType<XmlElement>())
            {
                var child = node.CreateFor(childElement.Name);
                if (child is SerializableReference)
                {
                    if (childElement.HasAttribute(ReferenceAttribute))
                    {
                        var guid = new Guid(childElement.GetAttribute(ReferenceAttribute));
                        this.lateBindings.Add(new LateBinding(guid, child.DeRefAction));
                    }

                    read.Add(child);
                }
                else
                {
                    this.Fill(childElement, child, read);
                    node.DeRefAction(child);
                }
            }

            read.Add(node);
        }
    }
}
