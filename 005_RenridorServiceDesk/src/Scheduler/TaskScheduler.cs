using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Threading;

namespace Renridor.ServiceDesk.Scheduler
{
	/// <summary>
	/// Runs the configured jobs in turn, each on its own thread, with their start times spread
	/// evenly over the interval.
	/// </summary>
	internal class TaskScheduler : IDisposable
	{
		private bool _bShutdown = false;
		private EventLog _eventLog = null;
		private ArrayList _entriesArrayList = new ArrayList(); //holds objects of type TaskSchedulerEntry
		private Hashtable _threadsHashTable = new Hashtable(); //holds objects of type threads
		private Hashtable _triggerObjectsHashTable = new Hashtable(); //holds objects of trigger objects
		private int _iSleepInterval = 0;
		private float _fStorageFileVersion = 0;
		private DateTime _lastModifiedDateTime = DateTime.MinValue;

		public TaskScheduler(EventLog eventLog)
		{ 
			_eventLog = eventLog;
		}
		
		private void LoadData()
		{
			// The path is built from the service assembly's folder, because a service's working
			// directory is not its install folder (and under mono-service the process is the host's).
			string strFile = Path.GetDirectoryName(typeof(TaskScheduler).Assembly.Location) + @"\" + Constants.SchedulerServiceConfigurationFile;
			
			if ( !File.Exists(strFile) )
			{
				_eventLog.WriteEntry("Scheduler service failed to load configuration data from the path: " + strFile, EventLogEntryType.Error);
				return;
			}

			DateTime currentLastModifiedDateTime = File.GetLastWriteTime(strFile);
			// The file is parsed again only when its write time changes. If the file is missing,
			// the last loaded list stays in use.
			if( currentLastModifiedDateTime != _lastModifiedDateTime )
			{
				ArrayList tempArray = new ArrayList();
				// The time is recorded before parsing. If parsing throws, the old list stays and
				// the file is not retried until it changes again.
				_lastModifiedDateTime = currentLastModifiedDateTime;

				try 
				{
					using (FileStream fileStream = new FileStream(strFile, FileMode.Open, FileAccess.Read))
					{
						XmlTextReader textReader = new XmlTextReader(fileStream);
						textReader.XmlResolver = null;
						while( textReader.Read() )
						{
							if( textReader.Name == "schedulerData")
							{
								if( textReader.HasAttributes )
								{
									_fStorageFileVersion = Single.Parse(textReader.GetAttribute("version"));
									// The interval is in minutes. Missing or malformed version or
									// interval attributes make Parse throw, and the Execute loop
									// logs the error.
									_iSleepInterval = Int32.Parse(textReader.GetAttribute("interval"));
								}
								// Stops at the closing schedulerData tag.
								while( textReader.Read() && textReader.Name != "schedulerData" )
								{
									if( textReader.Name == "trigger" )
									{
										string triggerUrl = textReader.GetAttribute("url");
										TaskSchedulerEntry taskSchedulerEntry;
										// A url attribute takes precedence. If it is absent and
										// assemblyPath or className is missing, the entry
										// constructor throws.
										if( triggerUrl != null )
										{
											taskSchedulerEntry = new TaskSchedulerEntry(triggerUrl);
										}
										else
										{
											string assemblyPath = textReader.GetAttribute("assemblyPath");

											string className = textReader.GetAttribute("className");
											taskSchedulerEntry = new TaskSchedulerEntry(assemblyPath, className);
										}

										bool found = false;
										//here we need to detect if there is any task sceduler entry that was loaded before
										//if there is an object like this, we have to preserve the current object because
										//it is the key of its trigger and its running thread.
										foreach(TaskSchedulerEntry tse in _entriesArrayList)
										{
											if( taskSchedulerEntry.Compare(tse) )
											{
												tempArray.Add(tse);
												found = true;
												break;
											}
										}
										if( !found )
											tempArray.Add(taskSchedulerEntry);
									}
								}
							}
						}
						// The list is swapped in only after the whole file has been read.
						_entriesArrayList = tempArray;
						textReader.Close();
					}
				}
				catch(UnauthorizedAccessException) {}
			}
		}

		public void Execute()
		{
			_bShutdown = false;

			while ( !_bShutdown ) 
			{
				try
				{
					LoadData();
					// With no jobs, the loop sleeps a second so it does not spin re-checking the
					// file.
					if( _entriesArrayList.Count == 0 )
						Thread.Sleep(TimeSpan.FromSeconds(1));
					foreach(TaskSchedulerEntry schedulerEntry in _entriesArrayList)
					{
						// A job whose last run is still going is skipped, and its wait is skipped
						// too. So one entry never runs twice at once.
						if( _threadsHashTable[schedulerEntry] != null )
						{
							Thread currentSchedulerThread = (Thread)_threadsHashTable[schedulerEntry];
							if( currentSchedulerThread.ThreadState != System.Threading.ThreadState.Stopped  )
								continue;
						}
						
						TaskSchedulerTrigger trigger;
						if( _triggerObjectsHashTable[schedulerEntry] == null)
						{
							trigger = new TaskSchedulerTrigger(_eventLog, schedulerEntry);
							_triggerObjectsHashTable[schedulerEntry] = trigger;
		
						}
						else
							trigger = (TaskSchedulerTrigger)_triggerObjectsHashTable[schedulerEntry];

						Thread schedulerThread = new Thread(new ThreadStart(trigger.Fire));
						_threadsHashTable[schedulerEntry] = schedulerThread;
						schedulerThread.Start();
						{
							//sleep in steps of one second so that a shutdown request is noticed in time.
							TimeSpan tSpan = TimeSpan.FromMilliseconds(_iSleepInterval * 60d * 1000d / _entriesArrayList.Count);
							bool cond= true;
							while(cond)
							{
								if( tSpan <= TimeSpan.FromSeconds(1) )
								{
									Thread.Sleep(tSpan);
									cond = false;
								}
								else
								{
									Thread.Sleep(TimeSpan.FromSeconds(1));
									tSpan -= TimeSpan.FromSeconds(1);
								}

								// This is checked after every step of at most a second, so Stop is
								// seen within about a second.
								if(_bShutdown)
									return;
							}
						}
					}
				}
				catch( Exception ex )
				{
					_eventLog.WriteEntry("Unknown exception occured while executing scheduler. Error description: '" + ex.Message + "'.", EventLogEntryType.Error );
				}
			}
		}

		/// <summary>
		/// Use this to exit the task scheduler.
		/// </summary>
		public void Stop()
		{
			_bShutdown = true;
		}

		public void Dispose()
		{
			_entriesArrayList.Clear();
		}
	}

}
