/*
 * Builds XML-RPC request bodies for the accounts server and reads two balances from its reply. The
 * template helpers fill resource strings with XML-escaped credentials. GetBalances posts the
 * balance body through WebRequestHandler, checked against ValidCertSubject, and searches the
 * flattened reply for two fixed markers. It hands each marker it finds to GetDoubleXMLValue, and a
 * missing marker leaves that balance at 0.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Xml.XPath;

namespace EvtaVik
{
    class XMLRPC
    {
        public const string RPCUrl = "https://accounts.campus.example/RTAD4-RPC3";
        public const string ValidCertSubject = "CN=accounts.campus.example, OU=Example University, O=Example University, L=Example City, S=Example Province, C=ZA";

        private const string MonthlyXML = "<name>balance</name><value><double>";
        private const string YearlyXML = "<member><name>yearbalance</name><value><double>";


        /// <summary>
        /// Fills the XMLRPCGetBalance resource template with the three values, XML-escaped, as
        /// format arguments 0, 1 and 2.
        /// </summary>
        public static string GetBalanceXMLRPCString(string username, string password, string balanceUser)
        {
            return string.Format(EvtaVik.Properties.Resources.XMLRPCGetBalance, SecurityElement.Escape(username), SecurityElement.Escape(password), SecurityElement.Escape(balanceUser));
            
        }

        /// <summary>
        /// Follows the same pattern as the balance template, with only username and password as
        /// format arguments 0 and 1.
        /// </summary>
        public static string GetUsageControlXMLRPCString(string username, string password)
        {
            return string.Format(EvtaVik.Properties.Resources.XMLRPCGetUsageControl, SecurityElement.Escape(username), SecurityElement.Escape(password)); 
        }

        public static double[] GetBalances(string username, string password, string balanceUser)
        {
            double[] retNumbers = new double[2];
            retNumbers[0] = 0;
            retNumbers[1] = 0;

            // Null or empty credentials return null before any request is made; otherwise the
            // result is a two-element array with the monthly balance at index 0 and the yearly
            // balance at index 1.
            if(username == null || password == null)
                return null;
            if (username.Length == 0 || password.Length == 0)
                return null;

            // Monthly and Yearly Balance
            string response;
            double monthBalance = 0;
            double yearBalance = 0;
            // Create the web request handler, with server specific settings
            try
            {
                WebRequestHandler webRequest = new WebRequestHandler(new Uri(RPCUrl), ValidCertSubject);
                // The timeout is 30 * 1000 = 30000 ms.
                response = webRequest.SendWebRequest(GetBalanceXMLRPCString(username, password, balanceUser), 30 * 1000);
                
                // Clear new Line Chars.
                response = response.Replace("\r\n", "").Replace("\n", "");

                // The markers are matched as exact text, so the CR LF and LF removal above lets a
                // reply with line breaks between tags still match; other whitespace between tags
                // would not.
                if(response.Contains(MonthlyXML))
                    monthBalance = GetDoubleXMLValue(response, MonthlyXML);
                
                if(response.Contains(YearlyXML))
                    yearBalance = GetDoubleXMLValue(response, YearlyXML);
                
                retNumbers[0] = monthBalance;
                retNumbers[1] = yearBalance;
            }
            catch (WebException e)
            {
                // Network failures reach the caller as a WebException rather than as a null or
                // zero result.
                throw e;
            }
            
            
            return retNumbers;
        }

        public static double GetDoubleXMLValue(string xml, string tag)
        {
            string val;
            double retVal = 0;

            // Reads from the first occurrence of tag, which callers check with Contains first; the
            // parsed number is made non-negative, so "-4.2<" gives 4.2.
            val = xml.Substring(xml.IndexOf(tag) + tag.Length);
            try{
                // Parses up to the next "<" in XML-RPC's own number form; for "12.5<" the text
                // parsed is "12.5", in any culture.
                retVal = Math.Abs(double.Parse(val.Substring(0, val.IndexOf("<")), CultureInfo.InvariantCulture));
            }
            catch (Exception e){
                Console.WriteLine(e.Message);
            }
            return retVal;
        }

    }
}
