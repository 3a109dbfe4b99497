/*
 * Final wizard page that runs the actual install or uninstall and shows its progress. Next builds
 * a command list from the four parts of the active installation and hands it to a
 * JalroRioInstaller whose log goes to Install.log in the installer folder. Progress arrives
 * through ProgressManager events and is pumped to the screen during the blocking call. The
 * installer's after-install, after-uninstall and rollback events, and any exception, set
 * InstallationManager.ActiveInstallationSuccesFlag. A failure jumps to the finish page through
 * GoFinish, and _installActionFailed then stops the normal GoNext.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//install stuff
using System.Configuration.Install;
using System.Resources;
using Renridor.ServiceDesk.Installer;

namespace Renridor.ServiceDesk.InstallationManager
{
	public class FinishForm : Renridor.ServiceDesk.InstallationManager.InstalationSegmentBaseForm
	{
		private System.Windows.Forms.Label labelProgressText;
		private System.Windows.Forms.GroupBox groupBoxContent;
		private System.Windows.Forms.Label labelActionsMessage;
		private System.Windows.Forms.ProgressBar progressBarInstall;
		private System.Windows.Forms.PictureBox pictureBoxTitle;
		private System.Windows.Forms.Label labelTitle;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonNext;
		/// <summary>
		/// Set by OnStartSegmentRun and cleared by the first Activated event, so focus is forced
		/// onto Next only once per entry to this page.
		/// </summary>
		private bool _activetedOnSegmentRun = false;
		/// <summary>
		/// Reset at the start of each Next click and set only in the catch blocks; it stops the
		/// page calling GoNext after it has already called GoFinish.
		/// </summary>
		private bool _installActionFailed = false;




		public FinishForm(InstallationManager manager) : base(manager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Resetting before subscribing means this form's handler is attached to the current
			// ProgressManager instance.
			ProgressManager.Reset();
			ProgressManager.Get().ProgressReport += new InstallerProgressEventHandler(this.ProgresReported);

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FinishForm));
			this.groupBoxContent = new System.Windows.Forms.GroupBox();
			this.labelActionsMessage = new System.Windows.Forms.Label();
			this.progressBarInstall = new System.Windows.Forms.ProgressBar();
			this.labelProgressText = new System.Windows.Forms.Label();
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
																						  this.labelActionsMessage,
																						  this.progressBarInstall,
																						  this.labelProgressText});
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 2;
			this.groupBoxContent.TabStop = false;
			// 
			// labelActionsMessage
			// 
			this.labelActionsMessage.Location = new System.Drawing.Point(44, 32);
			this.labelActionsMessage.Name = "labelActionsMessage";
			this.labelActionsMessage.Size = new System.Drawing.Size(424, 23);
			this.labelActionsMessage.TabIndex = 3;
			this.labelActionsMessage.Text = "Renridor Help Desk Installer will now perform the install actions.";
			// 
			// progressBarInstall
			// 
			this.progressBarInstall.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.progressBarInstall.Location = new System.Drawing.Point(44, 214);
			this.progressBarInstall.Name = "progressBarInstall";
			this.progressBarInstall.Size = new System.Drawing.Size(448, 18);
			this.progressBarInstall.TabIndex = 2;
			// 
			// labelProgressText
			// 
			this.labelProgressText.Location = new System.Drawing.Point(44, 188);
			this.labelProgressText.Name = "labelProgressText";
			this.labelProgressText.Size = new System.Drawing.Size(448, 22);
			this.labelProgressText.TabIndex = 1;
			this.labelProgressText.Text = "Click Next to complete installation.";
			this.labelProgressText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.labelTitle.Size = new System.Drawing.Size(322, 36);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "Installing Renridor Help Desk";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(210, 349);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Location = new System.Drawing.Point(306, 349);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(88, 24);
			this.buttonBack.TabIndex = 2;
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
			// FinishForm
			// 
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
			this.Name = "FinishForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renridor Help Desk";
			this.Activated += new System.EventHandler(this.FinishForm_Activated);
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		//install stuff
		public void ProgresReported(object sender,InstallerProgressEventArgs e)
		{
			// Runs synchronously inside the Install or Uninstall call on the UI thread.
			labelProgressText.Text=e.ProgressMessage;
			// The bar keeps the default 0 to 100 range, and ProgressBar throws for a value outside
			// it, so the percent has to stay within those bounds.
			progressBarInstall.Value=e.ProgressPercent;
			// Lets the label and bar repaint while the UI thread is still blocked in the installer
			// call.
			Application.DoEvents();
		}

		public override void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e)
		{

			this._activetedOnSegmentRun = true;

			// Any procedure type other than Install is treated as an uninstall here and in
			// buttonNext_Click.
			if(InstallationManager.InstallationProcedureType!=InstallProcedureTypeEnum.Install)
			{
				this.labelTitle.Text="Uninstalling Renridor Help Desk";
			}

			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();

			base.OnStartSegmentRun (sender, e);
		}



				
		#region Actions
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Disables all three buttons so a second click cannot start another run while the
			// installer is working.
			SetInterfaceBusy();
			this._installActionFailed = false;

			try
			{
				

				if(InstallationManager.InstallationProcedureType==InstallProcedureTypeEnum.Install)
				{
					InstallInstance();
				}
				else
				{
					this.UninstallInstance();
				}
				// After a failure GoFinish has already moved the wizard, so GoNext is skipped.
				if(!this._installActionFailed)
					base.GoNext();
			}
			finally
			{
				// Runs after a failed install or uninstall too, which has gone to the finish form
				// instead of GoNext.
				SetInterfaceReady();
			}


			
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


		#region Install commands

		private void InstallInstance()
		{
			

			string[] commands = this.CreateInstallCommandLine();

			//install.log version creation
			string installLogPath = (Constants.SetupFilesAndFolders.InstallerPath + "Install.log");
			// The same command array is passed on to the installer through its Context.
			InstallContext context = new InstallContext(installLogPath,commands);

			
			JalroRioInstaller polInst = new JalroRioInstaller();

			polInst.Context=context;
			// Only a completed install sets the success flag to true, and only a rollback clears
			// it from the event side.
			polInst.AfterInstall += new InstallEventHandler(this.SuccesfullInstallActionFinished);
			polInst.AfterRollback +=new InstallEventHandler(this.UnsuccesfullInstallActionFinished);
			
		
			try{
				// Starts with an empty saved-state table.
				polInst.Install(new Hashtable());
			}
			catch{
				// The failure message is shown only when the configuration lists at least one
				// installation, but the flag and the jump to the finish page happen either way.
				if(InstallationManager.Config.Installations != null && InstallationManager.Config.Installations.Length > 0) {
					string installFolder = Constants.SetupFilesAndFolders.InstallerPath + "Install.log";
					MessageBox.Show(this, string.Format("Installation procedure failed! Check the installation log for details:\n\n'{0}'.", installFolder), "Renridor Help Desk", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// indicate that installation has failed 
			    InstallationManager.ActiveInstallationSuccesFlag=false;
                
				//go to "finish" form - to avoid going to next form from .NET components !
				this._installActionFailed = true;
				this.GoFinish();
			}
		}
		
		private void UninstallInstance()
		{
			

			string[] commands = this.CreateUninstallCommandLine();

			//install.log version creation
			string installLogPath = (Constants.SetupFilesAndFolders.InstallerPath + "Install.log");
			InstallContext context = new InstallContext(installLogPath,commands);

			
			JalroRioInstaller polInst = new JalroRioInstaller();

			polInst.Context=context;
			polInst.AfterUninstall += new InstallEventHandler(this.SuccesfullInstallActionFinished);
			polInst.AfterRollback +=new InstallEventHandler(this.UnsuccesfullInstallActionFinished);
			
			
			// A failure clears the flag and goes to the finish form, as for the install.
			try{
				// Uses a null saved state, unlike the empty table that the install passes.
				polInst.Uninstall(null);
			}
			catch{
				// Unlike the install path, this message is shown unconditionally.
				MessageBox.Show(this, string.Format("Uninstallation procedure failed! Check the installation log for details:\n\n'{0}'.", installLogPath), "Renridor Help Desk", MessageBoxButtons.OK, MessageBoxIcon.Error);
				InstallationManager.ActiveInstallationSuccesFlag=false;
				this._installActionFailed = true;
				this.GoFinish();
			}
			
		}
		#endregion


		private void SetInterfaceBusy()
		{
			this.buttonBack.Enabled = false;
			this.buttonNext.Enabled = false;
            this.buttonCancel.Enabled = false;
			this.Cursor = Cursors.WaitCursor;
		}

		private void SetInterfaceReady()
		{
			this.buttonBack.Enabled = true;
			this.buttonNext.Enabled = true;
            this.buttonCancel.Enabled = true;
			this.Cursor = Cursors.Default;
		}

		private void SuccesfullInstallActionFinished(object sender, InstallEventArgs e)
		{
			InstallationManager.ActiveInstallationSuccesFlag = true;
		}
		
		private void UnsuccesfullInstallActionFinished(object sender, InstallEventArgs e)
		{
			InstallationManager.ActiveInstallationSuccesFlag = false;
		}


		private string[] CreateInstallCommandLine()
		{
			ArrayList commandLine = new ArrayList();			
		
			//Database
			commandLine.AddRange(InstallationManager.ActiveInstallation.Database.ToCommands());
			
			//Reports
			commandLine.AddRange(InstallationManager.ActiveInstallation.Reports.ToCommands());
			
			//WebApplication
			commandLine.AddRange(InstallationManager.ActiveInstallation.WebApplication.ToCommands());
			
			//GeneralInstallOptions
			commandLine.AddRange(InstallationManager.ActiveInstallation.GeneralInstallOptions.ToCommands());
			
			// Parts are added in a fixed order: database, reports, web application, then general
			// options. ToArray with the string type yields a real string[] for the cast.
			return (string[]) commandLine.ToArray(string.Empty.GetType());
		}



		
	
		private string[] CreateUninstallCommandLine()
		{
			ArrayList commandLine = new ArrayList();			
		
			//Database
			commandLine.AddRange(InstallationManager.ActiveInstallation.Database.ToCommands());
			
			//Reports
			commandLine.AddRange(InstallationManager.ActiveInstallation.Reports.ToCommands());
			
			//WebApplication
			commandLine.AddRange(InstallationManager.ActiveInstallation.WebApplication.ToCommands());
			
			//GeneralInstallOptions
			commandLine.AddRange(InstallationManager.ActiveInstallation.GeneralInstallOptions.ToCommands());
			
			// Builds the same list as CreateInstallCommandLine. Only the installer method it
			// reaches differs.
			return (string[]) commandLine.ToArray(string.Empty.GetType());
		}
		
				private void FinishForm_Activated(object sender, System.EventArgs e)
		{
			if(this._activetedOnSegmentRun)
			{
				// Refocuses Next after activation, because focus set during OnStartSegmentRun can
				// be lost when the form becomes active.
				this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
				this._activetedOnSegmentRun = false;
			}
		}
	}


	/// <summary>
	/// Carries no data. It only serves as the argument type of OnStartSegmentRun.
	/// </summary>
	public class InstallationSegmentEventArgs : EventArgs
	{
		public InstallationSegmentEventArgs()
		{
		}
	}
}
