using System;
using System.IO;
using Valraria.Tests;
using Xunit;

namespace Libraries.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder whose Valraria.ini gives the
    /// transport service the account tester/secret; stopped by ./run stop.</summary>
    public sealed class RunFixture : IDisposable
    {
        readonly ServerFixture server = new ServerFixture("valraria-test-", null, false);
        public string DataFolder => server.DataFolder;
        public string TransportUrl => Url("stubs/MaxExchWebServiceTransport/Service.asmx");

        public RunFixture()
        {
            File.WriteAllText(Path.Combine(DataFolder, "Valraria.ini"), "[MaxExchTransport]\r\ntester=secret\r\n");
            server.Start("stubs/MaxExchWebServiceTransport/Service.asmx?WSDL");
        }

        public string Url(string path) => server.BaseUrl + path;

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("run")]
    public class RunCollection : ICollectionFixture<RunFixture> { }
}
