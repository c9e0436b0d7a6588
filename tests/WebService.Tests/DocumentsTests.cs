using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace WebService.Tests
{
    [Collection("service")]
    public class DocumentsTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        readonly ServiceFixture service;
        public DocumentsTests(ServiceFixture service) { this.service = service; }

        [Fact]
        public void Document_is_stored_and_its_content_read_back()
        {
            string loginString = service.NewAddressBookLogin("ActB");
            SoapClient soap = service.Soap;
            XElement folders = soap.Call("DocumentAccessGetSubFolderList", ("sLoginString", loginString), ("sFolderKey", ""));
            string root = (string)folders.Element(Ns + "ReturnValue").Elements(Ns + "Option").First().Element(Ns + "Key");

            byte[] content = Encoding.UTF8.GetBytes("Price list 2024\n");
            XElement inserted = soap.Call("DocumentAccessInsert", ("sLoginString", loginString),
                ("pDocument", new XElement(Ns + "Description", new XElement(Ns + "Value", "Prices"))),
                ("sParentKey", root), ("sFilename", @"C:\docs\prices.txt"), ("pArray", Convert.ToBase64String(content)));
            Assert.Equal("true", (string)inserted.Element(Ns + "DocumentAccessInsertResult"));
            XElement document = inserted.Element(Ns + "pDocument");
            string key = (string)document.Element(Ns + "Key");
            Assert.Equal(content.Length.ToString(), (string)document.Element(Ns + "DocumentBytes").Element(Ns + "Value"));

            string folder = Path.Combine(Path.GetTempPath(), "valraria-download-" + Guid.NewGuid().ToString("N"));
            XElement download = soap.Call("DocumentAccessDownload", ("sLoginString", loginString), ("sKey", key), ("sPath", folder));
            Assert.Equal("true", (string)download.Element(Ns + "DocumentAccessDownloadResult"));
            string file = (string)download.Element(Ns + "ReturnValue");
            Assert.Equal("prices.txt", Path.GetFileName(file));
            Assert.Equal(content, File.ReadAllBytes(file));
            Directory.Delete(folder, true);
        }
    }
}
