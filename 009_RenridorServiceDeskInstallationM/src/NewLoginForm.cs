using System;
using System.Drawing;
using System.Windows.Forms;

using Renridor.ServiceDesk.Installer;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// This segment collects the database login of the web application: the installer creates
	/// it on a new database (JalroRio_Database_CreateNewLogin.sql) and writes it into the web
	/// application's connection string when SQL Server authentication is used.
	/// </summary>
	public class NewLoginForm : Renridor.ServiceDesk.InstallationManager.InstalationSegmentBaseForm
	{
		private System.Windows.Forms.GroupBox groupBoxContent;
		private System.Windows.Forms.Label labelNewDatabaseLogin;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.TextBox textBoxLogin;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelConfirmPassword;
		private System.Windows.Forms.TextBox textBoxConfirmPassword;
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

		public NewLoginForm(InstallationManager manager) : base(manager)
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
			this.labelNewDatabaseLogin = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelLogin = new System.Windows.Forms.Label();
			this.textBoxLogin = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelConfirmPassword = new System.Windows.Forms.Label();
			this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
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
			this.groupBoxContent.Controls.Add(this.labelNewDatabaseLogin);
			this.groupBoxContent.Controls.Add(this.label1);
			this.groupBoxContent.Controls.Add(this.labelLogin);
			this.groupBoxContent.Controls.Add(this.textBoxLogin);
			this.groupBoxContent.Controls.Add(this.labelPassword);
			this.groupBoxContent.Controls.Add(this.textBoxPassword);
			this.groupBoxContent.Controls.Add(this.labelConfirmPassword);
			this.groupBoxContent.Controls.Add(this.textBoxConfirmPassword);
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 2;
			this.groupBoxContent.TabStop = false;
			// 
			// labelNewDatabaseLogin
			// 
			this.labelNewDatabaseLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNewDatabaseLogin.Location = new System.Drawing.Point(44, 32);
			this.labelNewDatabaseLogin.Name = "labelNewDatabaseLogin";
			this.labelNewDatabaseLogin.Size = new System.Drawing.Size(232, 23);
			this.labelNewDatabaseLogin.TabIndex = 0;
			this.labelNewDatabaseLogin.Text = "New Database Login";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(44, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 40);
			this.label1.TabIndex = 1;
			this.label1.Text = "Renridor Help Desk connects to its database with this login. The installer creates " +
				"the login on a new database.";
			// 
			// labelLogin
			// 
			this.labelLogin.Location = new System.Drawing.Point(44, 112);
			this.labelLogin.Name = "labelLogin";
			this.labelLogin.Size = new System.Drawing.Size(108, 20);
			this.labelLogin.TabIndex = 2;
			this.labelLogin.Text = "Login";
			this.labelLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxLogin
			// 
			this.textBoxLogin.Location = new System.Drawing.Point(160, 112);
			this.textBoxLogin.Name = "textBoxLogin";
			this.textBoxLogin.Size = new System.Drawing.Size(156, 20);
			this.textBoxLogin.TabIndex = 3;
			this.textBoxLogin.Text = "";
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(44, 140);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(108, 20);
			this.labelPassword.TabIndex = 4;
			this.labelPassword.Text = "Password";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(160, 140);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(156, 20);
			this.textBoxPassword.TabIndex = 5;
			this.textBoxPassword.Text = "";
			// 
			// labelConfirmPassword
			// 
			this.labelConfirmPassword.Location = new System.Drawing.Point(44, 168);
			this.labelConfirmPassword.Name = "labelConfirmPassword";
			this.labelConfirmPassword.Size = new System.Drawing.Size(108, 20);
			this.labelConfirmPassword.TabIndex = 6;
			this.labelConfirmPassword.Text = "Confirm Password";
			this.labelConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxConfirmPassword
			// 
			this.textBoxConfirmPassword.Location = new System.Drawing.Point(160, 168);
			this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
			this.textBoxConfirmPassword.PasswordChar = '*';
			this.textBoxConfirmPassword.Size = new System.Drawing.Size(156, 20);
			this.textBoxConfirmPassword.TabIndex = 7;
			this.textBoxConfirmPassword.Text = "";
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
			this.labelTitle.Text = "Create Database Login";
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
			// NewLoginForm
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
			this.Name = "NewLoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renridor Help Desk";
			this.Activated += new System.EventHandler(this.NewLoginForm_Activated);
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Actions
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			if(this.ValidateFormData())
			{
				// Values are written only after validation passes and before GoNext, so the
				// following segments read the new login.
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
		#endregion

		public override void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e)
		{
			base.OnStartSegmentRun (sender, e);

			this._activetedOnSegmentRun = true;

			DatabaseData db = InstallationManager.ActiveInstallation.Database;
			this.textBoxLogin.Text = db.NewUserLogin;
			this.textBoxPassword.Text = db.NewUserPassword;
			// The confirmation box gets the stored password, so returning to this screen passes
			// the match check without retyping.
			this.textBoxConfirmPassword.Text = db.NewUserPassword;

			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
		}

		#region Logic
		private bool ValidateFormData()
		{
			try
			{
				// Only the login must be non-blank. An empty password is accepted as long as both
				// boxes match.
				if(this.textBoxLogin.Text.Trim() == "")
				{
					// The exceptions only carry the message to the single MessageBox in the catch.
					// Returning false keeps the user on this screen.
					throw new Exception("Login not entered.");
				}

				if(this.textBoxPassword.Text != this.textBoxConfirmPassword.Text)
				{
					throw new Exception("The password and its confirmation do not match.");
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

			// The login is stored trimmed, but the password exactly as typed, so leading or
			// trailing spaces stay part of it.
			db.NewUserLogin = this.textBoxLogin.Text.Trim();
			db.NewUserPassword = this.textBoxPassword.Text;
		}
		#endregion

		private void NewLoginForm_Activated(object sender, System.EventArgs e)
		{
			if(this._activetedOnSegmentRun)
			{
				this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
				this._activetedOnSegmentRun = false;
			}
		}
	}
}
