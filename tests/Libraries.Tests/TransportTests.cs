using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using BrareTo;
using Xunit;

namespace Libraries.Tests
{
    [Collection("run")]
    public class TransportTests
    {
        readonly RunFixture run;
        public TransportTests(RunFixture run) { this.run = run; }

        MaxExchWebServiceTransport Client() => new MaxExchWebServiceTransport { Url = run.TransportUrl };

        /// <summary>A file sent into the folder's in-box, moved to its out-box by the other side, comes back and is deleted.</summary>
        [Fact]
        public void SentFileComesBack()
        {
            MaxExchWebServiceTransport client = Client();
            byte[] card = Encoding.UTF8.GetBytes("BEGIN:VCARD\r\nFN:Ann Lee\r\nEND:VCARD\r\n");
            Assert.True(client.SendFile("tester", "secret", "ann", "ann.vcf", card));

            string folder = Path.Combine(run.DataFolder, "MaxExchTransport", "ann");
            Directory.CreateDirectory(Path.Combine(folder, "OutBox"));
            File.Move(Path.Combine(folder, "InBox", "ann.vcf"), Path.Combine(folder, "OutBox", "ann.vcf"));

            FileData file = Assert.Single(client.GetFilesInfo("tester", "secret", "ann"));
            Assert.Equal(("ann.vcf", ".vcf", (long)card.Length), (file.FileName, file.FileExt, file.lFileSize));
            Assert.Equal(card, client.GetFile("tester", "secret", "ann", file.FileName));
            Assert.True(client.DeleteOutBoxFile("tester", "secret", "ann", file.FileName));
            Assert.Empty(client.GetFilesInfo("tester", "secret", "ann"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.False(Client().ValidateLogin("tester", "wrong"));
            Assert.Throws<SoapException>(() => Client().SendFile("tester", "wrong", "ann", "x.txt", new byte[1]));
        }
    }
}
