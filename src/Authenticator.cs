using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;



namespace EvtaVik
{
    /// <summary>
    /// Runs one sign-on or sign-off on its own thread, started by the constructor, so the caller
    /// hears back only through the IAuthenticator callbacks.
    /// </summary>
    class Authenticator
    {
        #region FIELDS

        // Three values to send to the server
        private string _username;
        private string _password;
        int _requestAction;

        // A parent which the class can call to inform the application of success, or failure
        IAuthenticator _parent;

        #endregion

        #region CONSTANTS

        public const string FwUrl = "https://fw.campus.example:950";
        public const string ValidCertSubject = "CN=checkpoint1_CL VPN Certificate, O=checkpoint1.campus.example.xfnuyq";


        // Some strings to identify whether we are logged in or not
        private const string IDField = "<input type=\"hidden\" name=\"ID\" value=\"";
        private const string SendPasswordString = "password:";
        private const string SendRequestString = "Methods";

        private const string AccessDeniedString = "Access denied";
        private const string AuthorizedString = "User authorized";
        private const string LoggedOffString = "User was signed off";

        #endregion

        #region ENUMS

        public enum RequestActions : int
        {
            SIGNON = 1,
            SIGNOFF = 2
        }

        #endregion

        /// <summary>
        /// Three requests in order: username (STATE=1), password (STATE=2), action (STATE=3), all
        /// with the same transaction ID; each step checks the response text before going on.
        /// </summary>
        private void Authenticate()
        {
            string id = null;
            string responseHtml =null;

            WebRequestHandler webRequest = new WebRequestHandler(new Uri(FwUrl), ValidCertSubject);

            try
            {
                // Get the ID from the server
                _parent.LogMessage("Getting Transaction ID");
                // GetID makes its own request; a null ID ends the run as an unexpected response.
                id = GetID();
                _parent.LogMessage("ID: " + id);

                if(id == null)
                {
                    _parent.OnError("Unexpected Response From Firewall");
                    return;
                }

                // Send Username
                _parent.LogMessage("Sending Username");
                responseHtml = webRequest.SendWebRequest(String.Format("ID={0}&STATE=1&DATA={1}", id, Uri.EscapeDataString(_username)));
                // A page that asks for the password shows the firewall accepted the username.
                if (!responseHtml.Contains(Authenticator.SendPasswordString))
                {
                    _parent.OnError("Unexpected Response From Firewall");
                    return;
                }

                // Send Password
                _parent.LogMessage("Sending Password");
                responseHtml = webRequest.SendWebRequest(String.Format("ID={0}&STATE=2&DATA={1}", id, Uri.EscapeDataString(_password)));
                // The access-denied check comes before the "Methods" check, so a rejected password
                // is reported as denied, not as an unexpected response.
                if (responseHtml.Contains(Authenticator.AccessDeniedString))
                {
                    _parent.OnAuthenticatorAccessDenied();
                    return;
                }
                else if (!responseHtml.Contains(Authenticator.SendRequestString))
                {
                    _parent.OnError("Unexpected Response From Firewall");
                    return;
                }

                // Send Authentication Request (sign on or off)
                _parent.LogMessage("Sending Request");
                // The enum value is sent as a number, 1 to sign on and 2 to sign off.
                responseHtml = webRequest.SendWebRequest(String.Format("ID={0}&STATE=3&DATA={1}", id, _requestAction));
                // Either success text counts, so the same test serves both actions.
                if (responseHtml.Contains(Authenticator.AuthorizedString) || responseHtml.Contains(Authenticator.LoggedOffString))
                {
                    // Succesfull Sign On
                    _parent.OnAuthenticatorComplete();
                }
                else
                {
                    // Failed Sign On
                    _parent.OnAuthenticatorAccessDenied();
                }
            }
            catch(WebException e)
            {
                // Only WebException is caught here; other exceptions end this thread without any
                // callback.
                _parent.OnError(e.Message);
                return;
            }
            

            return;
        }

        // When we send the empty web request to the firewall, we receive some XML in return which contains a
        // transaction ID. This function extracts and returns that ID
        private string GetID()
        {
            string response = null;
            string responseID;

            WebRequestHandler webRequest = new WebRequestHandler(new Uri(FwUrl), ValidCertSubject);

            try
            {
                response = webRequest.SendWebRequest("");
                if (response != null)
                {
                    if (!response.Contains(Authenticator.IDField))
                        return null;

                    // The ID is the text between the hidden field's value=" and the following ">
                    // in the response; without the "> there is no ID.
                    responseID = response.Substring(response.IndexOf(Authenticator.IDField) + Authenticator.IDField.Length);
                    if (responseID.IndexOf("\">") < 0)
                        return null;
                    responseID = responseID.Substring(0, responseID.IndexOf("\">"));
                    return responseID;
                }
                return null;
            }
            catch (WebException e)
            {
                throw e;
            }
            
        }

        #region CONSTRUCTORS
        // The constructor sets up the three values to be sent and then fires off a thread
        // of the authentication
        public Authenticator(String username, String password, RequestActions requestAction, IAuthenticator parent)
        {
            // Fields are set before the thread starts, so Authenticate always sees them.
            this._requestAction = (int)requestAction;
            this._username = username;
            this._password = password;
            this._parent = parent;
            Thread nThread = new Thread(this.Authenticate);
            nThread.Start();
        }

        #endregion
    }
}
