using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace EvtaVik.Tests
{
    public class XMLRPCTests
    {
        [Fact]
        public void UsageControlRequestCarriesUsernameAndPassword()
        {
            XElement call = XElement.Parse(XMLRPC.GetUsageControlXMLRPCString("alice", "alicepw"));

            Assert.Equal("methodCall", call.Name.LocalName);
            Assert.Equal(new[] { "alice", "alicepw" }, call.Descendants("string").Select(s => s.Value));
        }

    }
}
