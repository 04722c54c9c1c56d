using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace EvtaVik
{
    class WebRequestHandler
    {
        /// <summary>
        /// Host name to web resource
        /// </summary>
        private string _URL;

        private string _ValidSSLCertSubject;

        /// <summary>
        /// Sets the timeout value for the connection in milliseconds.
        /// Default value: DefaultTimeout = 9000.
        /// </summary>
        public static int DefaultTimeout = 9000;


        /// <summary>
        /// No certificate callback is installed here, so default .NET validation applies unless
        /// another instance has set one.
        /// </summary>
        public WebRequestHandler(Uri URL)
            : this(URL, null)
        { }


        public WebRequestHandler(Uri URL, string acceptSSLCertSubject)
        {
            _URL = URL.ToString();
            _ValidSSLCertSubject = acceptSSLCertSubject;

            if (acceptSSLCertSubject != null)
            {
                // ServerCertificateValidationCallback is process-wide, so this replaces any
                // earlier callback and governs every HTTPS request in the process. The most
                // recently constructed handler with a subject decides, and a handler built without
                // one leaves the existing callback in place.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(SSLCertValid);
            }
        }


        /// <summary>
        /// Validates the ssl certificate. Currently accepts the server's certificate if the subject
        /// equals the saved valid certificate subject.
        /// Part of the .net callback to validate ssl certificates.
        /// </summary>
        private bool SSLCertValid(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Acceptance rests only on an exact, case-sensitive ordinal match of the subject
            // string; the chain and sslPolicyErrors are not consulted.
            if (certificate.Subject.Equals(_ValidSSLCertSubject))
            {
                return true;
            }
            Console.WriteLine("Current: " + certificate.Subject);
            Console.WriteLine("Valid: " + _ValidSSLCertSubject);
            return false;
        }


        /// <summary>
        /// Sends the request to the web resource, as POST if parameters are given, otherwise as GET.
        /// Method blocks until the connection is successful or cannot be established at which point
        /// it throws an exception (e.g. webexception: server not found, files not found, timeout).
        /// </summary>
        /// <param name="POSTParameters">POST parameters in the format "par1=a&par2=b". Can be null.</param>
        /// <returns>The server's answer as a string, null if there is no answer.</returns>
        public string SendWebRequest(string POSTParameters)
        {
            return SendWebRequest(POSTParameters, DefaultTimeout);
        }


        /// <summary>
        /// Sends the request to the web resource, as POST if parameters are given, otherwise as GET.
        /// Method blocks until the connection is successful or cannot be established at which point
        /// it throws an exception (e.g. webexception: server not found, files not found, timeout).
        /// </summary>
        /// <param name="POSTParameters">POST parameters in the format "par1=a&par2=b". Can be null.</param>
        /// <param name="timeoutMillis">Timeout of the request in milliseconds.</param>
        /// <returns>The server's answer as a string, null if there is no answer.</returns>
        public string SendWebRequest(string POSTParameters, int timeoutMillis)
        {
            WebRequest webRequest = WebRequest.Create(_URL);
            webRequest.Timeout = timeoutMillis;
            // Non-ASCII characters become '?', so parameters must be URL-encoded beforehand. A
            // null value yields an empty array.
            byte[] bytes = Encoding.ASCII.GetBytes(POSTParameters ?? string.Empty);
            Stream os = null;

            // do parameters indicated POST request
            if ((POSTParameters != null) && (POSTParameters.Length > 0))
            {
                try
                {
                    // send POST
                    webRequest.Method = "POST";
                    // ContentLength must be set before GetRequestStream opens the stream, or the
                    // request cannot be sent.
                    webRequest.ContentLength = bytes.Length;
                    os = webRequest.GetRequestStream();
                    os.Write(bytes, 0, bytes.Length);
                }
                catch (WebException e)
                {
                    throw e;
                }
                finally
                {
                    // The body has to be closed before GetResponse can complete.
                    if (os != null) os.Close();
                }
            }

            // consume response string
            StreamReader sr = null;
            WebResponse webResponse = null;
            try
            {
                webResponse = webRequest.GetResponse();
                if (webResponse == null)
                {
                    return null;
                }
                sr = new StreamReader(webResponse.GetResponseStream());
                // Leading and trailing whitespace is removed, and an empty body returns "" rather
                // than null.
                string response = sr.ReadToEnd().Trim();
                return response;
            }
            catch (WebException e)
            {
                throw e;
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
                if (sr != null) sr.Close();
            }
        }
    }
}
