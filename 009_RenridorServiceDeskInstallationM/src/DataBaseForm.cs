/*
 * Collects the database choice for the installation wizard: either a name for a new database, or
 * one picked or typed from the list on the SQL server. When the manager starts this segment,
 * OnStartSegmentRun fills the list of existing databases using the server and credentials already
 * stored in the active installation's Database data, then fills in the name fields. Next validates
 * the choice, writes it back to the shared installation objects through ApplyFormData, and then
 * calls GoNext so the manager takes over. For an existing database, its stored version is compared
 * with a fixed version string to decide whether to offer an upgrade.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Renridor.ServiceDesk.Installer;
using Renridor.ServiceDesk.Installer.Tools;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// This segment collects data for the Database setup.
	/// </summary>
	public class DataBaseForm : InstalationSegmentBaseForm
	{
		#region Device Designer Variables

		private System.Windows.Forms.GroupBox groupBoxContent;
		/// <summary>
		/// Starts disabled; UpdateRadioRegions enables it only while the "Choose Existing Database"
		/// radio button is checked.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxChooseExistingDatabase;
		private System.Windows.Forms.TextBox textBoxCreateNewDatabase;
		private System.Windows.Forms.RadioButton radioButtonChooseExistingDatabase;
		private System.Windows.Forms.RadioButton radioButtonCreateNewDatabase;
		private System.Windows.Forms.Label labelDatabase;
		private System.Windows.Forms.PictureBox pictureBoxTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		// persitant data

		private bool _activetedOnSegmentRun = false;		

		public DataBaseForm(InstallationManager manager) : base(manager)
		{			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataBaseForm));
			this.groupBoxContent = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxChooseExistingDatabase = new System.Windows.Forms.ComboBox();
			this.textBoxCreateNewDatabase = new System.Windows.Forms.TextBox();
			this.radioButtonChooseExistingDatabase = new System.Windows.Forms.RadioButton();
			this.radioButtonCreateNewDatabase = new System.Windows.Forms.RadioButton();
			this.labelDatabase = new System.Windows.Forms.Label();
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
			this.groupBoxContent.Controls.Add(this.label1);
			this.groupBoxContent.Controls.Add(this.comboBoxChooseExistingDatabase);
			this.groupBoxContent.Controls.Add(this.textBoxCreateNewDatabase);
			this.groupBoxContent.Controls.Add(this.radioButtonChooseExistingDatabase);
			this.groupBoxContent.Controls.Add(this.radioButtonCreateNewDatabase);
			this.groupBoxContent.Controls.Add(this.labelDatabase);
			this.groupBoxContent.Location = new System.Drawing.Point(-16, 64);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(528, 274);
			this.groupBoxContent.TabIndex = 2;
			this.groupBoxContent.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(72, 196);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(402, 32);
			this.label1.TabIndex = 5;
			this.label1.Text = "Please note! If existing databases are not listed below, enter the database name " +
				"manually. ";
			// 
			// comboBoxChooseExistingDatabase
			// 
			this.comboBoxChooseExistingDatabase.Enabled = false;
			this.comboBoxChooseExistingDatabase.Location = new System.Drawing.Point(76, 236);
			this.comboBoxChooseExistingDatabase.Name = "comboBoxChooseExistingDatabase";
			this.comboBoxChooseExistingDatabase.Size = new System.Drawing.Size(184, 21);
			this.comboBoxChooseExistingDatabase.TabIndex = 4;
			// 
			// textBoxCreateNewDatabase
			// 
			this.textBoxCreateNewDatabase.Location = new System.Drawing.Point(76, 112);
			this.textBoxCreateNewDatabase.Name = "textBoxCreateNewDatabase";
			this.textBoxCreateNewDatabase.Size = new System.Drawing.Size(188, 20);
			this.textBoxCreateNewDatabase.TabIndex = 3;
			this.textBoxCreateNewDatabase.Text = "RenridorHelpDesk";
			// 
			// radioButtonChooseExistingDatabase
			// 
			this.radioButtonChooseExistingDatabase.Location = new System.Drawing.Point(56, 168);
			this.radioButtonChooseExistingDatabase.Name = "radioButtonChooseExistingDatabase";
			this.radioButtonChooseExistingDatabase.Size = new System.Drawing.Size(176, 24);
			this.radioButtonChooseExistingDatabase.TabIndex = 2;
			this.radioButtonChooseExistingDatabase.Text = "Choose Existing Database";
			this.radioButtonChooseExistingDatabase.CheckedChanged += new System.EventHandler(this.radioButtonChooseExistingDatabase_CheckedChanged);
			// 
			// radioButtonCreateNewDatabase
			// 
			this.radioButtonCreateNewDatabase.Checked = true;
			this.radioButtonCreateNewDatabase.Location = new System.Drawing.Point(56, 80);
			this.radioButtonCreateNewDatabase.Name = "radioButtonCreateNewDatabase";
			this.radioButtonCreateNewDatabase.Size = new System.Drawing.Size(176, 24);
			this.radioButtonCreateNewDatabase.TabIndex = 1;
			this.radioButtonCreateNewDatabase.TabStop = true;
			this.radioButtonCreateNewDatabase.Text = "Create New Database";
			// 
			// labelDatabase
			// 
			this.labelDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDatabase.Location = new System.Drawing.Point(44, 32);
			this.labelDatabase.Name = "labelDatabase";
			this.labelDatabase.Size = new System.Drawing.Size(232, 23);
			this.labelDatabase.TabIndex = 0;
			this.labelDatabase.Text = "Renridor Help Desk Database";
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
			this.labelTitle.Text = "Choose Database Name";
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
			// DataBaseForm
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
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DataBaseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renridor Help Desk";
			this.Activated += new System.EventHandler(this.DataBaseForm_Activated);
			this.groupBoxContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// manage the page

		#region Button Event Handlers 

		private void buttonNext_Click(object sender, System.EventArgs e)
		{			
			// The finally block re-enables the buttons even when validation fails, a message box
			// is shown or GoNext throws, so the page never stays locked.
			try
			{
				this.SetInterfaceBusy();

				// Validate
				if ( ValidateFormData() )
				{
					// Move information to object
					ApplyFormData();

					//Let the Installation Manager know what to do next
					this.GoNext();
				}
			}
			finally
			{
				this.SetInterfaceReady();
			}
			
		}

		/// <summary>
		/// Prepare the interface during a long proceess
		/// </summary>
		private void SetInterfaceBusy()
		{
			// disable buttons
			this.buttonNext.Enabled = false;
			this.buttonCancel.Enabled = false;
			this.buttonBack.Enabled = false;
			// Both name inputs are disabled here; SetInterfaceReady re-enables only the one that
			// matches the checked radio button.
			textBoxCreateNewDatabase.Enabled = false;
			comboBoxChooseExistingDatabase.Enabled = false;
			
			// Controls[IndexOf(x)] is the control x itself; moving focus to the title picture box
			// keeps focus off the controls that were just disabled.
			this.Controls[this.Controls.IndexOf(this.pictureBoxTitle)].Focus();
			this.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Restore the interface from after the process has completed.
		/// </summary>
		private void SetInterfaceReady()
		{
			// ready up
			this.buttonNext.Enabled = true;
			this.buttonCancel.Enabled = true;
			this.buttonBack.Enabled = true;
			this.UpdateRadioRegions();

			// Set the form top focus
			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();

			this.Cursor = Cursors.Default;
		}

		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// go to the previous form
			this.GoBack();
		}

		/// <summary>
		/// Close raises the base form's Closing handler, which asks for confirmation and then
		/// either cancels the close or reports Cancel to the manager.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			//Confirm cancel from custom events
			this.Close();
		}

		#endregion

		#region Event Overrides

		/// <summary>
		/// Runs from the base form's StartSegmentRun event, which SegmentRun raises before Show, so
		/// the list and fields are filled before the page appears.
		/// </summary>
		public override void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e)
		{
			base.OnStartSegmentRun (sender, e);

			this._activetedOnSegmentRun = true;
			
			DatabaseData db = InstallationManager.ActiveInstallation.Database;

			ArrayList databaseList = new ArrayList();
			// If listing the databases throws, the exception is swallowed before Clear runs, so
			// the combo box keeps its earlier items and a name can still be typed into it.
			try
			{
				databaseList = SqlServerManager.GetDatabaseList(
					db.SqlServer,
					db.IntegratedSecurity,
					db.AdminLogin,
					db.AdminPassword);
				this.comboBoxChooseExistingDatabase.Items.Clear();
				this.comboBoxChooseExistingDatabase.Items.AddRange(databaseList.ToArray());
			}
			catch
			{}			

			// A previously chosen existing database is shown again in the combo box. For a new
			// database, an empty stored name is replaced by the web application's virtual
			// directory name. A non-empty stored name leaves the text box as it is, which at first
			// is "RenridorHelpDesk" from the designer.
			if(InstallationManager.ActiveInstallation.GeneralInstallOptions.UseExistingDatabase)
			{
				this.comboBoxChooseExistingDatabase.Text = InstallationManager.ActiveInstallation.Database.DatabaseName;
			}
			else
			{
				if(InstallationManager.ActiveInstallation.Database.DatabaseName == null
					|| InstallationManager.ActiveInstallation.Database.DatabaseName == string.Empty)
				{
					this.textBoxCreateNewDatabase.Text = InstallationManager.ActiveInstallation.WebApplication.VirtualDirectoryName;
				}
			}
			
			this.UpdateRadioRegions();
			
			this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
			
		}
		#endregion

		#region Forms Operations

		/// <summary>
		/// Validate data on the form
		/// </summary>
		private bool ValidateFormData()
		{
			// Returns false after showing a message when a check fails; exceptions thrown here or
			// by the server query become an error message instead of propagating.
			try
			{
				DatabaseData db = InstallationManager.ActiveInstallation.Database;
				InstallOptionsData options = InstallationManager.ActiveInstallation.GeneralInstallOptions;

				if(this.radioButtonCreateNewDatabase.Checked)
				{
					if(this.textBoxCreateNewDatabase.Text == "")
					{
						throw new Exception("Database name not selected.");
					}
					string dbname = this.textBoxCreateNewDatabase.Text;

					// check for existing database 
					bool exists = SqlServerManager.SQLDatabaseExists(
						dbname,
						db.SqlServer,
						db.IntegratedSecurity,
						db.AdminLogin,
						db.AdminPassword);
					// A new database must not already exist on the server; this case shows its own
					// message and returns false without going through the catch.
					if(exists)
					{
						MessageBox.Show(this,
							string.Format("Database '{0}' already exist on SQL server!",
								dbname),
							"Renridor Help Desk",
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						return false;
					}
				}
				else
				{
					// For an existing database only non-empty text is required; the name is not
					// checked against the server list, so a typed name is accepted.
					if(this.comboBoxChooseExistingDatabase.Text == "")
					{
						throw new Exception("Database not selected.");
					}
					
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,
					ex.Message,
					"Renridor Help Desk",
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// put the data on the form into the object
		/// </summary>
		private void ApplyFormData()
		{
			DatabaseData db = InstallationManager.ActiveInstallation.Database;
			InstallOptionsData options = InstallationManager.ActiveInstallation.GeneralInstallOptions;

			// The radio choice sets UseExistingDatabase and DatabaseName; UpgradeDatabase is
			// written only in the existing-database branch, where DatabaseUpgradeCheck may show
			// prompts.
			if(this.radioButtonCreateNewDatabase.Checked)
			{
				options.UseExistingDatabase = false;
				db.DatabaseName = this.textBoxCreateNewDatabase.Text;
			}
			else
			{
				options.UseExistingDatabase = true;
				db.DatabaseName = this.comboBoxChooseExistingDatabase.Text;

								
				if (this.DatabaseUpgradeCheck())
				{
					options.UpgradeDatabase = true;
				}
				else
				{
					options.UpgradeDatabase = false;
				}
			}
		}

		private void radioButtonChooseExistingDatabase_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateRadioRegions();
		}

		private void UpdateRadioRegions()
		{
			this.textBoxCreateNewDatabase.Enabled = this.radioButtonCreateNewDatabase.Checked;
			this.comboBoxChooseExistingDatabase.Enabled = this.radioButtonChooseExistingDatabase.Checked;
		}
		#endregion

		/// <summary>
		/// Activated fires on every activation; the flag set in OnStartSegmentRun limits the
		/// Next-button focus to the first activation after the segment starts, and clearing it
		/// stops later activations from moving focus.
		/// </summary>
		private void DataBaseForm_Activated(object sender, System.EventArgs e)
		{
			// Fixes a problem the where the "Next" button wasn't 
			// the focused control.
			if(this._activetedOnSegmentRun)
			{
				this.Controls[this.Controls.IndexOf(this.buttonNext)].Focus();
				this._activetedOnSegmentRun = false;
			}
				
		}

		/// <summary>
		/// Reads the database's version string, stores it in CurrentDatabaseVersion and compares it
		/// part by part with the fixed string below; returns true only when the fixed version is
		/// higher and the user confirms the upgrade.
		/// </summary>
		private bool DatabaseUpgradeCheck()
		{
			//Check for Database Upgrade
			DatabaseData db = InstallationManager.ActiveInstallation.Database;
			
			string installed = "4.1.7.1";
			
			string[] installedArray;
			string[] currentArray;
			ArrayList iA;
			ArrayList cA;
			bool topmost;
			int i;
			DialogResult dr;
			
			try
			{
				//Data check
				db.CurrentDatabaseVersion = SqlServerManager.GetDatabaseVersion(db.AdminConnectionStringToDatabase);
				installedArray = installed.Split('.');
				currentArray = db.CurrentDatabaseVersion.Split('.');
				iA = new ArrayList();
				cA = new ArrayList();
				
				//Convert to arraylist
				foreach(string s in installedArray)
                    iA.Add(s);
				
				foreach(string s in currentArray)
                    cA.Add(s);
				
				//Compare
				topmost = false;

				if(iA.Count == cA.Count)
				{
					for(i=0;i<iA.Count;i++)
					{
						// Convert.ToByte throws for parts that are not whole numbers from 0 to
						// 255, and that sends control to the catch below.
						if(Convert.ToByte(iA[i]) != Convert.ToByte(cA[i]))
						{
							if(Convert.ToByte(iA[i]) > Convert.ToByte(cA[i]))
							{
								topmost = true;
								break;
							}
							else
							{
								break;
							}
						}
					}
				}
				
				if(topmost)
				{
					// The warning defaults to No; a Yes first shows a backup reminder and then
					// returns true.
					dr = MessageBox.Show( "The database requires upgrade. Are you sure want to perform database upgrade?", 
						"Renridor Help Desk", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Warning, 
						MessageBoxDefaultButton.Button2);
					
					if(dr == DialogResult.Yes)
					{
						MessageBox.Show(string.Format("Please backup '{0}' database before continuing!", 
							this.comboBoxChooseExistingDatabase.Text), 
							"Renridor Help Desk", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Information);
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch
			{
				// Any failure, from reading the version to parsing it, is reported as a non-Help
				// Desk database and returns false, so no upgrade is flagged.
				MessageBox.Show("Database you chose does not appear to be a Renridor Help Desk database.", 
					"Renridor Help Desk", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return false;
			}
		}
	}
}
