using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Takes care of the business unit business entities.
	/// Throws exception if something wrong is found.
	/// </summary>
	public class BusinessUnitEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BusinessUnitEntityManager()
		{
		}

		#region IEntityManager Members

		/// <summary>
		/// Enumerates the corresponding entity manager.
		/// </summary>
		public override EntityManagerEnum EnumEntityManager
		{
			// Creating, updating and deleting go through the rule checks below before the base
			// manager is called.
			get { return EntityManagerEnum.BusinessUnitEntityManager; }
		}

		/// <summary>
		/// Checks the rules associated with a business unit entity
		/// and add it if it is ok.
		/// </summary>
		/// <param name="objEntity">Entity to add.</param>
		/// <returns></returns>
		public override ArrayList CreateEntity( IEntity objEntity )
		{
			// When a rule fails, the reasons are in EntityErrorMessage.Messages and nothing is
			// saved.
			bool bEntityOk = this.CheckBusinessRules( objEntity as BusinessUnitEntity );
			if( bEntityOk )
				// Only add the entity if the rules checked out.
				return base.CreateEntity( objEntity );
			else
				// Otherwise return an empty array.
				return new ArrayList();
		}

		/// <summary>
		/// Overrides delete entity
		/// in order to prohibit deletion of in-system business unit
		/// theoug it is in the database.
		/// </summary>
		/// <param name="objEntityID">List of ID's to delete.</param>
		public override void DeleteEntity( ArrayList objEntityID )
		{
			bool bAddEntities = true;

			// Check that it is not the system id that is being deleted.
			foreach( long lEntityID in objEntityID )
			{
				// 1 is the id of the in-system business unit.
				if( 1 == lEntityID )
				{
					EntityErrorMessage.Messages.Add( LanguageResourceManager.GetStringByID( LanguageLabelEnum.var60024 ) );
					bAddEntities = false;
					break;
				}
			}

			if( bAddEntities )
				// Only let the base class do it's thang is the above check went well.
				base.DeleteEntity( objEntityID );
		}

		/// <summary>
		/// Updates a business unit.
		/// Checks the rules before definately updating it.
		/// </summary>
		/// <param name="objEntity">Entity to update.</param>
		public override void UpdateEntity( IEntity objEntity )
		{
			// When a rule fails, the update is silently skipped; the only sign is the message
			// added to EntityErrorMessage.
			bool bEntityOk = this.CheckBusinessRules( objEntity as BusinessUnitEntity );
			if( bEntityOk )
				// Only update the entity if the rules checked out.
				base.UpdateEntity( objEntity );
		}

		/// <summary>
		/// Checks the following:
		///		Cannot be set as its own parent.
		///		Any available customer SLA's are on unique services.
		///		If there are any child users, they are only ment for this entity.
		/// </summary>
		/// <param name="entity">The entity in question.</param>
		/// <returns>True if ok; false if not.</returns>
		private bool CheckBusinessRules( BusinessUnitEntity entity )
		{
			// The entity cannot be set as its own parent.
			if( 0 != entity.BusinessUnit[ 0 ].ParentBusinessUnitID
				&& entity.BusinessUnit[ 0 ].BusinessUnitID == entity.BusinessUnit[ 0 ].ParentBusinessUnitID )
			{
				EntityErrorMessage.Messages.Add( LanguageResourceManager.GetStringByID( LanguageLabelEnum.var60025 ) );
				return false;
			}

			// The available sla's must be on unique services.
			ArrayList SLAids = entity.GetChildEntity( ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit );
			// For each SLA, the first one seen on a service is kept. Each later SLA on the same
			// service adds a message naming both, and checking goes on so that all clashes are
			// reported.
			if( 0 != SLAids.Count )
			{
				// Booleans used in sla matching.
				bool b_SLAmatch = true;

				// Temporary bucket for service id's.
				// Used to check that the availabilities to not overlape.
				ArrayList a_ServiceIDs = new ArrayList();
				ArrayList a_SLANames = new ArrayList();

				// Loop through all the sla's.
				foreach( long l_ID in SLAids )
				{
					//Find the service id of the service the sla is for.
					IEntityManager itmp_EntityManager = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.SLAEntityManager );
					ArrayList arr_tmp_IDs = new ArrayList();
					arr_tmp_IDs.Add( l_ID );
					// One SLA lookup is made per ID, so the cost grows with the number of linked
					// SLAs.
					SLAEntity twt_tmpSLA = (SLAEntity)itmp_EntityManager.FindEntity( arr_tmp_IDs );

					//Remember the service if it is not in the array yet.
					if( !a_ServiceIDs.Contains( twt_tmpSLA.SLA[ 0 ].ServiceID ) )
					{
						//Add the name and the id to the array,
						//so all te names for this id can be printed out for the coming messages.
						a_ServiceIDs.Add( twt_tmpSLA.SLA[ 0 ].ServiceID );
						a_SLANames.Add( twt_tmpSLA.SLA[ 0 ].SLAName );
					}
					//Otherwise, error.
					else
					{
						// The earlier SLA name is found by the index of the service ID, which
						// works because both lists are filled together.
						EntityErrorMessage.Messages.Add( string.Format( LanguageResourceManager.GetStringByID( LanguageLabelEnum.var60027 ), "\"" + twt_tmpSLA.SLA[ 0 ].ServiceName + "\"", "\"" + twt_tmpSLA.SLA[ 0 ].SLAName + "\"", "\"" + a_SLANames[ a_ServiceIDs.IndexOf( twt_tmpSLA.SLA[ 0 ].ServiceID ) ] + "\"" ) );
						b_SLAmatch = false;
					}
				}

				//Check if the flag is set.
				//If so, the flag has been set false, and the methods should exit;
				if( !b_SLAmatch ) return false;
			}

			// Check that the child users do not belong to another business unit.
			ArrayList childUserIDs = entity.GetChildEntity( ChildEntityEnum.BusinessUnitEntity_UserEntity_Member );
			if( 0 < childUserIDs.Count )
			{
				bool bEntitiesOk = true;
				foreach( long id in childUserIDs )
				{
					IEntityManager entitymanager = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.UserEntityManager );
					ArrayList idlist = new ArrayList();
					idlist.Add( id );
					UserEntity user = (UserEntity)entitymanager.FindEntity( idlist );
					ArrayList arrchildBU = user.GetChildEntity( ChildEntityEnum.UserEntity_BusinessUnitEntity_Member );
					// A user passes if linked only to this unit. A user with no unit link also
					// passes. A user linked anywhere else fails.
					if( 1 != arrchildBU.Count || entity.BusinessUnit[ 0 ].BusinessUnitID != (long)arrchildBU[ 0 ] )
					{
						if( 0 != arrchildBU.Count )
						{
							EntityErrorMessage.Messages.Add( string.Format( LanguageResourceManager.GetStringByID( LanguageLabelEnum.var60026 ), "\"" + user.Users[ 0 ].UserName + "\"" ) );
							bEntitiesOk = false;
						}
					}
				}
				if( !bEntitiesOk ) return false;
			}

			return true;
		}

		/// <summary>
		/// Checks the entity for valid values.
		/// </summary>
		/// <param name="entity">The entity in question.</param>
		/// <returns>Validation info object with error messages.</returns>
		public override ValidationInfo Validate( IEntity entity )
		{
			// Get a language reader with the logged in users dictionary.
			ILanguageManager objLanguageManager = BusinessFactory.CreateService().GetLanguageManager();
			LanguageReader objLanguageReader = objLanguageManager.ReadLanguage( objLanguageManager.GetUserLanguage( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser.Users[ 0 ].LanguageID ) );

			BusinessUnitEntity objEntity = (BusinessUnitEntity)entity;
			ValidationInfo objValidationInfo = entity.Validate();

			// Check that the business unit doesnt already exist.
			if( 0 == objEntity.BusinessUnit[ 0 ].BusinessUnitID )
			{
				// Setup a mask.
				BusinessUnitEntity objMask = new BusinessUnitEntity();
				// The mask marks only the name column as a search criterion; the other values are
				// placeholders.
				objMask.AddBusinessUnitRow(
					0, "true", "", "", "", "", "", "", "", "", "", "", 0, "", 0, "", "", Convert.ToInt64(LanguageEnum.DefaultLanguage), "", DateTime.MinValue, DateTime.MinValue, true );

				// Find all entities.
				BusinessUnitEntity objCheckEntity = (BusinessUnitEntity)FindEntity( new FindEntityData( entity, objMask ) );
				// Any match adds a message to the result instead of throwing, so the caller
				// decides whether to save.
				if( 0 != objCheckEntity.BusinessUnit.Rows.Count )
				{
					// Found one.
					// Add an error message about it.
					string sErrorMessage = objLanguageReader.Get( LanguageLabelEnum.var732 );
					sErrorMessage = string.Format( sErrorMessage, objEntity.BusinessUnit[ 0 ].BusinessUnitName );
					objValidationInfo.ErrorMessages.Add( sErrorMessage );
				}
			}
			return objValidationInfo;
		}

		#endregion
	}
}
