using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses
{
	/// <summary>
	///	The factory object for creating a business service.  A business service is a facade for the business layer, but 
	///	maintains state in a persistence provider.
	///	<p>
	///	Creating a persisted service ensures business state is remembered across HTTP requests.
	///	<p>
	///	The factory contains a persistence provider property that will be used to persist state.  All developers need to do
	///	is provide such a persistence provider or use an existing one.
	///	<p>
	///	If a persistence provider property is not set, no persistence occurs.
	///	<p>
	///	Use CreateService() to create a simple, non contract-first based service.
	///	Use CreateService(objPersistenceProvider) to create a persisted service instance.
	/// </summary>
	public class BusinessFactory
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BusinessFactory()
		{
				
		}

		/// <summary>
		/// Creates a business service using the factory's persistence provider.
		/// </summary>
		/// <returns>An instance of a business service</returns>
		public static IBusinessService CreateService() 
		{
			// Uses BusinessService.PersistenceProvider, so this returns the persisted instance
			// when a provider has been set.
			return BusinessService.Get();
		}

		/// <summary>
		/// Creates a persisted business service instance if objPersistenceProvider is non-null, otherwise,
		/// returns the shared instance.  Repeated calls to CreateService(..) will return the same instance as the first call.  
		/// The factory back the instance using the persistence object the instance was created with.
		/// </summary>
		/// <param name="objPersistenceProvider">The persistence provider to use to persist the business service instance.</param>
		/// <returns>A business service instance, persisted if objPersistenceProvider is given.</returns>
		public static IBusinessService CreateService(IPersistenceProvider objPersistenceProvider)
		{
			// Once a shared instance exists it is returned whatever provider is passed.
			return BusinessService.Get(objPersistenceProvider);
		}

		/// <summary>
		/// Gets or sets the persistence provider used to persist service state.
		/// </summary>
		public static IPersistenceProvider PersistenceProvider 
		{
			get { 
				return BusinessService.PersistenceProvider; 
			}
			set {
				BusinessService.PersistenceProvider	= value;
			}
		}
	}
}
