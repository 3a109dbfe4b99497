using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for EmailEntityManager.
	/// </summary>
	public class EmailEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public EmailEntityManager()
		{
		}

		#region IEntityManager Members

		/// <summary>
		/// Enumerates the corresponding entity manager.
		/// </summary>
		public override EntityManagerEnum EnumEntityManager
		{
			// Titles are turned into plain text on every create, update and find. Only the title
			// is changed; other fields are left as they are.
			get { return EntityManagerEnum.EmailEntityManager; }
		}

		/// <summary>
		/// Makes sure that there are no special HTML characters
		/// in the email before it is inserted into the database.
		/// </summary>
		/// <param name="entity">Entity in question.</param>
		private void FixSpecialHTMLCharacters( IEntity entity )
		{
			EmailEntity objEmail = entity as EmailEntity;

			foreach( EmailDataSet.EmailRow objRow in objEmail.Email.Rows )
			{
				// The title is replaced in place on the row, so the caller's entity is changed
				// too.
				objRow.Title = HtmlTagConverter.ConvertSpecialCharacterCodesToPlainText( objRow.Title );
			}
		}

		/// <summary>
		/// Does any special conversions on the text before adding it to the database.
		/// </summary>
		/// <param name="objEntity"></param>
		/// <returns></returns>
		public override System.Collections.ArrayList CreateEntity(Renridor.ServiceDesk.BusinessEntities.IEntity objEntity)
		{
			// The conversion runs before saving, so the title is stored as plain text.
			FixSpecialHTMLCharacters( objEntity );
			return base.CreateEntity(objEntity);
		}

		/// <summary>
		/// Does any special conversions on the text before adding changes to the database.
		/// </summary>
		/// <param name="objEntity"></param>
		public override void UpdateEntity(Renridor.ServiceDesk.BusinessEntities.IEntity objEntity)
		{
			FixSpecialHTMLCharacters( objEntity );
			base.UpdateEntity(objEntity);
		}

		/// <summary>
		/// Does any special conversions on the text on the entity that was found.
		/// </summary>
		/// <param name="objFindEntityData"></param>
		/// <returns></returns>
		public override Renridor.ServiceDesk.BusinessEntities.IEntity FindEntity(Renridor.ServiceDesk.BusinessEntities.FindEntityData objFindEntityData)
		{
			IEntity objEntity = base.FindEntity (objFindEntityData);
			// Results are also converted, so rows stored before this conversion still come back as
			// plain text.
			FixSpecialHTMLCharacters( objEntity );
			return objEntity;
		}

		/// <summary>
		/// Does any special conversions on the text on the entity that was found.
		/// </summary>
		/// <param name="objArrayEntityID"></param>
		/// <returns></returns>
		public override Renridor.ServiceDesk.BusinessEntities.IEntity FindEntity(System.Collections.ArrayList objArrayEntityID)
		{
			IEntity objEntity = base.FindEntity (objArrayEntityID);
			FixSpecialHTMLCharacters( objEntity );
			return objEntity;
		}

		#endregion
	}
}
