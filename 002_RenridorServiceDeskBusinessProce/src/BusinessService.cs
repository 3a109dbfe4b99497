using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses
{
	/// <summary>
	/// The concrete implementation of a business service.
	/// </summary>
	internal class BusinessService:IBusinessService
	{
		//
		// Class Members
		//

		//
		// Persistence key.
		//
		private	const string								_BusinessServicePersistenceKey = "PSD_BE_Persistence_Key";

		/// <summary>
		/// Statics are shared by all threads with no locking, so first-use creation can race.
		/// </summary>
		private static IPersistenceProvider					_objPersistenceProvider = null;
		private static BusinessService						_objBusinessService = null;

		private	BusinessWorkFlowManager						_objBusinessWorkFlowManager = null;

		private IdentificationManager						_objIdentificationManager = null;
		private Scheduler									_objScheduler = null;
		private EmailNotifier								_objEmailNotifier = null;
		private	EmailManager								_emailManager = null;
		private LicenceManager								_objLicenceManager = null;
		private LanguageManager								_languageManager = null;


		private CachingConfigData							_cachingConfigData = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public BusinessService()
		{
			//
			// Setup default objects
			//
			_emailManager = null;
			_languageManager = null;

			//
			// Create business processes.
			//
			IncidentLogicManager	incidentLogicManager = new IncidentLogicManager();
			// Each logic manager is subscribed once per service instance; a second instance would
			// add its own handlers to its own workflow manager.
			GetBusinessWorkFlowManager().OnBusinessEvent +=	new BusinessEventHandler(incidentLogicManager.OnBusinessEvent);

			AutomationLogicManager	automationLogicManager = new AutomationLogicManager();
			GetBusinessWorkFlowManager().OnBusinessEvent +=	new BusinessEventHandler(automationLogicManager.OnBusinessEvent);

			UserLogicManager		userLogicManager = new UserLogicManager();
			GetBusinessWorkFlowManager().OnBusinessEvent +=	new BusinessEventHandler(userLogicManager.OnBusinessEvent);
		}

		public CachingConfigData GetCachingConfigData()
		{
			if (_cachingConfigData == null)
			{
				_cachingConfigData = new CachingConfigData();
			}

			return _cachingConfigData;
		}

		/// <summary>
		/// Returns an instance of a <see cref="ILanguageManager"/>.
		/// </summary>
		public ILanguageManager GetLanguageManager()
		{
			if (_languageManager == null)
			{
				_languageManager = new LanguageManager();
			}

			return _languageManager;
		}
		
		/// <summary>
		/// Gets the business service object instance using the current persistence provider.
		/// </summary>
		public static BusinessService Get()
		{
			return Get(PersistenceProvider);
		}

		/// <summary>
		/// Gets a persisted version of the business service.
		/// </summary>
		/// <remarks>
		/// This use of this method is for properly managing the single shared instance of a BusinessService.  Once
		/// this kind of service is "Gotten" once, it is the same instance every other time with the same provider.
		/// Without a provider the service is a shared global between everyone who asks for it, so you need to be
		/// careful with use of global state.
		/// </remarks>
		/// <param name="objPersistenceProvider">The persistence provider to use</param>
		/// <returns>A semi-singleton BusinessService</returns>
		public static BusinessService Get(IPersistenceProvider objPersistenceProvider)
		{
			//
			// If there is no persistence provider, simulate a singleton by
			// using a null context.
			//
			if (objPersistenceProvider == null)
			{
				if (_objBusinessService == null)
				{
					//
					// Return a shared instance.
					//
					_objBusinessService = new BusinessService();
				}

				return _objBusinessService;
			}
				//
				// Otherwise, use the proper persistence provider to ensure that
				// we return a "singleton" object instance.
				//
			else
			{
				// The provider keeps one service per key, so each persistence scope gets its own
				// instance with its own managers and handlers.
				if (objPersistenceProvider.Exists(_BusinessServicePersistenceKey))
				{
					return (BusinessService)objPersistenceProvider.LoadObject(_BusinessServicePersistenceKey);
				}
				else
				{
					//
					// Create the service into persistence.
					//
					BusinessService objBusinessService = new BusinessService();

					// Saved before returning so the next Get with this provider finds the same
					// instance.
					objPersistenceProvider.SaveObject(_BusinessServicePersistenceKey, objBusinessService);

					return objBusinessService;
				}
			}
		}

		/// <summary>
		/// When instance is requested via CreateService, this persistence provider will be used to
		/// persist the instance created.
		/// 
		/// If null, the service instance will never be persisted.
		/// </summary>
		public static IPersistenceProvider PersistenceProvider 
		{
			get
			{
				return _objPersistenceProvider;
			}
			set 
			{
				_objPersistenceProvider = value;
			}
		}

		/// <summary>
		/// Returns an <see cref="IIdentificationManager"/> instance that has methods that allow the identification of users.
		/// </summary>
		/// <returns>An object instance that implements <see cref="IIdentificationManager"/>. The interface is located in the <see cref="Renridor.ServiceDesk.BusinessProcesses.BusinessComponent"/> namespace.</returns>
		public IIdentificationManager GetIdentificationManager()
		{
			if (_objIdentificationManager == null)
			{
				_objIdentificationManager = InternalFactory.CreateIdentificationManager();
			}

			return _objIdentificationManager;
		}

		/// <summary>
		/// Creates an object that implements an entity manager.
		/// </summary>
		/// <param name="objenumEntityManager">An enumeration that specifies the entity manager to create. <b>BusinessEntities.EntityManagerEnum</b></param>
		/// <returns>An instance of an entity manager that derives from <b>BusinessEntities.IEntityManager</b>.</returns>
		public IEntityManager CreateEntityManager(EntityManagerEnum objenumEntityManager)
		{
			// A new entity manager is created on every call; callers must not expect a shared one.
			IEntityManager	objEntityManager = InternalFactory.CreateEntityManager(objenumEntityManager);
			return objEntityManager;

			// InternalFactory is a class that is internal to BusinessProcesses
		}

		/// <summary>
		/// Returns an instance of an object that allows manipulation of scheduled jobs.
		/// </summary>
		public IScheduler GetScheduler()
		{
			return GetInternalScheduler();
		}

		/// <summary>
		/// Returns an instance of an object that allows the management of licences.
		/// </summary>
		public ILicenceManager GetLicenceManager()
		{
			return GetInternalLicenceManager();
		}

		/// <summary>
		/// Returns an instance of an object that allows notification of certain events.
		/// </summary>
		public IEmailNotifier GetEmailNotifier()
		{
			return GetInternalEmailNotifier();
		}

		/// <summary>
		/// Returns an instance of an object that allows the managment of sending emails.
		/// </summary>
		public IEmailManager GetEmailManager()
		{
			if (_emailManager == null)
			{
				_emailManager = InternalFactory.CreateEmailManager();
			}

			return _emailManager;
		}

		/// <summary>
		/// Returns the business process object.
		/// </summary>
		public BusinessWorkFlowManager GetBusinessWorkFlowManager()
		{
			if (_objBusinessWorkFlowManager == null)
			{
				// Created lazily; the constructor calls this first, so all logic managers
				// subscribe to the same manager.
				_objBusinessWorkFlowManager = InternalFactory.CreateBusinesWorkFlowManager();
			}

			return _objBusinessWorkFlowManager;
		}

		/// <summary>
		/// Returns the shared email notifier, creating it on first use.
		/// </summary>
		/// <returns>An object instance that implements <see cref="IEmailNotifier"/>.</returns>
		public EmailNotifier GetInternalEmailNotifier()
		{
			if (_objEmailNotifier == null)
			{
				_objEmailNotifier = InternalFactory.CreateEmailNotifier();
			}

			return _objEmailNotifier;
		}
		
		/// <summary>
		/// Returns the shared licence manager, creating it on first use.
		/// </summary>
		/// <returns>An object instance that implements <see cref="ILicenceManager"/>.</returns>
		public LicenceManager GetInternalLicenceManager()
		{
			if (_objLicenceManager == null)
			{
				_objLicenceManager = InternalFactory.CreateLicenceManager();
			}

			return _objLicenceManager;
		}
		
		/// <summary>
		/// Returns the shared scheduler, creating it on first use.
		/// </summary>
		/// <returns>An object instance that implements <see cref="IScheduler"/>.</returns>
		public Scheduler GetInternalScheduler()
		{
			if (_objScheduler == null)
			{
				_objScheduler = new Scheduler();
			}

			return _objScheduler;
		}
	}
}
