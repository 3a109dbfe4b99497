/*
 * Shows the first install screen, where the user picks an IIS web site and a virtual directory
 * name for the active installation. When the segment starts, OnStartSegmentRun fills the site list
 * from IISManager and restores choices already stored on ActiveInstallation, so returning to this
 * screen shows them. Clicking Next disables the controls, validates the input (which also points
 * IISManager at the chosen site and connects), copies the values into the installation's web
 * application data and asks the manager to move on. The site list and IISManager's port list are
 * read by the same index, so their orders must match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Renridor.ServiceDesk.Installer;
using Renridor.ServiceDesk.Installer.Tools;
using static Renridor.ServiceDesk.Installer.Constants;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// Summary description for VirtualDirectoryForm.
	/// </summary>
	public class VirtualDirectoryForm : Renridor.ServiceDesk.InstallationManager.InstalationSegmentBaseForm
	{
		private System.Windows.Forms.GroupBox groupBoxContent;
		private System.Windows.Forms.TextBox textBoxVirtualDir;
		private System.Windows.Forms.Label labelVirtualDir;
		private System.Windows.Forms.ComboBox comboBoxWebSite;
		private System.Windows.Forms.Label labelWebSite;
		private System.Windows.Forms.PictureBox pictureBoxTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserVirtualDir;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// members
		private bool _activetedOnSegmentRun = false;

		public VirtualDirectoryForm(InstallationManager manager):base(manager)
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
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VirtualDirectoryForm));
			this.groupBoxContent = new System.Windows.Forms.GroupBox();
			this.textBoxVirtualDir = new System.Windows.Forms.TextBox();
			this.labelVirtualDir = new System.Windows.Forms.Label();
			this.comboBoxWebSite = new System.Windows.Forms.ComboBox();
			this.labelWebSite = new System.Windows.Forms.Label();
			this.pictureBoxTitle = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.folderBrowserVirtualDir = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBoxContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxContent
			// 
			this.groupBoxContent.Controls.Add(this.textBoxVirtualDir);
			this.groupBoxContent.Controls.Add(this.labelVirtualDir);
			this.groupBoxContent.Controls.Add(this.comboBoxWebSite);
			this.groupBoxContent.Controls.Add(this.labelWebSite);
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 2;
			this.groupBoxContent.TabStop = false;
			// 
			// textBoxVirtualDir
			// 
			this.textBoxVirtualDir.Location = new System.Drawing.Point(44, 136);
			this.textBoxVirtualDir.Name = "textBoxVirtualDir";
			this.textBoxVirtualDir.Size = new System.Drawing.Size(272, 20);
			this.textBoxVirtualDir.TabIndex = 2;
			this.textBoxVirtualDir.Text = "RenridorHelpDesk";
			// 
			// labelVirtualDir
			// 
			this.labelVirtualDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVirtualDir.Location = new System.Drawing.Point(44, 112);
			this.labelVirtualDir.Name = "labelVirtualDir";
			this.labelVirtualDir.Size = new System.Drawing.Size(152, 23);
			this.labelVirtualDir.TabIndex = 2;
			this.labelVirtualDir.Text = "Virtual Directory";
			this.labelVirtualDir.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxWebSite
			// 
			this.comboBoxWebSite.Location = new System.Drawing.Point(44, 56);
			this.comboBoxWebSite.Name = "comboBoxWebSite";
			this.comboBoxWebSite.Size = new System.Drawing.Size(272, 21);
			this.comboBoxWebSite.TabIndex = 1;
			// 
			// labelWebSite
			// 
			this.labelWebSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelWebSite.Location = new System.Drawing.Point(44, 32);
			this.labelWebSite.Name = "labelWebSite";
			this.labelWebSite.Size = new System.Drawing.Size(144, 23);
			this.labelWebSite.TabIndex = 0;
			this.labelWebSite.Text = "Web Site";
			this.labelWebSite.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
			this.labelTitle.Size = new System.Drawing.Size(270, 36);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "Create Virtual Directory";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(306, 349);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
			// VirtualDirectoryForm
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(497, 382);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxTitle);
			this.Controls.Add(this.groupBoxContent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "VirtualDirectoryForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Renridor Help Desk";
			this.Activated += new System.EventHandler(this.VirtualDirectoryForm_Activated);
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Validation talks to IIS, so the controls are disabled and the wait cursor is
				// shown for that time.
				SetInterfaceBusy();
				
				if(ValidateFormData())
				{
					ApplyFormData();
					GoNext();
				}
			}
			finally
			{
				// Runs even when validation fails or GoNext has already moved on, so the controls
				// always come back enabled.
				SetInterfaceReady();
			}
		}

		private void SetInterfaceBusy()
		{
			buttonCancel.Enabled = false;
			buttonNext.Enabled = false;
			textBoxVirtualDir.Enabled = false;
			
			// Focus moves to the title picture box, off the controls being disabled.
			Controls[Controls.IndexOf(pictureBoxTitle)].Focus();

			this.Cursor = Cursors.WaitCursor;
		}

		private void SetInterfaceReady()
		{
			buttonCancel.Enabled = true;
			buttonNext.Enabled = true;
			textBoxVirtualDir.Enabled = true;
			
			Controls[Controls.IndexOf(buttonNext)].Focus();
			
			this.Cursor = Cursors.Default;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		public override void OnStartSegmentRun(object sender,InstallationSegmentEventArgs e)
		{
			base.OnStartSegmentRun(sender,e);

			// Lets the next Activated event move focus to Next once.
			_activetedOnSegmentRun = true;
			try 
			{
				IISManager.ListAllWebSites();
			
			System.Collections.ArrayList webSiteList = IISManager.GetWebSitePropertyList();
			IISManager.GetWebSitePortList();

			
			comboBoxWebSite.Items.Clear();
			comboBoxWebSite.Items.AddRange(webSiteList.ToArray());
			
			// With no stored site and exactly one site listed, that site is selected; with
			// several, none is, and validation then asks for a choice.
			if(InstallationManager.ActiveInstallation.WebApplication.WebSite == null || InstallationManager.ActiveInstallation.WebApplication.WebSite == string.Empty)
			{
				if(webSiteList.Count == 1)
				{
					comboBoxWebSite.SelectedIndex = 0;
				}
			} 
			else 
			{
				comboBoxWebSite.Text = InstallationManager.ActiveInstallation.WebApplication.WebSite;
			}

			// A stored name replaces the default "RenridorHelpDesk" text.
			if(InstallationManager.ActiveInstallation.WebApplication.VirtualDirectoryName != null && InstallationManager.ActiveInstallation.WebApplication.VirtualDirectoryName != string.Empty)
			{
				textBoxVirtualDir.Text = InstallationManager.ActiveInstallation.WebApplication.VirtualDirectoryName;
			}
			}
			catch
			{
			}
			Controls[Controls.IndexOf(buttonNext)].Focus();
		}

		private bool ValidateFormData()
		{
			try
			{
				// SelectedIndex is below 0 when no list item is selected.
				if(comboBoxWebSite.SelectedIndex < 0)
				{
					// Each check throws so that the single catch below shows its message and
					// returns false.
					throw(new Exception("Web site not selected."));
				}

				if(textBoxVirtualDir.Text == "")
				{
					throw(new Exception("Virtual directory name not selected."));
				}

				// The displayed name is turned into the IIS site name and stored on the static
				// IISManager before connecting, so the existence check below runs against the
				// chosen site.
				IISManager.WebSiteName = IISManager.FindWebSiteNameUsingServerCommentProperty(comboBoxWebSite.Text);

				IISManager.Connect();

				if(IISManager.VirtualDirectoryExists(textBoxVirtualDir.Text))
				{
					MessageBox.Show(this,string.Format("Virtual directory '{0}' already exist!",textBoxVirtualDir.Text),"Renridor Help Desk",MessageBoxButtons.OK,MessageBoxIcon.Error);
					// Returning false keeps this screen shown; the finally in buttonNext_Click
					// re-enables the controls.
					return false;
				}

			}
			catch(Exception e)
			{
				MessageBox.Show(this,e.Message,"Renridor Help Desk",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		private void ApplyFormData()
		{
			WebApplicationData	webApp = InstallationManager.ActiveInstallation.WebApplication;

			webApp.WebSite = comboBoxWebSite.Text;
			// The port is taken at the same index as the site selection, so index 1 takes the
			// second port in the list.
			webApp.WebSitePort = IISManager.GetWebSitePortList()[comboBoxWebSite.SelectedIndex].ToString();
			webApp.VirtualDirectoryName = textBoxVirtualDir.Text;
			// Plain concatenation, so InstallerPath must end with a separator; for example
			// "C:\Setup\" plus "RenridorHelpDesk" gives "C:\Setup\RenridorHelpDesk".
			webApp.VirtualDirectoryPhysicalPath = SetupFilesAndFolders.InstallerPath + webApp.VirtualDirectoryName;

			// create unique physical dir
			string newPath = webApp.VirtualDirectoryPhysicalPath;
			int i = 1;
			while(Directory.Exists(newPath))
			{
				newPath += "_" + i.ToString();
			}
			webApp.VirtualDirectoryPhysicalPath = newPath;
			
		}

		/// <summary>
		/// Activated fires each time the form gains focus; the flag limits the focus change to the
		/// first activation after the segment starts.
		/// </summary>
		private void VirtualDirectoryForm_Activated(object sender, System.EventArgs e)
		{
			if(_activetedOnSegmentRun)
			{
				Controls[Controls.IndexOf(buttonNext)].Focus();
				_activetedOnSegmentRun = false;
			}
		}
	}
}
