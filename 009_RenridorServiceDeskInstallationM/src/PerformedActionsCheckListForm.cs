using System;
using System.Drawing;
using System.Windows.Forms;

using Renridor.ServiceDesk.Installer;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// Last segment of both sequences: lists the steps the install or uninstall run reported and
	/// its result; Finish ends the run.
	/// </summary>
	public class PerformedActionsCheckListForm : Renridor.ServiceDesk.InstallationManager.InstalationSegmentBaseForm
	{
		private System.Windows.Forms.GroupBox groupBoxContent;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.CheckedListBox checkedListBoxActions;
		private System.Windows.Forms.PictureBox pictureBoxTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonFinish;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PerformedActionsCheckListForm(InstallationManager manager) : base(manager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The manager builds this segment after FinishForm, whose constructor resets the
			// progress manager, so the steps of the coming run reach this list.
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
			this.groupBoxContent = new System.Windows.Forms.GroupBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.checkedListBoxActions = new System.Windows.Forms.CheckedListBox();
			this.pictureBoxTitle = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.groupBoxContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxContent
			// 
			this.groupBoxContent.Controls.Add(this.labelResult);
			this.groupBoxContent.Controls.Add(this.checkedListBoxActions);
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 2;
			this.groupBoxContent.TabStop = false;
			// 
			// labelResult
			// 
			this.labelResult.Location = new System.Drawing.Point(44, 22);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(432, 40);
			this.labelResult.TabIndex = 0;
			this.labelResult.Text = "";
			// 
			// checkedListBoxActions
			// 
			this.checkedListBoxActions.Location = new System.Drawing.Point(44, 68);
			this.checkedListBoxActions.Name = "checkedListBoxActions";
			this.checkedListBoxActions.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.checkedListBoxActions.Size = new System.Drawing.Size(432, 184);
			this.checkedListBoxActions.TabIndex = 1;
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
			this.labelTitle.Text = "Performed Actions";
			// 
			// buttonFinish
			// 
			this.buttonFinish.Location = new System.Drawing.Point(402, 349);
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.Size = new System.Drawing.Size(88, 24);
			this.buttonFinish.TabIndex = 0;
			this.buttonFinish.Text = "&Finish";
			this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
			// 
			// PerformedActionsCheckListForm
			// 
			this.AcceptButton = this.buttonFinish;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(497, 382);
			this.Controls.Add(this.buttonFinish);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxTitle);
			this.Controls.Add(this.groupBoxContent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "PerformedActionsCheckListForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renridor Help Desk";
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each step is listed once, checked, in the order the run reported it.
		/// </summary>
		public void ProgresReported(object sender, InstallerProgressEventArgs e)
		{
			if(!this.checkedListBoxActions.Items.Contains(e.ProgressMessage))
			{
				this.checkedListBoxActions.Items.Add(e.ProgressMessage, true);
			}
		}

		public override void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e)
		{
			base.OnStartSegmentRun (sender, e);

			string procedure = "installed";
			// Any procedure type other than Install is worded as an uninstall.
			if(InstallationManager.InstallationProcedureType != InstallProcedureTypeEnum.Install)
			{
				procedure = "uninstalled";
			}

			// The text reflects ActiveInstallationSuccesFlag at the moment this segment starts, so
			// the flag must be set by then.
			if(InstallationManager.ActiveInstallationSuccesFlag)
			{
				this.labelResult.Text = string.Format("Renridor Help Desk has been {0}. The following actions have been performed:", procedure);
			}
			else
			{
				// The log path is plain concatenation, so InstallerPath must end with its own
				// separator.
				this.labelResult.Text = string.Format("Renridor Help Desk has not been {0}. Check the installation log for details: '{1}'.",
					procedure, Constants.SetupFilesAndFolders.InstallerPath + "Install.log");
			}

			this.Controls[this.Controls.IndexOf(this.buttonFinish)].Focus();
		}

		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			base.GoFinish();
		}
	}
}
