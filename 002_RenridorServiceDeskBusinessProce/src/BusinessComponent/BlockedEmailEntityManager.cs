using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for BlockedEmailEntityManager.
	/// </summary>
	public class BlockedEmailEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BlockedEmailEntityManager()
		{
		}

		#region IEntityManager Members

		/// <summary>
		/// Enumerates the corresponding entity manager.
		/// </summary>
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.BlockedEmailEntityManager; }
		}

		/// <summary>
		/// Creates one or more entities in the database from an internal entity.
		/// Overrides the default implementation in order to check
		/// If there are any duplicate entities. If so, they are removed from the local data set
		/// and not added twice to the database.
		/// </summary>
		/// <param name="objEntity">The entity to insert.</param>
		public override ArrayList CreateEntity( IEntity objEntity )
		{
			BlockedEmailEntity objExistingEntity = objEntity as BlockedEmailEntity;
			IEntityManager objEntityManager = BusinessFactory.CreateService().CreateEntityManager( EnumEntityManager );
			BlockedEmailEntity objMask = objEntityManager.CreateEmptyEntity() as BlockedEmailEntity;
			BlockedEmailEntity objFindEntity = objEntityManager.CreateEmptyEntity() as BlockedEmailEntity;
			ArrayList objAlreadyEntered = new ArrayList();
			ArrayList objUnaddedEntities = new ArrayList();

			foreach( BlockedEmailDataSet.BlockedEmailRow objRow in objExistingEntity.BlockedEmail.Rows )
			{
				// Duplicates inside the batch are found with a case-sensitive match, so "A@x" and
				// "a@x" both stay in the batch.
				if( objAlreadyEntered.Contains( objRow.BlockedEmail ) ) 
					objUnaddedEntities.Add( objRow );
				else
				{
					objFindEntity.AddBlockedEmailRow( objRow.BlockedEmail );
					// Each search row gets a mask row marking its address column as a search
					// criterion.
					objMask.AddBlockedEmailRow( "true" );
					objAlreadyEntered.Add( objRow.BlockedEmail );
				}
			}

			// Rows are removed after the loop, because removing them while enumerating the rows
			// would break the enumeration.
			foreach( BlockedEmailDataSet.BlockedEmailRow objRow in objUnaddedEntities )
			{
				objExistingEntity.BlockedEmail.RemoveBlockedEmailRow( objRow );
			}

			FindEntityData objData = new FindEntityData( objFindEntity, objMask );
			objData.FindFilter.Add( enumFindEntity.InnerEntityOperator, enumLogicalOperator.And );
			// This finds stored addresses that match any one of the batch addresses.
			BlockedEmailEntity objExisting = objEntityManager.FindEntity( objData ) as BlockedEmailEntity;

			foreach( BlockedEmailDataSet.BlockedEmailRow objRow in objExisting.BlockedEmail.Rows )
			{
				BlockedEmailDataSet.BlockedEmailRow objCheckRow = null;

				foreach( BlockedEmailDataSet.BlockedEmailRow objInternalRow in objExistingEntity.BlockedEmail.Rows )
				{
					// Stored addresses are matched without regard to case. When several batch rows
					// match, only the last one is removed.
					if( 0 == string.Compare( objRow.BlockedEmail, objInternalRow.BlockedEmail, true ) )
						objCheckRow = objInternalRow;
				}

				if( null != objCheckRow )
					objExistingEntity.BlockedEmail.RemoveBlockedEmailRow( objCheckRow );
			}

			// Only the rows that are left are inserted. The passed entity is changed in place.
			return base.CreateEntity( objEntity );
		}

		#endregion
	}
}
