using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Represents the EventArguments class that would be received in the CreatedEvent.
	/// </summary>
	public class EntityManagerEventArgs : EventArgs
	{
		/// <summary>
		/// Each constructor sets only the fields it takes. The rest keep the values from
		/// Initialization.
		/// </summary>
		private IEntity _objIEntity;
		private ArrayList _objArrayEntityID;		
		private IInfoEntity _objIInfoEntity;
		private int _FilterConstant;
		private FindEntityData _objFindEntityData;	

		/// <summary>
		/// Default constructor for EntityManagerEventArgs.
		/// </summary>
		public EntityManagerEventArgs()
		{
			// Initialization runs first in every constructor, so any field not passed stays null
			// or -1.
			Initialization();
		}

		/// <summary>
		/// constructor for CreateEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(IEntity objInIEntity)
		{
			Initialization();
			_objIEntity = objInIEntity;
		}

		/// <summary>
		/// constructor for ListEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(ArrayList objInArrayEntityID)
		{
			Initialization();
			_objArrayEntityID = objInArrayEntityID;
		}

		/// <summary>
		/// constructor for ListInfoEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(IInfoEntity objInIInfoEntity, ArrayList objInArrayEntityID)
		{
			Initialization();
			_objIInfoEntity = objInIInfoEntity;
			_objArrayEntityID = objInArrayEntityID;
		}

		/// <summary>
		/// constructor for UpdateEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(IEntity objInIEntity, ArrayList objInArrayEntityID)
		{
			Initialization();
			_objIEntity = objInIEntity;
			_objArrayEntityID = objInArrayEntityID;
		}

		/// <summary>
		/// constructor for FindEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(FindEntityData objFindEntityData)
		{
			Initialization();
			_objFindEntityData = objFindEntityData;
		}

		/// <summary>
		/// constructor for FindEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(IEntity objInIEntity, FindEntityData objFindEntityData)
		{
			Initialization();
			_objIEntity = objInIEntity;
			_objFindEntityData = objFindEntityData;
		}

		/// <summary>
		/// constructor for FindEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(IEntity objInIEntity, int InFilterConstant)
		{
			Initialization();
			_objIEntity = objInIEntity;
			_FilterConstant = InFilterConstant;
		}

		/// <summary>
		/// constructor for ListInfoEntityEventArgs.
		/// </summary>		
		public EntityManagerEventArgs(IInfoEntity objInIInfoEntity, int InFilterConstant)
		{
			Initialization();
			_objIInfoEntity = objInIInfoEntity;
			_FilterConstant = InFilterConstant;
		}

		/// <summary>
		/// This method initialize the private variables. 
		/// </summary>
		private void Initialization()
		{
			_objIEntity = null;
			_objArrayEntityID = null;			
			_objIInfoEntity = null;
			// -1 means no filter constant was given, so a caller cannot pass -1 as a real value.
			_FilterConstant = -1;
			_objFindEntityData = null;
		}

		/// <summary>
		/// This method return Entity from the IEntity object
		/// </summary>
		public IEntity Entity
		{			
			get 
			{
				// Reading a property the constructor did not set throws instead of returning null.
				if (_objIEntity == null) {throw new ArgumentNullException();}
				return _objIEntity;
			}
		}

		/// <summary>
		/// This method return ArrayList of the EntityManagerID.
		/// </summary>
		public ArrayList ArrayEntityID
		{			
			get 
			{
				if (_objArrayEntityID == null) {throw new ArgumentNullException();}
				return _objArrayEntityID;
			}
		}	

		/// <summary>
		/// This method return InfoEntity object from the IEntity object
		/// </summary>
		public IInfoEntity InfoEntity
		{			
			get
			{
				if (_objIInfoEntity == null) {throw new ArgumentNullException();}
				return _objIInfoEntity;
			}
		}

		/// <summary>
		/// This method return FilterConstant.
		/// </summary>
		public int FilterConstant
		{
			get 
			{
				// This also throws when -1 was passed to a constructor explicitly.
				if (_FilterConstant == -1) {throw new ArgumentNullException();}
				return _FilterConstant;
			}
		}
	}
}
