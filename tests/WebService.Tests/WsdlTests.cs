using System.Net;
using Xunit;

namespace WebService.Tests
{
    [Collection("service")]
    public class WsdlTests
    {
        readonly ServiceFixture service;
        public WsdlTests(ServiceFixture service) { this.service = service; }

        [Fact]
        public void Wsdl_describes_the_web_methods()
        {
            string wsdl = new WebClient().DownloadString(service.ServiceUrl + "?WSDL");
            Assert.Contains("CreateNewContact", wsdl);
        }
    }
}
