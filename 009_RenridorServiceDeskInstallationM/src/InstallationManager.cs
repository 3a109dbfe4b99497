/*
 * Runs a wizard of installation screens over shared static state. Install or Uninstall sets the
 * static active installation, raises StartInstallationRun, builds a fresh array of segment forms
 * (seven for install, two for uninstall) and runs the first one. Each segment reports back through
 * InstallationSegmentResponse, which moves a counter and runs the new segment before finishing the
 * old one. Finish writes the configuration only when the static success flag is set, clears the
 * shared state and raises EndInstallationRun with the result, while Cancel raises it with Failed.
 * The configuration is loaded from helpdeskconfig.xml beside the executing assembly when the first
 * manager is constructed.
 */
using System;
using System.Reflection;
using System.IO;

using Renridor.ServiceDesk.Installer;


namespace Renridor.ServiceDesk.InstallationManager
{
	public enum InstallProcedureResultEnum
	{
		Succeed = 0,
		Failed = 1
	}

	public enum InstallProcedureTypeEnum
	{
		Install = 0,
		Uninstall = 1
	}
	
	/// <summary>
	/// The parameterless constructor leaves both fields at their zero values, which are Install and
	/// Succeed.
	/// </summary>
	public class InstallationManagerEventArgs:System.EventArgs
	{
		public InstallProcedureTypeEnum ProcedureType;
		public InstallProcedureResultEnum Result;

		public InstallationManagerEventArgs(InstallProcedureTypeEnum procedureType,InstallProcedureResultEnum result)
		{
			this.ProcedureType = procedureType;
			this.Result = result;
		}

		public InstallationManagerEventArgs()
		{
		}
	}

	public delegate void InstallationManagerEventHandler(object sender,InstallationManagerEventArgs args);

	/// <summary>
	/// The installation manager implement the installation mechanisem
	/// It has two main procedures: install and uninstall.
	/// Each procedure is splited into "installation segments" or "installation screens"
	/// The Installation manager runs each segment. Each segment on finish return a 
	/// response that tell the installation manger what segment to run next (back,next, skip or cancel)
	/// Some segments may run a sub procedure (like install this step may restore a database or run a script)
	/// </summary>
	public class InstallationManager
	{
		// private members
		private static InstallationInstance	_activeInstallation			= null;
		/// <summary>
		/// Public and static, so any code can set it during a run; InstallationFinish reads it to
		/// decide whether to write the configuration, then sets it back to false.
		/// </summary>
		private static bool					_activeInstallationSuccesFlag = false;
		private static InstallationConfig	_config						= null;

		// public events
		public event InstallationManagerEventHandler StartInstallationRun;
		public event InstallationManagerEventHandler EndInstallationRun;

		// properties
		public static InstallationConfig Config
		{
			get{return _config;}
		}

		public static bool ActiveInstallationSuccesFlag
		{
			get{return _activeInstallationSuccesFlag;}
			set{_activeInstallationSuccesFlag = value;}
		}

		public static InstallationInstance ActiveInstallation
		{
			get{return _activeInstallation;}
		}

		/// <summary>
		/// Holds the type given to the most recent InitSequence, shared by every manager instance.
		/// </summary>
		public static InstallProcedureTypeEnum InstallationProcedureType
		{
			get{return _procedureType;}
		}

		private bool _showInTaskbar = false;

		public InstallationManager(bool showInTaskbar)
		{
			_showInTaskbar = showInTaskbar;

			// _config is static and LoadConfiguration always assigns a new object, so only the
			// first manager loads it and later ones reuse it.
			if(_config == null)
			{
				LoadConfiguration();
			}
		}

		public bool ShowInTaskbar
		{
			get{return _showInTaskbar;}
		}
		
		//private methods
		private void LoadConfiguration()
		{
			Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

			// find the config file
			string filePath = null;
			// The directory of the assembly plus a separator plus the file name, so "C:\App" gives
			// "C:\App\helpdeskconfig.xml".
			filePath = Path.GetDirectoryName(thisExe.Location) + Path.DirectorySeparatorChar + "helpdeskconfig.xml";

			_config = new InstallationConfig(filePath);
		}

		private static InstallProcedureTypeEnum _procedureType;
		/// <summary>
		/// Indexes _installationSegments for the running procedure; InitSequence sets it back to 0.
		/// </summary>
		private int						_instalationSequenceCounter = 0;
		private IInstallationSegment[]	_installSequence;
		private IInstallationSegment[]	_uninstallSequence;
		/// <summary>
		/// Points at whichever array InitSequence built last; navigation reads only this field.
		/// </summary>
		private IInstallationSegment[]	_installationSegments;

		private void InitSequence(InstallProcedureTypeEnum procedureType)
		{
			_procedureType = procedureType;

			if(procedureType == InstallProcedureTypeEnum.Install) // install
			{
				// The array order is the wizard order, and each form gets this manager so it can
				// report its response back.
				_installSequence = new IInstallationSegment[7];
				_installSequence[0] = new VirtualDirectoryForm(this);
				_installSequence[1] = new SQLServerForm(this);
				_installSequence[2] = new DataBaseForm(this);
				_installSequence[3] = new NewLoginForm(this);
				_installSequence[4] = new LicenseKeyForm(this);
				_installSequence[5] = new FinishForm(this);
				_installSequence[6] = new PerformedActionsCheckListForm(this);

				_installationSegments = _installSequence;
			}
			else if (procedureType == InstallProcedureTypeEnum.Uninstall) // uninstall
			{
				_uninstallSequence = new IInstallationSegment[2];
				_uninstallSequence[0] = new FinishForm(this);
				_uninstallSequence[1] = new PerformedActionsCheckListForm(this);

				_installationSegments = _uninstallSequence;
			}
			_instalationSequenceCounter = 0;
		}

		// test activity
		public void InstallIndependent()
		{			
			_activeInstallation = new InstallationInstance();
			InstallationRun(InstallProcedureTypeEnum.Install);
		}
			
		// public methods
		public void Install()
		{			
			// The new instance is set before any form runs, because segments such as
			// VirtualDirectoryForm read ActiveInstallation when they start.
			_activeInstallation = new InstallationInstance();
			InstallationRun(InstallProcedureTypeEnum.Install);
		}

		public void Uninstall(InstallationInstance installation)
		{
			// The caller's instance is kept as it is; on a successful finish it is removed from
			// the configuration.
			_activeInstallation = installation;
			InstallationRun(InstallProcedureTypeEnum.Uninstall);
		}
		
		// installation sequence run control

		private void InstallationRun(InstallProcedureTypeEnum procedureType)
		{
			// procedure start
			if(this.StartInstallationRun != null)
			{
				// Handlers receive null as the args, so they must not read them.
				this.StartInstallationRun(this,null);
			}

			InitSequence(procedureType);

			// Only the first segment is started here; later segments start only from responses
			// passed to InstallationSegmentResponse.
			_installationSegments[_instalationSequenceCounter].SegmentRun();
		}

		private void InstallationFinish()
		{
			_installationSegments[_instalationSequenceCounter].SegmentFinish();			

			InstallProcedureResultEnum procedureResult = InstallProcedureResultEnum.Failed;

			if(ActiveInstallationSuccesFlag)
			{
				if(_procedureType == InstallProcedureTypeEnum.Install)
				{
					Config.AddInstallation(_activeInstallation);
				} 
				else 
				{
					Config.RemoveInstallation(_activeInstallation);
				}
				// Save runs only after a successful add or remove, so a failed run writes nothing.
				Config.Save();

				procedureResult = InstallProcedureResultEnum.Succeed;
			}
		
			// The shared state is cleared before EndInstallationRun is raised, so handlers find no
			// active installation and a false flag.
			_activeInstallation = null;
			_activeInstallationSuccesFlag = false;

			// procedure end
			if(this.EndInstallationRun != null)
			{
				this.EndInstallationRun(this,new InstallationManagerEventArgs(_procedureType,procedureResult));
			}
		}

		private void InstallationNext()
		{
			_instalationSequenceCounter++;
			// The next segment runs before the current one finishes; moving from 0 to 1 runs
			// SQLServerForm, then finishes VirtualDirectoryForm.
			_installationSegments[_instalationSequenceCounter].SegmentRun();

			_installationSegments[_instalationSequenceCounter-1].SegmentFinish();	
		}

		private void InstallationBack()
		{
			// The first screen of a run has none before it (the uninstall run starts on the
			// finish screen, whose Back stays enabled): it stays shown.
			if(_instalationSequenceCounter == 0)
			{
				return;
			}
			_instalationSequenceCounter--;
			// The same order as Next, mirrored: the earlier segment runs first, then the one it
			// replaces finishes.
			_installationSegments[_instalationSequenceCounter].SegmentRun();

			_installationSegments[_instalationSequenceCounter+1].SegmentFinish();	
		}

		private void InstallationSkip()
		{
			_instalationSequenceCounter++;
			// Skip moves exactly like Next, one segment forward.
			_installationSegments[_instalationSequenceCounter].SegmentRun();

			_installationSegments[_instalationSequenceCounter-1].SegmentFinish();	
		}

		private void InstallationCancel()
		{
			// Cancel writes nothing to the configuration and reports Failed whatever the success
			// flag holds.
			_installationSegments[_instalationSequenceCounter].SegmentFinish();
			
			// procedure end
			if(this.EndInstallationRun != null)
			{
				this.EndInstallationRun(this,new InstallationManagerEventArgs(_procedureType,InstallProcedureResultEnum.Failed));
			}
		}

		// public response controll
		public void InstallationSegmentResponse(InstallationSegmentResultEnum result)
		{
			switch(result)
			{
				case InstallationSegmentResultEnum.Next:
					InstallationNext();
					break;
				case InstallationSegmentResultEnum.Back: 
					InstallationBack();
					break;
				case InstallationSegmentResultEnum.Finish:
					InstallationFinish();
					break;
				case InstallationSegmentResultEnum.Cancel:
					InstallationCancel();
					break;
				case InstallationSegmentResultEnum.Skip:
					InstallationSkip();
					break;
				// Any value outside the five named responses is ignored and the current segment
				// stays.
				default:
					break;
			}		
		}
	}
}
