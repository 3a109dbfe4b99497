/*
 * Wizard page where the user may supply a license key. When the box is ticked, Next requires a
 * non-empty key that LicenceVerificationManager.ComputeDataFromLicenceKey accepts without
 * throwing. The text is then stored on the active installation's database data, and
 * UpdateLicenseKey is set to match the box. With the box clear, validation always passes and
 * UpdateLicenseKey is false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JaltaZo;
using Renridor.ServiceDesk.Installer;

namespace Renridor.ServiceDesk.InstallationManager
{
	public class LicenseKeyForm : Renridor.ServiceDesk.InstallationManager.InstalationSegmentBaseForm
	{
		private System.Windows.Forms.GroupBox groupBoxContent;
		private System.Windows.Forms.PictureBox pictureBoxTitle;
		private System.Windows.Forms.Label labelTitle;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Label labelNewDatabaseLogin;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBoxEnterKey;
		private System.Windows.Forms.TextBox textBoxRegistrationKey;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Lets the Activated handler move focus to Next just once after the page starts.
		/// </summary>
		private bool _activetedOnSegmentRun = false;



		public LicenseKeyForm(InstallationManager manager) : base(manager)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LicenseKeyForm));
			this.groupBoxContent = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxEnterKey = new System.Windows.Forms.CheckBox();
			this.textBoxRegistrationKey = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelNewDatabaseLogin = new System.Windows.Forms.Label();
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
			this.groupBoxContent.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.label1,
																						  this.checkBoxEnterKey,
																						  this.textBoxRegistrationKey,
																						  this.label5,
																						  this.label3});
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 0;
			this.groupBoxContent.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(44, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 40);
			this.label1.TabIndex = 11;
			this.label1.Text = "If you are upgrading from existing database and want to enter a new license key, " +
				"make sure that provided administrator login has sufficient rights to alter the c" +
				"hosen database.";
			// 
			// checkBoxEnterKey
			// 
			this.checkBoxEnterKey.Location = new System.Drawing.Point(44, 104);
			this.checkBoxEnterKey.Name = "checkBoxEnterKey";
			this.checkBoxEnterKey.Size = new System.Drawing.Size(432, 20);
			this.checkBoxEnterKey.TabIndex = 10;
			this.checkBoxEnterKey.Text = "Enter your own license key";
			this.checkBoxEnterKey.CheckedChanged += new System.EventHandler(this.checkBoxEnterKey_CheckedChanged);
			// 
			// textBoxRegistrationKey
			// 
			this.textBoxRegistrationKey.Enabled = false;
			this.textBoxRegistrationKey.Location = new System.Drawing.Point(44, 146);
			this.textBoxRegistrationKey.Multiline = true;
			this.textBoxRegistrationKey.Name = "textBoxRegistrationKey";
			this.textBoxRegistrationKey.Size = new System.Drawing.Size(432, 118);
			this.textBoxRegistrationKey.TabIndex = 9;
			this.textBoxRegistrationKey.Text = "";
			// 
			// label5
			// 
			this.label5.Enabled = false;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(44, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Registration Key";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(44, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(432, 40);
			this.label3.TabIndex = 0;
			this.label3.Text = "Please note! If you do not enter your own license key now, Renridor Help Desk will b" +
				"e using the lowest possible license until the system administrator enters the c" +
				"orrect license.";
			// 
			// labelNewDatabaseLogin
			// 
			this.labelNewDatabaseLogin.Location = new System.Drawing.Point(0, 0);
			this.labelNewDatabaseLogin.Name = "labelNewDatabaseLogin";
			this.labelNewDatabaseLogin.TabIndex = 0;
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
			this.labelTitle.Text = "License Key";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(210, 349);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Location = new System.Drawing.Point(306, 349);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(88, 24);
			this.buttonBack.TabIndex = 4;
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
			// LicenseKeyForm
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(497, 382);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonNext,
																		  this.buttonBack,
																		  this.buttonCancel,
																		  this.labelTitle,
																		  this.pictureBoxTitle,
																		  this.groupBoxContent});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "LicenseKeyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renridor Help Desk";
			this.Activated += new System.EventHandler(this.LicenseKeyForm_Activated);
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Actions
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetInterfaceBusy();

				// On failure ValidateFormData has already shown the message, so the page just
				// stays put.
				if(this.ValidateFormData())
				{
					this.ApplyFormData();
					base.GoNext();
				}
			}
			finally
			{
				SetInterfaceReady();
			}

		}

		private void SetInterfaceBusy()
		{
			this.buttonNext.Enabled = false;
            this.buttonCancel.Enabled = false;
			this.buttonBack.Enabled = false;
			this.checkBoxEnterKey.Enabled = false;
			// Reapplies the textbox state from the box's Checked value, not its Enabled value.
			this.UpdateLicenseKeyTextBoxState();

			// Moves focus to the title picture box so it does not sit on a button that has just
			// been disabled.
			this.Controls[this.Controls.IndexOf(this.pictureBoxTitle)].Focus();
			this.Cursor = Cursors.WaitCursor;
		}

		private void SetInterfaceReady()
		{
			this.buttonNext.Enabled = true;
            this.buttonCancel.Enabled = true;
			this.buttonBack.Enabled = true;
			this.checkBoxEnterKey.Enabled = true;
			this.UpdateLicenseKeyTextBoxState();

			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
			this.Cursor = Cursors.Default;
		}

		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			base.GoBack();
		}


		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}


		#endregion
		
		public override void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e)
		{
		
			base.OnStartSegmentRun (sender, e);

			this._activetedOnSegmentRun = true;

			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
		}



		#region Logic
		
		/// <summary>
		/// Every failure is raised as an exception whose message is shown in one place, and the
		/// method then returns false.
		/// </summary>
		private bool ValidateFormData()
		{
			try
			{
				if(this.checkBoxEnterKey.Checked)
				{
					if(this.textBoxRegistrationKey.Text == "")
					{
						throw new Exception("Please enter a license key.");
					}

					try
					{
						// The result is discarded. The call only serves to see whether the key
						// decodes without throwing.
						LicenceVerificationManager.ComputeDataFromLicenceKey(this.textBoxRegistrationKey.Text);
					}
					catch
					{
						// Replaces whatever the verification error was with one generic message.
						throw new Exception("The license key is invalid.");
					}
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
			DatabaseData database = InstallationManager.ActiveInstallation.Database;
			InstallOptionsData installOptions = InstallationManager.ActiveInstallation.GeneralInstallOptions;
			
			//license key
			database.LicenseKey = this.textBoxRegistrationKey.Text;

			//update database
			if(this.checkBoxEnterKey.Checked)
			{
				installOptions.UpdateLicenseKey = true;
			}
			else
			{
				installOptions.UpdateLicenseKey = false;
			}
		}
		#endregion

		private void LicenseKeyForm_Activated(object sender, System.EventArgs e)
		{
			if(this._activetedOnSegmentRun)
			{
				this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
				this._activetedOnSegmentRun = false;
			}
		}
		

		/// <summary>
		/// Keeps the key textbox and its "Registration Key" caption enabled only while the box is
		/// ticked.
		/// </summary>
		private void UpdateLicenseKeyTextBoxState()
		{
			if(!this.checkBoxEnterKey.Checked)
			{
				this.textBoxRegistrationKey.Enabled = false;
				this.label5.Enabled = false;
			}
			else
			{
				this.textBoxRegistrationKey.Enabled = true;
				this.label5.Enabled = true;
			}
		}

		private void checkBoxEnterKey_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateLicenseKeyTextBoxState();
		}

	}
}
