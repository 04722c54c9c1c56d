using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EvtaVik.Properties;
using Xunit;

namespace EvtaVik.Tests
{
    [Collection("Campus")]
    public class MainFormTests
    {
        /// <summary>
        /// Controls.Find searches nested controls by Name; indexing [0] throws if no control has
        /// that name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps the window's messages until done is true, for 20 s at most.
        /// </summary>
        private static void WaitUntil(Func<bool> done)
        {
            // The 20 s limit ends the wait without failing; the assertion that follows then
            // reports the wrong text.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                // BeginInvoke callbacks only run when this thread pumps messages, so without
                // DoEvents the labels would never change.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static string WaitForStatus(Form form)
        {
            // The status label starts with no text, so any text means the authenticator has
            // reported.
            WaitUntil(() => Find<Label>(form, "_statusLabel").Text != "");
            return Find<Label>(form, "_statusLabel").Text;
        }

        /// <summary>
        /// Waits for the balances that follow a sign-on, and returns the status then.
        /// </summary>
        private static string WaitForBalances(Form form)
        {
            // "Signed on" is shown before the balances are fetched, so waiting on the yearly label
            // ensures both balance labels are filled.
            WaitUntil(() => Find<Label>(form, "_yearlyLabel").Text != "Yearly:");
            return Find<Label>(form, "_statusLabel").Text;
        }

        private static MainForm SignOn(string username, string password)
        {
            // Turned off so OnShown does not start a second sign-on before the click.
            Settings.Default.AutoConnect = false;
            MainForm form = new MainForm();
            form.Show();
            Find<TextBox>(form, "_usernameTextBox").Text = username;
            Find<TextBox>(form, "_passwordTextBox").Text = password;
            Find<Button>(form, "_signOnButton").PerformClick();
            return form;
        }

        /// <summary>
        /// The second case's password holds +, = and % characters.
        /// </summary>
        [Theory]
        [InlineData("alice", "alicepw", "12.5", "140.75")]
        [InlineData("carol", "1+1=2%", "7.5", "90")]
        public void SignOnShowsTheUsersBalances(string username, string password, string monthly, string yearly)
        {
            using (MainForm form = SignOn(username, password))
            {
                Assert.Equal("Signed on", WaitForBalances(form));
                Assert.Equal("Monthly: " + monthly, Find<Label>(form, "_monthlyLabel").Text);
                Assert.Equal("Yearly: " + yearly, Find<Label>(form, "_yearlyLabel").Text);
            }
        }

        [Fact]
        public void WrongPasswordIsDenied()
        {
            using (MainForm form = SignOn("alice", "wrong"))
            {
                Assert.Equal("Access denied", WaitForStatus(form));
            }
        }

        [Fact]
        public void SignOffAfterSignOn()
        {
            using (MainForm form = SignOn("bob", "bobpw"))
            {
                Assert.Equal("Signed on", WaitForBalances(form));
                Find<Button>(form, "_signOffButton").PerformClick();
                // The status is already "Signed on", so wait for any change from it.
                WaitUntil(() => Find<Label>(form, "_statusLabel").Text != "Signed on");
                Assert.Equal("Signed off", Find<Label>(form, "_statusLabel").Text);
            }
        }

        [Fact]
        public void UnreachableFirewallReachesTheStatus()
        {
            IWebProxy standIn = WebRequest.DefaultWebProxy;
            // Port 1 on this machine is expected to have nothing listening, so the requests fail.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                using (MainForm form = SignOn("alice", "alicepw"))
                {
                    // Any other non-empty status is the error message passed on by OnError.
                    Assert.DoesNotContain(WaitForStatus(form), new[] { "", "Signed on", "Access denied" });
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = standIn;
            }
        }

        [Fact]
        public void SavedDetailsFillTheBoxesAndAutoConnectSignsOn()
        {
            // Saved before the form is built, because the constructor and OnShown read them.
            Settings.Default.SaveDetails = true;
            Settings.Default.AutoConnect = true;
            Settings.Default.Username = "bob";
            Settings.Default.Password = "bobpw";
            Settings.Default.Save();
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Assert.Equal("bob", Find<TextBox>(form, "_usernameTextBox").Text);
                    Assert.Equal("bobpw", Find<TextBox>(form, "_passwordTextBox").Text);
                    // No click is made here: the sign-on comes from OnShown because AutoConnect is
                    // true.
                    Assert.Equal("Signed on", WaitForBalances(form));
                }
            }
            finally
            {
                // Reset keeps the saved user and AutoConnect from reaching later tests.
                Settings.Default.Reset();
            }
        }
    }
}
