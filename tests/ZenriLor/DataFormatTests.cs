/*
 * Tests compression, object copying and XML helpers on fixed sample data. Byte-array methods
 * report failure by returning null, and file methods by returning -1. XMLManager instead lets
 * exceptions through, as the last test shows. Files go under fresh Guid-named temporary paths so
 * runs don't collide, except the bare "order.xml" written to the current folder and deleted
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    /// <summary>
    /// A plain public class with settable properties, used as the sample object for XML
    /// serialization.
    /// </summary>
    public class Order
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class DataFormatTests
    {
        /// <summary>
        /// '가' takes 3 bytes in UTF-8, so the buffer holds 500 × 3 + 11 = 1511 bytes. It is
        /// repetitive enough that the compressed form must come out shorter.
        /// </summary>
        private static readonly byte[] Text = Encoding.UTF8.GetBytes(new string('가', 500) + "compress me");

        [Fact]
        public void Compression_RoundTripsBytesAndFiles()
        {
            byte[] abyCompressed = CompressionManager.Compress(Text);

            Assert.True(abyCompressed.Length < Text.Length);
            Assert.Equal(Text, CompressionManager.Decompress(abyCompressed));

            string strDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllBytes(Path.Combine(strDirectory, "a.txt"), Text);
            // The file overloads return the uncompressed byte count: 1511 read from a.txt, and the
            // same 1511 written to b.txt. They do not return the size of a.z.
            Assert.Equal(Text.Length, CompressionManager.Compress(Path.Combine(strDirectory, "a.txt"), Path.Combine(strDirectory, "a.z")));
            Assert.Equal(Text.Length, CompressionManager.Decompress(Path.Combine(strDirectory, "a.z"), Path.Combine(strDirectory, "b.txt")));
            Assert.Equal(Text, File.ReadAllBytes(Path.Combine(strDirectory, "b.txt")));
        }

        [Fact]
        public void GZip_RoundTripsAndIsNotDeflate()
        {
            byte[] abyCompressed = GZipManager.Compress(Text);

            // 0x1f is the first byte of the GZip header. CompressionManager's output lacks that
            // header, so each decompressor returns null on the other's output.
            Assert.Equal(0x1f, abyCompressed[0]);
            Assert.Equal(Text, GZipManager.Decompress(abyCompressed));
            Assert.Null(CompressionManager.Decompress(abyCompressed));
            Assert.Null(GZipManager.Decompress(CompressionManager.Compress(Text)));
        }

        [Fact]
        public void Compression_ErrorPaths_ReportFailure()
        {
            // The cast picks the byte-array overload, because a bare null would also fit the
            // file-path overload.
            Assert.Null(CompressionManager.Compress((byte[])null));
            Assert.Null(GZipManager.Decompress(new byte[] { 1, 2, 3, 4, 5 }));

            string strMissing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".missing");
            string strTarget = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".z");
            Assert.Equal(-1, CompressionManager.Compress(strMissing, strTarget));
            Assert.Equal(-1, GZipManager.Compress(strMissing, strTarget));
            // The source opens first, so no target is created.
            Assert.False(File.Exists(strTarget));
        }

        [Fact]
        public void ObjectManager_ClonesDeeplyAndRoundTripsBytes()
        {
            List<string> pList = new List<string> { "a", "b" };
            ObjectManager pObjectManager = new ObjectManager(pList);

            // Clone makes an independent copy, so adding to the clone leaves the original at two
            // items.
            List<string> pClone = (List<string>)pObjectManager.Clone();
            pClone.Add("c");
            Assert.Equal(2, pList.Count);

            ObjectManager pCopy = new ObjectManager(null);
            // The copy starts with no object, and SetBytes replaces it with the list rebuilt from
            // GetBytes.
            pCopy.SetBytes(pObjectManager.GetBytes());
            Assert.Equal(pList, (List<string>)pCopy.Object);
        }

        [Fact]
        public void XMLManager_SerializesComparesAndExtracts()
        {
            string strXML = XMLManager.GetXML(new Order { ID = 7, Name = "약" });
            Order pOrder = (Order)XMLManager.GetObject(strXML, typeof(Order));
            Assert.Equal(7, pOrder.ID);
            // The Hangul name survives the trip through XML text.
            Assert.Equal("약", pOrder.Name);

            XmlDocument pFirst = new XmlDocument();
            pFirst.LoadXml("<MSG><MSG_TYPE VALUE=\"LOGIN\"/><USER_ID VALUE=\"kim\">text</USER_ID></MSG>");
            XmlDocument pSame = new XmlDocument();
            pSame.LoadXml("<MSG><MSG_TYPE VALUE=\"LOGIN\"/><USER_ID VALUE=\"kim\">text</USER_ID></MSG>");
            XmlDocument pOther = new XmlDocument();
            pOther.LoadXml("<MSG><MSG_TYPE VALUE=\"LOGOUT\"/><USER_ID VALUE=\"kim\">text</USER_ID></MSG>");
            Assert.True(XMLManager.Compare(pFirst, pSame));
            // Compare walks elements and attributes: the only difference here, LOGIN versus
            // LOGOUT, is enough to make it false.
            Assert.False(XMLManager.Compare(pFirst, pOther));
            // Text content and attribute names count too.
            pOther.LoadXml("<MSG><MSG_TYPE VALUE=\"LOGIN\"/><USER_ID VALUE=\"kim\">other</USER_ID></MSG>");
            Assert.False(XMLManager.Compare(pFirst, pOther));
            pOther.LoadXml("<MSG><MSG_TYPE NAME=\"LOGIN\"/><USER_ID VALUE=\"kim\">text</USER_ID></MSG>");
            Assert.False(XMLManager.Compare(pFirst, pOther));

            // With an attribute name, GetText reads that attribute of the first matching element.
            // With an empty name, it reads the element's text.
            Assert.Equal("LOGIN", XMLManager.GetText(pFirst, "MSG_TYPE", "VALUE"));
            Assert.Equal("text", XMLManager.GetText(pFirst, "USER_ID", string.Empty));

            // The Guid folder does not exist yet, so Serialize has to create it before writing.
            string strFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "order.xml");
            XMLManager.Serialize<Order>(pOrder, strFilePath);
            Assert.Equal("약", XMLManager.Deserialize<Order>(strFilePath).Name);
            // A bare file name is written to the current folder.
            XMLManager.Serialize<Order>(pOrder, "order.xml");
            Assert.Equal("약", XMLManager.Deserialize<Order>("order.xml").Name);
            File.Delete("order.xml");
        }

        [Fact]
        public void XMLManager_ErrorPaths()
        {
            // A string passed where an Order is expected is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => XMLManager.Serialize<Order>("not an order", Path.GetTempFileName()));
            // A root element other than Order cannot be read as an Order and raises
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => XMLManager.GetObject("<Other/>", typeof(Order)));

            XmlDocument pDocument = new XmlDocument();
            pDocument.LoadXml("<MSG><A/></MSG>");
            // A missing element raises NullReferenceException instead of returning null or empty
            // text.
            Assert.Throws<NullReferenceException>(() => XMLManager.GetText(pDocument, "B", null));
        }
    }
}
