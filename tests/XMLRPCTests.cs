using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace EvtaVik.Tests
{
    [Collection("Campus")]
    public class XMLRPCTests
    {
        [Fact]
        public void UsageControlRequestCarriesUsernameAndPassword()
        {
            XElement call = XElement.Parse(XMLRPC.GetUsageControlXMLRPCString("alice", "alicepw"));

            Assert.Equal("methodCall", call.Name.LocalName);
            // The request's string elements hold the username first, then the password.
            Assert.Equal(new[] { "alice", "alicepw" }, call.Descendants("string").Select(s => s.Value));
        }

        [Fact]
        public void BalancesAreTheBalanceUsersAndNeedAPassword()
        {
            // The balances belong to the third argument, not to the signed-in user; an empty
            // password gives null.
            Assert.Equal(new[] { 3.25, 48.5 }, XMLRPC.GetBalances("alice", "alicepw", "bob"));
            Assert.Null(XMLRPC.GetBalances("alice", "", "bob"));

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so this shows the numbers are not read with the
            // current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 3.25, 48.5 }, XMLRPC.GetBalances("alice", "alicepw", "bob"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
