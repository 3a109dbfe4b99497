using System.Configuration.Install;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Summary description for InstallerBase.
	/// </summary>
	[System.ComponentModel.RunInstaller(true)]
	public abstract class InstallerBase : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InstallerBase()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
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
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		/// <summary>
		/// Runs the base install first, then subclasses load their settings from Context.
		/// Validation must come after ParseContext because it checks the parsed values.
		/// </summary>
		public override void Install(System.Collections.IDictionary stateSaver)
		{
			base.Install(stateSaver);

			this.ParseContext();

			this.ValidateInstallerSettings();
		}
		

		/// <summary>
		/// Uses the same order as Install: base step, then parse, then validate.
		/// </summary>
		public override void Uninstall(System.Collections.IDictionary savedState)
		{
			base.Uninstall(savedState);

			this.ParseContext();

			this.ValidateInstallerSettings();
		}

		/// <summary>
		/// Subclasses read their settings from Context here.
		/// </summary>
		protected abstract void ParseContext();

		/// <summary>
		/// Throws InstallException for both null and empty strings, which fails the current install
		/// step.
		/// </summary>
		protected void ValidateProperty(string str)
		{
			if (str == null)
			{
				throw new InstallException("Variable not initialized!");
			}
			else 
			{
				if (str.Length < 1)
				{
					throw new InstallException("Variable not initialized!");
				}
			}
		}

		protected abstract void ValidateInstallerSettings();

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
