using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Language of the user interface.
	/// </summary>
	public class LanguageEntity : LanguageDataSet, IEntity
	{
		public LanguageDataSet.LanguageRow AddLanguageRow(long LanguageID, string LanguageName, long LanguageTypeID, string LanguageDescription, string LanguageCode, bool Active)
		{
			// The column after LanguageTypeID always gets empty text, because this overload has no
			// parameter for it.
			return this.Language.AddLanguageRow(LanguageID, LanguageName, LanguageTypeID, "", LanguageDescription, LanguageCode, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(LanguageDataSet.LanguageRow row in this.Language.Rows)
			{
				IDs.Add(row.LanguageID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.LanguageEntity;
		}
		public DataTable GetTable()
		{
			return this.Language;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		/// <summary>
		/// Always returns a ValidationInfo with no messages, whatever the rows hold.
		/// </summary>
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
