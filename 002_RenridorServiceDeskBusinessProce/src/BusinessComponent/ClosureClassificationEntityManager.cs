using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for ClosureClassificationEntityManager.
	/// </summary>
	public class ClosureClassificationEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ClosureClassificationEntityManager()
		{
		}

		#region IEntityManager Members

		/// <summary>
		/// Enumerates the corresponding entity manager.
		/// </summary>
		public override EntityManagerEnum EnumEntityManager
		{
			// Deleting is always refused for this type; see DeleteEntity.
			get { return EntityManagerEnum.ClosureClassificationEntityManager; }
		}

		/// <summary>
		/// Cannot delete the closure classification.
		/// That would give problems with other functions.
		/// </summary>
		/// <param name="objEntityID">Entities that will not be deleted.</param>
		public override void DeleteEntity( ArrayList objEntityID )
		{
			// No delete is ever done; the base delete is never called. The request only adds an
			// error message.
			ILanguageManager objLanguageManager = BusinessFactory.CreateService().GetLanguageManager();
			LanguageReader objLanguageReader = objLanguageManager.ReadLanguage( objLanguageManager.GetUserLanguage( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser.Users[ 0 ].LanguageID ) );
			string sErrorMessage = objLanguageReader.Get( LanguageLabelEnum.var761 );
			EntityErrorMessage.Messages.Add( sErrorMessage );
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

			ValidationInfo objValidationInfo = new JaltaZo.ValidationInfo();
			ClosureClassificationEntity objEntity = (ClosureClassificationEntity)entity;

			// Basic validation.
			objValidationInfo = objEntity.Validate();

			// Check that the closure classification doesnt already exist.
			ClosureClassificationEntity objEntityMask = new ClosureClassificationEntity();
			// The mask marks only the name column as a search criterion, so the search finds
			// classifications with the same name.
			objEntityMask.AddClosureClassificationRow( 0, "true", false );

			// Find all entities.
			ClosureClassificationEntity objCheckEntity = (ClosureClassificationEntity)FindEntity( new FindEntityData( entity, objEntityMask ) );

			// ID 0 means a new classification; any match by name is a duplicate.
			if( 0 == objEntity.ClosureClassification[ 0 ].ClosureClassificationID )
			{
				// This is a new entity.

				// Existing entities?
				if( 0 < objCheckEntity.ClosureClassification.Rows.Count )
				{
					// Would be duplication.
					string sErrorMessage = objLanguageReader.Get( LanguageLabelEnum.var732 );
					sErrorMessage = string.Format( sErrorMessage, objEntity.ClosureClassification[ 0 ].ClosureClassificationName );
					objValidationInfo.ErrorMessages.Add( sErrorMessage );
				}
			}
			else
			{
				// This is an already existing one.
				// Currently being altered.

				// Another entity with the same name is already in the system.
				if( 0 < objCheckEntity.ClosureClassification.Rows.Count 
					&& objEntity.ClosureClassification[ 0 ].ClosureClassificationID != objCheckEntity.ClosureClassification[ 0 ].ClosureClassificationID )
				{
					string sErrorMessage = objLanguageReader.Get( LanguageLabelEnum.var732 );
					sErrorMessage = string.Format( sErrorMessage, objEntity.ClosureClassification[ 0 ].ClosureClassificationName );
					objValidationInfo.ErrorMessages.Add( sErrorMessage );
				}
			}
			return objValidationInfo;
		}
		#endregion
	}
}
