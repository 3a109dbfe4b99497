/*
 * Base window for installation wizard pages, which report the user's navigation choice to an
 * InstallationManager through a callback. The manager constructor stores the manager's
 * InstallationSegmentResponse as that callback and wires each private Start/End event to a
 * matching virtual On method, so subclasses hook in by overriding those methods. SegmentRun and
 * SegmentFinish show and hide the page, and each Go method reports one result value. Every step is
 * bracketed by its Start and End events, each raised with null event arguments. Closing the window
 * asks for confirmation and reports Cancel when the user agrees.
 */
using System.Windows.Forms;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// These are contructors and generic tools used accross all forms
	/// 	that inherit the "IInstallationSegment" interface.
	/// Note: Only the default constructor can be used by the form 
	/// 	designer.
	/// </summary>
	public class InstalationSegmentBaseForm : System.Windows.Forms.Form, IInstallationSegment
	{
		#region variablse

		/// <summary>
		/// Set only by the manager constructor; each Go method passes its result through it.
		/// </summary>
		protected ResponseDelegate installationManagerResponse;
		#endregion
		#region events

		/// <summary>
		/// Private, so only this class raises them; the manager constructor subscribes the matching
		/// virtual On method to each one.
		/// </summary>
		private event InstallationSegmentEventHandler StartSegmentRun;
		private event InstallationSegmentEventHandler EndSegmentRun;
		private event InstallationSegmentEventHandler StartSegmentFinish;
		private event InstallationSegmentEventHandler EndSegmentFinish;
		private event InstallationSegmentEventHandler StartGoBack;
		private event InstallationSegmentEventHandler EndGoBack;
		private event InstallationSegmentEventHandler StartGoNext;
		private event InstallationSegmentEventHandler EndGoNext;
		private event InstallationSegmentEventHandler StartGoFinish;
		private event InstallationSegmentEventHandler EndGoFinish;
		private event InstallationSegmentEventHandler StartGoCancel;
		private event InstallationSegmentEventHandler EndGoCancel;
		private event InstallationSegmentEventHandler StartGoSkip;
		private event InstallationSegmentEventHandler EndGoSkip;

		#endregion

		#region constructors
		public InstalationSegmentBaseForm(InstallationManager manager)
		{
			this.installationManagerResponse = new ResponseDelegate(manager.InstallationSegmentResponse);
			this.StartSegmentRun +=new InstallationSegmentEventHandler(OnStartSegmentRun);
			this.EndSegmentRun +=new InstallationSegmentEventHandler(OnEndSegmentRun);
			this.StartSegmentFinish +=new InstallationSegmentEventHandler(OnStartSegmentFinish);
			this.EndSegmentFinish +=new InstallationSegmentEventHandler(OnEndSegmentFinish);
			this.StartGoBack += new InstallationSegmentEventHandler(OnStartGoBack);
			this.EndGoBack +=new InstallationSegmentEventHandler(OnEndGoBack);
			this.StartGoNext +=new InstallationSegmentEventHandler(OnStartGoNext);
			this.EndGoNext +=new InstallationSegmentEventHandler(OnEndGoNext);
			this.StartGoFinish +=new InstallationSegmentEventHandler(OnStartGoFinish);
			this.EndGoFinish +=new InstallationSegmentEventHandler(OnEndGoFinish);
			this.StartGoCancel +=new InstallationSegmentEventHandler(OnStartGoCancel);
			this.EndGoCancel +=new InstallationSegmentEventHandler(OnEndGoCancel);
			this.StartGoSkip +=new InstallationSegmentEventHandler(OnStartGoSkip);
			this.EndGoSkip +=new InstallationSegmentEventHandler(OnEndGoSkip);

			// Every Close, including the one from a subclass's Cancel button, passes through
			// Form_Closing; Hide in SegmentFinish does not raise Closing.
			base.Closing +=new System.ComponentModel.CancelEventHandler(this.Form_Closing);			

			this.ShowInTaskbar = manager.ShowInTaskbar;
		}

		/// <summary>
		/// Answering No sets e.Cancel and keeps the page open; Yes reports Cancel to the manager
		/// through GoCancel and then lets the close go ahead.
		/// </summary>
		private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("Installation not completed. Are you sure you want to exit?", 
				"Renridor Help Desk", 
				System.Windows.Forms.MessageBoxButtons.YesNo, 
				System.Windows.Forms.MessageBoxIcon.Warning, 
				System.Windows.Forms.MessageBoxDefaultButton.Button2);
			
			if (dr == System.Windows.Forms.DialogResult.Yes)
			{
				this.GoCancel();
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Wires no events and sets no callback, so SegmentRun and SegmentFinish raise nothing on
		/// an instance built this way.
		/// </summary>
		public InstalationSegmentBaseForm()
		{
		}

		#endregion
		#region Segment life-cycle

		public void SegmentRun()
		{
			// The null checks skip raising when no handler is attached, which happens only for
			// instances built with the parameterless constructor.
			if (this.StartSegmentRun != null)
			{
				this.StartSegmentRun(this, null);
			}
			// StartSegmentRun runs before Show, so an override of OnStartSegmentRun can fill
			// controls before the page is visible; EndSegmentRun runs after Show returns, which
			// for a non-modal Show is right after the window is displayed.
			Show();
			if (this.EndSegmentRun != null)
			{
				this.EndSegmentRun(this, null);
			}
		}

		public void SegmentFinish()
		{
			if (this.StartSegmentFinish != null)
			{
				this.StartSegmentFinish(this, null);
			}
			Hide();
			if (this.EndSegmentFinish != null)
			{
				this.EndSegmentFinish(this, null);
			}
		}

		#endregion

		#region IInstallationSegment Members

		/// <summary>
		/// The Go methods differ only in the result value they pass; overriding one replaces both
		/// its event raising and the manager call unless the override calls the base method.
		/// </summary>
		public virtual void GoBack()
		{
			if (this.StartGoBack != null)
			{
				this.StartGoBack(this, null);
			}
			// do stuff here in the inherited classes
			installationManagerResponse(InstallationSegmentResultEnum.Back);
			if (this.EndGoBack != null)
			{
				this.EndGoBack(this, null);
			}
		}

		public virtual void GoNext()
		{
			if (this.StartGoNext != null)
			{
				this.StartGoNext(this, null);
			}
			// do stuff here in the inherited classes
			installationManagerResponse(InstallationSegmentResultEnum.Next);
			if (this.EndGoNext != null)
			{
				this.EndGoNext(this, null);
			}
		}

		public virtual void GoCancel()
		{
			if (this.StartGoCancel != null)
			{
				this.StartGoCancel(this, null);
			}
			// do stuff here in the inherited classes
			installationManagerResponse(InstallationSegmentResultEnum.Cancel);
			if (this.EndGoCancel != null)
			{
				this.EndGoCancel(this, null);
			}
		}

		public virtual void GoFinish()
		{
			if (this.StartGoFinish != null)
			{
				this.StartGoFinish(this, null);
			}
			// do stuff here in the inherited classes
			installationManagerResponse(InstallationSegmentResultEnum.Finish);
			if (this.EndGoFinish != null)
			{
				this.EndGoFinish(this, null);
			}
		}

		public virtual void GoSkip()
		{
			if (this.StartGoSkip != null)
			{
				this.StartGoSkip(this, null);
			}
			// do stuff here in the inherited classes
			installationManagerResponse(InstallationSegmentResultEnum.Skip);
			if (this.EndGoSkip != null)
			{
				this.EndGoSkip(this, null);
			}
		}

		#endregion

		#region Implementation of base clases

		/// <summary>
		/// Empty by default; every raise in this class passes null as the event argument, so
		/// overrides should not read it.
		/// </summary>
		public virtual void OnStartSegmentRun(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndSegmentRun(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnStartSegmentFinish(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndSegmentFinish(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnStartGoBack(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndGoBack(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnStartGoNext(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndGoNext(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnStartGoFinish(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndGoFinish(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnStartGoCancel(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndGoCancel(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnStartGoSkip(object sender, InstallationSegmentEventArgs e){}
		public virtual void OnEndGoSkip(object sender, InstallationSegmentEventArgs e){}
		
		#endregion
	}
}
