namespace EvtaVik
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._usernameLabel = new System.Windows.Forms.Label();
            this._usernameTextBox = new System.Windows.Forms.TextBox();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._passwordTextBox = new System.Windows.Forms.TextBox();
            this._saveDetailsCheckBox = new System.Windows.Forms.CheckBox();
            this._autoConnectCheckBox = new System.Windows.Forms.CheckBox();
            this._signOnButton = new System.Windows.Forms.Button();
            this._signOffButton = new System.Windows.Forms.Button();
            this._statusLabel = new System.Windows.Forms.Label();
            this._monthlyLabel = new System.Windows.Forms.Label();
            this._yearlyLabel = new System.Windows.Forms.Label();
            this._logTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _usernameLabel
            // 
            this._usernameLabel.AutoSize = true;
            this._usernameLabel.Location = new System.Drawing.Point(12, 15);
            this._usernameLabel.Name = "_usernameLabel";
            this._usernameLabel.Text = "User name";
            // 
            // _usernameTextBox
            // 
            this._usernameTextBox.Location = new System.Drawing.Point(90, 12);
            this._usernameTextBox.Name = "_usernameTextBox";
            this._usernameTextBox.Size = new System.Drawing.Size(180, 20);
            this._usernameTextBox.TabIndex = 0;
            // 
            // _passwordLabel
            // 
            this._passwordLabel.AutoSize = true;
            this._passwordLabel.Location = new System.Drawing.Point(12, 41);
            this._passwordLabel.Name = "_passwordLabel";
            this._passwordLabel.Text = "Password";
            // 
            // _passwordTextBox
            // 
            this._passwordTextBox.Location = new System.Drawing.Point(90, 38);
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.Size = new System.Drawing.Size(180, 20);
            this._passwordTextBox.TabIndex = 1;
            this._passwordTextBox.UseSystemPasswordChar = true;
            // 
            // _saveDetailsCheckBox
            // 
            this._saveDetailsCheckBox.AutoSize = true;
            this._saveDetailsCheckBox.Location = new System.Drawing.Point(12, 64);
            this._saveDetailsCheckBox.Name = "_saveDetailsCheckBox";
            this._saveDetailsCheckBox.TabIndex = 2;
            this._saveDetailsCheckBox.Text = "Save details";
            // 
            // _autoConnectCheckBox
            // 
            this._autoConnectCheckBox.AutoSize = true;
            this._autoConnectCheckBox.Location = new System.Drawing.Point(140, 64);
            this._autoConnectCheckBox.Name = "_autoConnectCheckBox";
            this._autoConnectCheckBox.TabIndex = 3;
            this._autoConnectCheckBox.Text = "Auto connect";
            // 
            // _signOnButton
            // 
            this._signOnButton.Location = new System.Drawing.Point(12, 90);
            this._signOnButton.Name = "_signOnButton";
            this._signOnButton.Size = new System.Drawing.Size(120, 23);
            this._signOnButton.TabIndex = 4;
            this._signOnButton.Text = "Sign On";
            this._signOnButton.Click += new System.EventHandler(this.SignOnButton_Click);
            // 
            // _signOffButton
            // 
            this._signOffButton.Location = new System.Drawing.Point(150, 90);
            this._signOffButton.Name = "_signOffButton";
            this._signOffButton.Size = new System.Drawing.Size(120, 23);
            this._signOffButton.TabIndex = 5;
            this._signOffButton.Text = "Sign Off";
            this._signOffButton.Click += new System.EventHandler(this.SignOffButton_Click);
            // 
            // _statusLabel
            // 
            this._statusLabel.AutoSize = true;
            this._statusLabel.Location = new System.Drawing.Point(12, 122);
            this._statusLabel.Name = "_statusLabel";
            // 
            // _monthlyLabel
            // 
            this._monthlyLabel.AutoSize = true;
            this._monthlyLabel.Location = new System.Drawing.Point(12, 144);
            this._monthlyLabel.Name = "_monthlyLabel";
            this._monthlyLabel.Text = "Monthly:";
            // 
            // _yearlyLabel
            // 
            this._yearlyLabel.AutoSize = true;
            this._yearlyLabel.Location = new System.Drawing.Point(150, 144);
            this._yearlyLabel.Name = "_yearlyLabel";
            this._yearlyLabel.Text = "Yearly:";
            // 
            // _logTextBox
            // 
            this._logTextBox.Location = new System.Drawing.Point(12, 166);
            this._logTextBox.Multiline = true;
            this._logTextBox.Name = "_logTextBox";
            this._logTextBox.ReadOnly = true;
            this._logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._logTextBox.Size = new System.Drawing.Size(258, 100);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 278);
            this.Controls.Add(this._usernameLabel);
            this.Controls.Add(this._usernameTextBox);
            this.Controls.Add(this._passwordLabel);
            this.Controls.Add(this._passwordTextBox);
            this.Controls.Add(this._saveDetailsCheckBox);
            this.Controls.Add(this._autoConnectCheckBox);
            this.Controls.Add(this._signOnButton);
            this.Controls.Add(this._signOffButton);
            this.Controls.Add(this._statusLabel);
            this.Controls.Add(this._monthlyLabel);
            this.Controls.Add(this._yearlyLabel);
            this.Controls.Add(this._logTextBox);
            this.Name = "MainForm";
            this.Text = "EvtaVik";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _usernameLabel;
        private System.Windows.Forms.TextBox _usernameTextBox;
        private System.Windows.Forms.Label _passwordLabel;
        private System.Windows.Forms.TextBox _passwordTextBox;
        private System.Windows.Forms.CheckBox _saveDetailsCheckBox;
        private System.Windows.Forms.CheckBox _autoConnectCheckBox;
        private System.Windows.Forms.Button _signOnButton;
        private System.Windows.Forms.Button _signOffButton;
        private System.Windows.Forms.Label _statusLabel;
        private System.Windows.Forms.Label _monthlyLabel;
        private System.Windows.Forms.Label _yearlyLabel;
        private System.Windows.Forms.TextBox _logTextBox;
    }
}
