using System;
using System.Net;
using System.Windows.Forms;
using EvtaVik.Properties;

namespace EvtaVik
{
    /// <summary>
    /// The main window: signs on and off through an Authenticator, shows the balances after a
    /// sign-on and keeps the user's details in the settings.
    /// </summary>
    partial class MainForm : Form, IAuthenticator
    {
        #region FIELDS

        // The action asked for, and the details it was asked with
        private Authenticator.RequestActions _requestAction;
        private string _username;
        private string _password;

        #endregion

        #region CONSTRUCTORS

        public MainForm()
        {
            InitializeComponent();

            _saveDetailsCheckBox.Checked = Settings.Default.SaveDetails;
            _autoConnectCheckBox.Checked = Settings.Default.AutoConnect;
            if (Settings.Default.SaveDetails)
            {
                _usernameTextBox.Text = Settings.Default.Username;
                _passwordTextBox.Text = Settings.Default.Password;
            }
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Settings.Default.AutoConnect)
                SignOn();
        }

        private void SignOnButton_Click(object sender, EventArgs e)
        {
            SignOn();
        }

        private void SignOffButton_Click(object sender, EventArgs e)
        {
            StartAuthenticator(Authenticator.RequestActions.SIGNOFF);
        }

        /// <summary>
        /// Saves the check boxes, and the details when Save details is ticked, then signs on.
        /// </summary>
        private void SignOn()
        {
            Settings.Default.SaveDetails = _saveDetailsCheckBox.Checked;
            Settings.Default.AutoConnect = _autoConnectCheckBox.Checked;
            Settings.Default.Username = _saveDetailsCheckBox.Checked ? _usernameTextBox.Text : "";
            Settings.Default.Password = _saveDetailsCheckBox.Checked ? _passwordTextBox.Text : "";
            Settings.Default.Save();

            StartAuthenticator(Authenticator.RequestActions.SIGNON);
        }

        private void StartAuthenticator(Authenticator.RequestActions requestAction)
        {
            _requestAction = requestAction;
            _username = _usernameTextBox.Text;
            _password = _passwordTextBox.Text;
            new Authenticator(_username, _password, requestAction, this);
        }

        /// <summary>
        /// Shows the text in the status line; callable from the authenticator's worker thread.
        /// </summary>
        private void ShowStatus(string text)
        {
            BeginInvoke((MethodInvoker)delegate { _statusLabel.Text = text; });
        }

        #region IAuthenticator

        public void LogMessage(string message)
        {
            BeginInvoke((MethodInvoker)delegate { _logTextBox.AppendText(message + Environment.NewLine); });
        }

        public void OnError(string message)
        {
            ShowStatus(message);
        }

        public void OnAuthenticatorAccessDenied()
        {
            ShowStatus("Access denied");
        }

        /// <summary>
        /// After a sign-on, still on the worker thread, gets and shows the balances.
        /// </summary>
        public void OnAuthenticatorComplete()
        {
            if (_requestAction == Authenticator.RequestActions.SIGNOFF)
            {
                ShowStatus("Signed off");
                return;
            }
            ShowStatus("Signed on");

            try
            {
                double[] balances = XMLRPC.GetBalances(_username, _password, _username);
                if (balances == null)
                    return;
                BeginInvoke((MethodInvoker)delegate
                {
                    _monthlyLabel.Text = "Monthly: " + balances[0];
                    _yearlyLabel.Text = "Yearly: " + balances[1];
                });
            }
            catch (WebException e)
            {
                OnError(e.Message);
            }
        }

        #endregion
    }
}
