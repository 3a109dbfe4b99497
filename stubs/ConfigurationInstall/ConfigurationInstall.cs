// Stand-in for the .NET Framework's System.Configuration.Install (Installer, TransactedInstaller,
// InstallContext): Mono's copy runs no child installer, raises no Before/After event, keeps the "/" in
// each parameter name and lower-cases every value. Compiled into the setup library (003), so that the
// setup programs (009, 010) drive the installers through these types instead of Mono's assembly.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;

namespace System.Configuration.Install
{
	public delegate void InstallEventHandler(object sender, InstallEventArgs e);

	public class InstallEventArgs : EventArgs
	{
		public InstallEventArgs()
		{
		}
	}

	public class InstallException : SystemException
	{
		public InstallException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// The parameters of one run, read from "/Name=value" (or "/Name", which reads as true)
	/// arguments; names are case-insensitive and the last value given for a name wins.
	/// </summary>
	public class InstallContext
	{
		private string _logFilePath;
		private StringDictionary _parameters = new StringDictionary();

		public InstallContext() : this(null, null)
		{
		}

		public InstallContext(string logFilePath, string[] commandLine)
		{
			_logFilePath = logFilePath;
			if (commandLine == null)
				return;
			foreach (string argument in commandLine)
			{
				if (argument == null || argument.Length < 2 || (argument[0] != '/' && argument[0] != '-'))
					continue;
				int equals = argument.IndexOf('=');
				if (equals < 0)
					_parameters[argument.Substring(1)] = "true";
				else
					_parameters[argument.Substring(1, equals - 1)] = argument.Substring(equals + 1);
			}
		}

		public StringDictionary Parameters
		{
			get { return _parameters; }
		}

		public bool IsParameterTrue(string paramName)
		{
			string value = _parameters[paramName];
			return value != null && (string.Compare(value, "true", true) == 0 || string.Compare(value, "yes", true) == 0);
		}

		/// <summary>Writes the line to the console and appends it to the log file, if one was given.</summary>
		public void LogMessage(string message)
		{
			Console.WriteLine(message);
			if (_logFilePath != null && _logFilePath.Length > 0)
			{
				using (StreamWriter log = File.AppendText(_logFilePath))
				{
					log.WriteLine(message);
				}
			}
		}
	}

	public class InstallerCollection : CollectionBase
	{
		private Installer _owner;

		internal InstallerCollection(Installer owner)
		{
			_owner = owner;
		}

		public Installer this[int index]
		{
			get { return (Installer)List[index]; }
		}

		public int Add(Installer value)
		{
			value.Parent = _owner;
			return List.Add(value);
		}
	}

	/// <summary>
	/// Runs its own Before/After steps around its children, which run in the order added and get
	/// this installer's Context; uninstall and rollback take the children in reverse order.
	/// </summary>
	public class Installer : Component
	{
		private InstallContext _context;
		private InstallerCollection _installers;
		private Installer _parent;

		public event InstallEventHandler AfterInstall;
		public event InstallEventHandler AfterUninstall;
		public event InstallEventHandler AfterRollback;

		public InstallContext Context
		{
			get { return _context; }
			set { _context = value; }
		}

		public InstallerCollection Installers
		{
			get
			{
				if (_installers == null)
					_installers = new InstallerCollection(this);
				return _installers;
			}
		}

		public Installer Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		public virtual void Install(IDictionary stateSaver)
		{
			OnBeforeInstall(stateSaver);
			for (int i = 0; i < Installers.Count; i++)
			{
				Installers[i].Context = Context;
				Installers[i].Install(stateSaver);
			}
			OnAfterInstall(stateSaver);
		}

		public virtual void Uninstall(IDictionary savedState)
		{
			OnBeforeUninstall(savedState);
			for (int i = Installers.Count - 1; i >= 0; i--)
			{
				Installers[i].Context = Context;
				Installers[i].Uninstall(savedState);
			}
			OnAfterUninstall(savedState);
		}

		public virtual void Rollback(IDictionary savedState)
		{
			OnBeforeRollback(savedState);
			for (int i = Installers.Count - 1; i >= 0; i--)
			{
				Installers[i].Context = Context;
				Installers[i].Rollback(savedState);
			}
			OnAfterRollback(savedState);
		}

		protected virtual void OnBeforeInstall(IDictionary savedState)
		{
		}

		protected virtual void OnAfterInstall(IDictionary savedState)
		{
			if (AfterInstall != null)
				AfterInstall(this, new InstallEventArgs());
		}

		protected virtual void OnBeforeUninstall(IDictionary savedState)
		{
		}

		protected virtual void OnAfterUninstall(IDictionary savedState)
		{
			if (AfterUninstall != null)
				AfterUninstall(this, new InstallEventArgs());
		}

		protected virtual void OnBeforeRollback(IDictionary savedState)
		{
		}

		protected virtual void OnAfterRollback(IDictionary savedState)
		{
			if (AfterRollback != null)
				AfterRollback(this, new InstallEventArgs());
		}
	}

	/// <summary>
	/// Installs its children as one: when one of them throws, all are rolled back and the install
	/// fails with the child's error as the inner exception.
	/// </summary>
	public class TransactedInstaller : Installer
	{
		public override void Install(IDictionary savedState)
		{
			try
			{
				base.Install(savedState);
			}
			catch (Exception e)
			{
				Context.LogMessage(e.Message);
				Rollback(savedState);
				throw new InvalidOperationException("The installation failed, and the rollback has been performed.", e);
			}
		}
	}
}
