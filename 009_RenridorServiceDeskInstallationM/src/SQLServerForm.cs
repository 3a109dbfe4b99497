using System;
using System.Drawing;
using System.Windows.Forms;

using Renridor.ServiceDesk.Installer;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// This segment collects the SQL server and the administrator login the installer uses to
	/// list, check and create the database (read by DataBaseForm and the database step).
	/// </summary>
	public class SQLServerForm : Renridor.ServiceDesk.InstallationManager.InstalationSegmentBaseForm
	{
		private System.Windows.Forms.GroupBox groupBoxContent;
		private System.Windows.Forms.Label labelSqlServer;
		private System.Windows.Forms.TextBox textBoxSqlServer;
		private System.Windows.Forms.RadioButton radioButtonWindowsAuthentication;
		private System.Windows.Forms.RadioButton radioButtonSqlServerAuthentication;
		private System.Windows.Forms.Label labelAdminLogin;
		private System.Windows.Forms.TextBox textBoxAdminLogin;
		private System.Windows.Forms.Label labelAdminPassword;
		private System.Windows.Forms.TextBox textBoxAdminPassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBoxTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonNext;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is set when the segment starts. The next Activated event moves focus to Next once
		/// and clears it, so later activations leave the user's focus alone.
		/// </summary>
		private bool _activetedOnSegmentRun = false;

		public SQLServerForm(InstallationManager manager) : base(manager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxContent = new System.Windows.Forms.GroupBox();
			this.labelSqlServer = new System.Windows.Forms.Label();
			this.textBoxSqlServer = new System.Windows.Forms.TextBox();
			this.radioButtonWindowsAuthentication = new System.Windows.Forms.RadioButton();
			this.radioButtonSqlServerAuthentication = new System.Windows.Forms.RadioButton();
			this.labelAdminLogin = new System.Windows.Forms.Label();
			this.textBoxAdminLogin = new System.Windows.Forms.TextBox();
			this.labelAdminPassword = new System.Windows.Forms.Label();
			this.textBoxAdminPassword = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBoxTitle = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.groupBoxContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxContent
			// 
			this.groupBoxContent.Controls.Add(this.labelSqlServer);
			this.groupBoxContent.Controls.Add(this.textBoxSqlServer);
			this.groupBoxContent.Controls.Add(this.radioButtonWindowsAuthentication);
			this.groupBoxContent.Controls.Add(this.radioButtonSqlServerAuthentication);
			this.groupBoxContent.Controls.Add(this.labelAdminLogin);
			this.groupBoxContent.Controls.Add(this.textBoxAdminLogin);
			this.groupBoxContent.Controls.Add(this.labelAdminPassword);
			this.groupBoxContent.Controls.Add(this.textBoxAdminPassword);
			this.groupBoxContent.Controls.Add(this.label1);
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 2;
			this.groupBoxContent.TabStop = false;
			// 
			// labelSqlServer
			// 
			this.labelSqlServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSqlServer.Location = new System.Drawing.Point(44, 32);
			this.labelSqlServer.Name = "labelSqlServer";
			this.labelSqlServer.Size = new System.Drawing.Size(144, 23);
			this.labelSqlServer.TabIndex = 0;
			this.labelSqlServer.Text = "SQL Server";
			this.labelSqlServer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBoxSqlServer
			// 
			this.textBoxSqlServer.Location = new System.Drawing.Point(44, 56);
			this.textBoxSqlServer.Name = "textBoxSqlServer";
			this.textBoxSqlServer.Size = new System.Drawing.Size(272, 20);
			this.textBoxSqlServer.TabIndex = 1;
			this.textBoxSqlServer.Text = "(local)";
			// 
			// radioButtonWindowsAuthentication
			// 
			this.radioButtonWindowsAuthentication.Checked = true;
			this.radioButtonWindowsAuthentication.Location = new System.Drawing.Point(44, 96);
			this.radioButtonWindowsAuthentication.Name = "radioButtonWindowsAuthentication";
			this.radioButtonWindowsAuthentication.Size = new System.Drawing.Size(272, 24);
			this.radioButtonWindowsAuthentication.TabIndex = 2;
			this.radioButtonWindowsAuthentication.TabStop = true;
			this.radioButtonWindowsAuthentication.Text = "Windows Authentication";
			// 
			// radioButtonSqlServerAuthentication
			// 
			this.radioButtonSqlServerAuthentication.Location = new System.Drawing.Point(44, 120);
			this.radioButtonSqlServerAuthentication.Name = "radioButtonSqlServerAuthentication";
			this.radioButtonSqlServerAuthentication.Size = new System.Drawing.Size(272, 24);
			this.radioButtonSqlServerAuthentication.TabIndex = 3;
			this.radioButtonSqlServerAuthentication.Text = "SQL Server Authentication";
			this.radioButtonSqlServerAuthentication.CheckedChanged += new System.EventHandler(this.radioButtonSqlServerAuthentication_CheckedChanged);
			// 
			// labelAdminLogin
			// 
			this.labelAdminLogin.Location = new System.Drawing.Point(64, 152);
			this.labelAdminLogin.Name = "labelAdminLogin";
			this.labelAdminLogin.Size = new System.Drawing.Size(88, 20);
			this.labelAdminLogin.TabIndex = 4;
			this.labelAdminLogin.Text = "Login";
			this.labelAdminLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAdminLogin
			// 
			this.textBoxAdminLogin.Enabled = false;
			this.textBoxAdminLogin.Location = new System.Drawing.Point(160, 152);
			this.textBoxAdminLogin.Name = "textBoxAdminLogin";
			this.textBoxAdminLogin.Size = new System.Drawing.Size(156, 20);
			this.textBoxAdminLogin.TabIndex = 5;
			this.textBoxAdminLogin.Text = "";
			// 
			// labelAdminPassword
			// 
			this.labelAdminPassword.Location = new System.Drawing.Point(64, 180);
			this.labelAdminPassword.Name = "labelAdminPassword";
			this.labelAdminPassword.Size = new System.Drawing.Size(88, 20);
			this.labelAdminPassword.TabIndex = 6;
			this.labelAdminPassword.Text = "Password";
			this.labelAdminPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAdminPassword
			// 
			this.textBoxAdminPassword.Enabled = false;
			this.textBoxAdminPassword.Location = new System.Drawing.Point(160, 180);
			this.textBoxAdminPassword.Name = "textBoxAdminPassword";
			this.textBoxAdminPassword.PasswordChar = '*';
			this.textBoxAdminPassword.Size = new System.Drawing.Size(156, 20);
			this.textBoxAdminPassword.TabIndex = 7;
			this.textBoxAdminPassword.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(44, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 32);
			this.label1.TabIndex = 8;
			this.label1.Text = "Please note! The administrator login must be allowed to create databases and logins " +
				"on the SQL server.";
			// 
			// pictureBoxTitle
			// 
			this.pictureBoxTitle.BackColor = System.Drawing.Color.White;
			this.pictureBoxTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBoxTitle.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxTitle.Name = "pictureBoxTitle";
			this.pictureBoxTitle.Size = new System.Drawing.Size(497, 69);
			this.pictureBoxTitle.TabIndex = 1;
			this.pictureBoxTitle.TabStop = false;
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.White;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(6, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(298, 36);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "Choose SQL Server";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(210, 349);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Location = new System.Drawing.Point(306, 349);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(88, 24);
			this.buttonBack.TabIndex = 6;
			this.buttonBack.Text = "< &Back";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(402, 349);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(88, 24);
			this.buttonNext.TabIndex = 0;
			this.buttonNext.Text = "&Next >";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// SQLServerForm
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(497, 382);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxTitle);
			this.Controls.Add(this.groupBoxContent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SQLServerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renridor Help Desk";
			this.Activated += new System.EventHandler(this.SQLServerForm_Activated);
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Actions
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			if(this.ValidateFormData())
			{
				this.ApplyFormData();
				base.GoNext();
			}
		}

		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			base.GoBack();
		}

		/// <summary>
		/// Close raises the base Closing prompt. A Yes there calls GoCancel.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// This fires on both check and uncheck, so switching either radio updates the login boxes.
		/// </summary>
		private void radioButtonSqlServerAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateRadioRegions();
		}
		#endregion

		/// <summary>
		/// Shows the values already stored in the active installation, so returning to this
		/// screen shows the earlier choices.
		/// </summary>
		public override void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e)
		{
			base.OnStartSegmentRun (sender, e);

			this._activetedOnSegmentRun = true;

			DatabaseData db = InstallationManager.ActiveInstallation.Database;
			// A null or empty stored server keeps the designer default "(local)" in the box.
			if(db.SqlServer != null && db.SqlServer != string.Empty)
			{
				this.textBoxSqlServer.Text = db.SqlServer;
			}
			// Setting Checked to its current value raises no CheckedChanged, so the explicit
			// UpdateRadioRegions call below is still needed to sync the login boxes.
			this.radioButtonWindowsAuthentication.Checked = db.IntegratedSecurity;
			this.radioButtonSqlServerAuthentication.Checked = !db.IntegratedSecurity;
			// The stored admin login and password are shown even under Windows authentication; the
			// boxes are only disabled.
			this.textBoxAdminLogin.Text = db.AdminLogin;
			this.textBoxAdminPassword.Text = db.AdminPassword;

			this.UpdateRadioRegions();

			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
		}

		#region Logic
		private bool ValidateFormData()
		{
			try
			{
				// The admin password may be empty; only the server and, under SQL Server
				// authentication, the login are checked.
				if(this.textBoxSqlServer.Text.Trim() == "")
				{
					throw new Exception("SQL server not selected.");
				}

				// The login is needed only when the installer does not log in as the Windows user.
				if(this.radioButtonSqlServerAuthentication.Checked && this.textBoxAdminLogin.Text.Trim() == "")
				{
					throw new Exception("Administrator login not entered.");
				}
			}
			catch(Exception exc)
			{
				MessageBox.Show(this, exc.Message, "Renridor Help Desk", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void ApplyFormData()
		{
			DatabaseData db = InstallationManager.ActiveInstallation.Database;

			db.SqlServer = this.textBoxSqlServer.Text.Trim();
			db.IntegratedSecurity = this.radioButtonWindowsAuthentication.Checked;
			// The login and password are stored even when Windows authentication is chosen;
			// IntegratedSecurity records which one applies.
			db.AdminLogin = this.textBoxAdminLogin.Text.Trim();
			db.AdminPassword = this.textBoxAdminPassword.Text;
		}

		private void UpdateRadioRegions()
		{
			// Only this radio's state drives the boxes. Both radios sit in one group box, so
			// checking one clears the other.
			this.textBoxAdminLogin.Enabled = this.radioButtonSqlServerAuthentication.Checked;
			this.textBoxAdminPassword.Enabled = this.radioButtonSqlServerAuthentication.Checked;
		}
		#endregion

		private void SQLServerForm_Activated(object sender, System.EventArgs e)
		{
			if(this._activetedOnSegmentRun)
			{
				this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
				this._activetedOnSegmentRun = false;
			}
		}
	}
}
