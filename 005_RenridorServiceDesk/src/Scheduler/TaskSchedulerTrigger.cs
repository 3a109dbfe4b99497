/*
 * Runs one scheduler entry each time Fire is called, typically on a fresh thread per run, with the
 * same trigger object reused by TaskScheduler. Entries with a URL are fired by an HTTP request
 * that sends the process's default credentials and keeps cookies across runs. Other entries are
 * run through a ServiceDeskProxy in a separate application domain, which is created once and then
 * kept. Every failure is written to the event log and nothing is rethrown, so one bad task does
 * not stop the scheduler loop.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Reflection;

namespace Renridor.ServiceDesk.Scheduler
{
	internal class TaskSchedulerTrigger
	{
		private TaskSchedulerEntry _schedulerEntry;
		private EventLog _errorLog;
		private ServiceDeskProxy _createdServiceDeskProxy;
		private CookieContainer _objCookieContainer = new CookieContainer();

		public TaskSchedulerTrigger(EventLog errorLog, TaskSchedulerEntry schedulerEntry)
		{
			_errorLog = errorLog;
			_schedulerEntry = schedulerEntry;
		}

		public void Fire()
		{
			// An empty URL, which is the default left by the assembly constructor of the entry,
			// selects the assembly path.
			if (_schedulerEntry.TriggerUrl != null && _schedulerEntry.TriggerUrl != "" )
			{
				FireThroughWeb();
			}
			else
			{
				FireThroughAssembly();
			}
		}

		public void FireThroughAssembly()
		{
			try
			{
				// The domain and proxy are created lazily on the first run and reused afterwards,
				// so assemblies loaded into that domain stay loaded between runs.
				if ( _createdServiceDeskProxy == null )
				{
					AppDomain appDomain = AppDomain.CreateDomain("PSD Scheduler Domain");
					// ServiceDeskProxy derives from MarshalByRefObject, so the object lives in the
					// new domain and calls on it cross the domain boundary.
					_createdServiceDeskProxy = 
						(ServiceDeskProxy)appDomain.CreateInstanceAndUnwrap(
							Assembly.GetExecutingAssembly().GetName().Name, 
							"Renridor.ServiceDesk.Scheduler.ServiceDeskProxy");
					_createdServiceDeskProxy.InitializeLifetimeService();
					_createdServiceDeskProxy.ApplicationDomain = appDomain;
				}
				string result = _createdServiceDeskProxy.FireScheduler(_schedulerEntry.AssemblyPath, _schedulerEntry.ClassName);
				// FireScheduler reports success as null and failure as the exception message.
				if (result != null) //error has occured
				{
					_errorLog.WriteEntry( "Scheduler failed to execute class: '" + _schedulerEntry.ClassName + "' in assembly: (" + _schedulerEntry.AssemblyPath + "). Error description: " + result, EventLogEntryType.Error);
				}
			}
			catch(Exception ex)
			{
				_errorLog.WriteEntry( "Scheduler failed to execute class: '" + _schedulerEntry.ClassName + "' in assembly: (" + _schedulerEntry.AssemblyPath + "). Error description: " + ex.Message, EventLogEntryType.Error);
			}
		}

		public void FireThroughWeb()
		{
			WebResponse objResponse		= null;
			try
			{
				HttpWebRequest	objRequest	= (HttpWebRequest)WebRequest.Create(_schedulerEntry.TriggerUrl);
				objRequest.Credentials		= CredentialCache.DefaultCredentials;
				objRequest.UserAgent		= "Renridor Help Desk Scheduler Service";
				objRequest.KeepAlive		= true;
				// Sharing one container means cookies set by a response are sent with this
				// trigger's next request.
				objRequest.CookieContainer	= _objCookieContainer;

				// The response body is never read; the request alone triggers the task, and the
				// response is closed in finally.
				objResponse				= objRequest.GetResponse();
			}
			catch (WebException exWeb)
			{
				HttpWebResponse objHttpWebResponse	= exWeb.Response as HttpWebResponse;
				// For an HTTP 500 the server's response body becomes the log message, falling back
				// to the exception text when the body is empty.
				if (objHttpWebResponse != null && objHttpWebResponse.StatusCode == HttpStatusCode.InternalServerError)
				{
					StreamReader oStreamReader = new StreamReader(exWeb.Response.GetResponseStream());
					string sMessage		= oStreamReader.ReadToEnd();
					oStreamReader.Close();
					if (sMessage != "")
					{
						_errorLog.WriteEntry(sMessage, EventLogEntryType.Error);
					}
					else
					{
						_errorLog.WriteEntry("Scheduler failed to execute trigger: '" + _schedulerEntry.TriggerUrl + "'. Error description: " + exWeb.Message, EventLogEntryType.Error);
					}
				}
				else
				{
					_errorLog.WriteEntry("Scheduler failed to execute trigger: '" + _schedulerEntry.TriggerUrl + "'. Error description: " + exWeb.Message, EventLogEntryType.Error);
				}
				// The error response is closed here because objResponse stays null when
				// GetResponse throws.
				if (exWeb.Response != null)
					exWeb.Response.Close();
			}
			catch (Exception exception)
			{
				_errorLog.WriteEntry("Scheduler failed to execute trigger: '" + _schedulerEntry.TriggerUrl + "'. Error description: " + exception.Message, EventLogEntryType.Error);
			}
			finally
			{
				if( objResponse != null )
					objResponse.Close();
			}
		}
	}
}
