using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using TALDAVIA.Base;
using Xunit;

namespace Backend.Tests.Base
{
    public class DeflaterTests
    {
        private static readonly byte[] Data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("journal entry 2020;", 1000)));

        [Fact]
        public void Streams_round_trip_and_leave_the_destination_open()
        {
            MemoryStream packed = new MemoryStream();
            Deflater.Compress(new MemoryStream(Data), packed);
            Assert.True(packed.CanWrite);
            Assert.True(packed.Length < Data.Length / 10);

            packed.Position = 0;
            MemoryStream unpacked = new MemoryStream();
            Deflater.Decompress(packed, unpacked);
            Assert.Equal(Data, unpacked.ToArray());
        }

        [Fact]
        public void Files_round_trip()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                string source = Path.Combine(folder, "data.txt");
                File.WriteAllBytes(source, Data);
                Deflater.Compress(source, Path.Combine(folder, "data.z"));
                Deflater.Decompress(Path.Combine(folder, "data.z"), Path.Combine(folder, "copy.txt"));
                Assert.Equal(Data, File.ReadAllBytes(Path.Combine(folder, "copy.txt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Null_arguments_are_rejected_by_name()
        {
            Stream s = new MemoryStream();
            Assert.Equal("source", Assert.Throws<ArgumentNullException>(() => Deflater.Compress(null, s)).ParamName);
            Assert.Equal("destination", Assert.Throws<ArgumentNullException>(() => Deflater.Decompress(s, null)).ParamName);
            Assert.Equal("destination", Assert.Throws<ArgumentNullException>(() => Deflater.Copy(s, null)).ParamName);
            Assert.Equal("sourceFile", Assert.Throws<ArgumentNullException>(() => Deflater.Compress(null, "x")).ParamName);
            Assert.Equal("destinationFile", Assert.Throws<ArgumentNullException>(() => Deflater.Decompress("x", (string)null)).ParamName);
        }
    }

    public class PairTests
    {
        [Fact]
        public void Pairs_compare_by_value_and_convert_to_and_from_KeyValuePair()
        {
            Pair<string, int> pair = new Pair<string, int>("a", 1);
            KeyValuePair<string, int> kv = pair;
            Pair<string, int> back = kv;

            Assert.Equal(pair, back);
            Assert.True(pair.Equals(kv));
            Assert.True(pair.Equals((object)new Pair<string, int>("a", 1)));
            Assert.False(pair.Equals((object)kv));
            Assert.False(pair.Equals("a", 2));
            Assert.Equal(pair.GetHashCode(), back.GetHashCode());
            Assert.Equal("(a,1)", pair.ToString());

            Pair<string, string> empty = new Pair<string, string>(null, "b");
            Assert.True(empty.Equals(new Pair<string, string>(null, "b")));
            Assert.False(empty.Equals("a", "b"));
            Assert.Contains(new Pair<string, string>(null, "b"), new HashSet<Pair<string, string>> { empty });
        }
    }

    public class XmlHelperTests
    {
        [Fact]
        public void Reader_helpers_walk_elements_and_collect_trimmed_attributes()
        {
            XmlReader reader = XmlReader.Create(new StringReader(
                "<root><!-- c --><item id=' 7 ' name='x'>text</item><empty/></root>"));

            Assert.True(XML.MoveToNextElement(reader));
            Assert.Equal("root", reader.Name);
            Assert.Empty(XML.GetAttributes(reader));

            Assert.True(XML.MoveToNextElement(reader));
            IList<XML.Attribute> attributes = XML.GetAttributes(reader);
            Assert.Equal(new[] { "id=7", "name=x" }, attributes.Select(a => a.ToString()));
            Assert.Contains(new XML.Attribute("name", "other"), attributes);

            Assert.True(XML.MoveToNextElement(reader));
            Assert.Equal("empty", reader.Name);
            Assert.False(XML.MoveToNextElement(reader));
        }
    }

    public class SQLServerEnumeratorTests
    {
        [Fact]
        public void GetServers_lists_instances_or_is_not_implemented_under_Mono()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                Assert.Throws<NotImplementedException>(() => SQLServerEnumerator.GetServers().ToList());
            }
            else
            {
                Assert.All(SQLServerEnumerator.GetServers(), server => Assert.False(string.IsNullOrEmpty(server)));
            }
        }
    }
}
