/*
 * Runs one scheduled task in whatever application domain it is created in. FireScheduler loads an
 * assembly by path, creates the named class with its parameterless constructor, and calls its
 * public ExecuteSchedulerTask. It returns null on success, or an error message string instead of
 * throwing.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using System.ServiceProcess;
using System.Reflection;

namespace Renridor.ServiceDesk.Scheduler
{
	public interface IExposeToScheduler
	{
		void ExecuteSchedulerTask();
	}

	internal class ServiceDeskProxy : MarshalByRefObject
	{
		public string FireScheduler(string assemblyPath, string className)
		{
			try
			{
				Assembly InlineAssembly= Assembly.LoadFrom( assemblyPath );
				Type classType = InlineAssembly.GetType( className );
				object classInstance = Activator.CreateInstance( classType );
				MethodInfo methodInfo = classType.GetMethod( "ExecuteSchedulerTask" );
				methodInfo.Invoke( classInstance, null );
				return null;
			}
			catch(Exception ex)
			{
				if (ex.Message == null)
					return "Unknown error";
				return ex.Message;
			}
		}

		/// <summary>
		/// A zero initial lease time makes the remoting lease never expire, so the cross-domain
		/// proxy is not collected between runs.
		/// </summary>
		public override object InitializeLifetimeService() 
		{
			ILease l = (ILease) base.InitializeLifetimeService();
			if(l.CurrentState == LeaseState.Initial ) {
				l.InitialLeaseTime = TimeSpan.Zero;
			}
			return l;
		}

		private AppDomain _appDomain;

		public AppDomain ApplicationDomain
		{
			get
			{
				return _appDomain;
			}
			set
			{
				_appDomain = value;
			}
		}
	}
}
