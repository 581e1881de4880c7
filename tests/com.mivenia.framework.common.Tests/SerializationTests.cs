/*
 * Round-trips an object tree through the XML serializer and checks that every field, child, id and
 * reference comes back. Sample exposes its scalar fields as typed attributes: each carries the
 * field's current text in Value for writing and a setter lambda that stores the parsed value on
 * reading. Its collections and its cross-reference are exposed as nodes. A populated Sample is
 * written to a memory stream and read into a fresh instance. The reader must restore values, child
 * order, ids and the resolved reference, and must call AfterLoad on each object it reads. Smaller
 * tests cover input that is not XML, IntAttribute parsing and version parsing and comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using com.mivenia.framework.common.serializing;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// The same pattern formats D on writing and is handed to DateTimeAttribute for parsing, so
        /// both sides agree. It keeps whole seconds only, which is why the test's date has no
        /// fractional part.
        /// </summary>
        private const string Format = "yyyy-MM-dd HH:mm:ss";

        public enum Shade { Light, Dark }

        private class Sample : SerializableObject
        {
            public bool B;
            public bool? NB;
            public int? I;
            public Guid G;
            public DateTime? D;
            public Shade E;
            public string S;
            public bool Loaded;
            public Sample Favourite;
            /// <summary>
            /// The nodes wrap these same collection instances, and the test reads the results from
            /// them, so reading fills them in place.
            /// </summary>
            public readonly List<Sample> Children = new List<Sample>();
            public readonly Dictionary<SerializableString, Sample> Map = new Dictionary<SerializableString, Sample>();
            public readonly List<string> Tags = new List<string>();

            public Sample() : base("sample") { }

            public override ObjectVersion Version => ObjectVersion.DefaultVersion;

            public override IEnumerable<IAttribute> Attributes
            {
                get
                {
                    // Nullable fields give a null Value when unset, so an absent value can be told
                    // apart from false or 0.
                    yield return new BoolAttribute(v => B = v, null, "b") { Value = B.ToString() };
                    yield return new NullableBoolAttribute(v => NB = v, null, "nb") { Value = NB?.ToString() };
                    yield return new IntAttribute(v => I = v, null, "i") { Value = I?.ToString() };
                    yield return new GuidAttribute(v => G = v, null, "g") { Value = G.ToString() };
                    yield return new DateTimeAttribute(v => D = v, Format, "d") { Value = D?.ToString(Format, CultureInfo.InvariantCulture) };
                    yield return new EnumAttribute<Shade>(v => E = v, null, "e") { Value = E.ToString() };
                    yield return new StringAttribute(v => S = v, null, "s") { Value = S };
                }
            }

            public override IEnumerable<ISerializable> Nodes
            {
                get
                {
                    yield return new SerializableList<Sample>("children", Children, n => new Sample(), true);
                    // Each map key is created empty and filled from its single attribute; the test
                    // later reads the key text from that attribute.
                    yield return new SerializableDictionary<SerializableString, Sample>("map", Map, n => new SerializableString(null), n => new Sample());
                    yield return new SerializableStringList("tags", Tags);
                    // On reading, the callback receives the resolved object; the test expects it
                    // to be the very child instance read earlier.
                    yield return new SerializableReference("favourite", Favourite, null, r => Favourite = (Sample)r);
                }
            }

            /// <summary>
            /// Nodes is an iterator, so each call builds fresh wrappers over the current fields;
            /// First throws for a name not among them.
            /// </summary>
            public override ISerializable CreateFor(string nodeName) => Nodes.First(n => n.NodeName == nodeName);

            public override void AfterLoad() => Loaded = true;
        }

        [Fact]
        public void ObjectTreeReadsBackWithEqualValuesAndResolvedReference()
        {
            var source = new Sample { B = true, NB = false, I = 42, G = Guid.NewGuid(), D = new DateTime(2024, 2, 29, 13, 45, 7), E = Shade.Dark, S = "hello" };
            source.Children.Add(new Sample { S = "first" });
            // Only this child gets an explicit Id because Favourite points at it, and the test
            // checks that the Id survives.
            source.Children.Add(new Sample { S = "second", Id = Guid.NewGuid() });
            source.Favourite = source.Children[1];
            source.Map.Add(new SerializableString("key"), new Sample { I = 7 });
            source.Tags.AddRange(new[] { "x", "y" });
            var stream = new MemoryStream();
            new XmlSerializer().Write(stream, source);

            var read = new Sample();
            // ToArray copies the written bytes into a new stream positioned at 0, so the read does
            // not depend on where the write left the original stream.
            Assert.True(new XmlSerializer().Read(new MemoryStream(stream.ToArray()), read));

            // Boxing into object arrays lets one assertion compare all seven attribute values; NB
            // is false, which must not read back as null.
            Assert.Equal(new object[] { true, false, 42, source.G, source.D, Shade.Dark, "hello" }, new object[] { read.B, read.NB, read.I, read.G, read.D, read.E, read.S });
            Assert.Equal(new[] { "first", "second" }, read.Children.Select(c => c.S));
            Assert.Equal(source.Children[1].Id, read.Children[1].Id);
            Assert.Same(read.Children[1], read.Favourite);
            // The first child's Favourite was never set, so its reference must read back as null.
            Assert.Null(read.Children[0].Favourite);
            var pair = read.Map.Single();
            Assert.Equal("key", pair.Key.Attributes.Single().Value);
            Assert.Equal(7, pair.Value.I);
            Assert.Equal(new[] { "x", "y" }, read.Tags);
            Assert.True(read.Loaded && read.Children.All(c => c.Loaded) && pair.Value.Loaded);
        }

        [Fact]
        public void ReadOfNoXmlReturnsFalse()
        {
            Assert.False(new XmlSerializer().Read(new MemoryStream(Encoding.UTF8.GetBytes("not xml")), new Sample()));
        }

        [Fact]
        public void IntAttributeHandsNullForTextThatIsNoNumber()
        {
            int? value = 1;
            // Assigning Value runs the setter; unparsable text passes null, replacing the 1.
            new IntAttribute(v => value = v, null, "i").Value = "abc";
            Assert.Null(value);
        }

        [Fact]
        public void VersionsReadAndCompareElementByElement()
        {
            var read = new ObjectVersion { Value = "1.2.3" };
            Assert.Equal(new[] { 1, 2, 3 }, new[] { read.Major, read.Minor, read.Revision });
            Assert.Equal("0.0.1", ObjectVersion.DefaultVersion.Value);
            var program = new ProgramVersion();
            Assert.Equal("9.5.1", program.Value);
            Assert.Contains("Test", program.DetailVersion);
            // Elements compare as numbers, so 2 is less than 10 although "2" sorts after "1" as
            // text.
            Assert.True(new ObjectVersion { Value = "1.2" }.CompareTo(new ObjectVersion { Value = "1.10" }) < 0);
            // An element missing from the shorter version counts as 0, so "1.2" equals "1.2.0".
            Assert.Equal(0, new ObjectVersion { Value = "1.2" }.CompareTo(new ObjectVersion { Value = "1.2.0" }));
        }
    }
}
