using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Text of one label in one language.
	/// </summary>
	public class LanguageLabelEntity : LanguageLabelDataSet, IEntity
	{
		public LanguageLabelDataSet.LanguageLabelRow AddLanguageLabelRow(long LanguageLabelID, long LabelKey, long LanguageID, string LanguageName, string LabelValue, string Description)
		{
			// The two trailing date columns always get DateTime.MinValue. Callers cannot set them
			// through this method.
			return this.LanguageLabel.AddLanguageLabelRow(LanguageLabelID, LabelKey, LanguageID, LanguageName, LabelValue, Description, DateTime.MinValue, DateTime.MinValue);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(LanguageLabelDataSet.LanguageLabelRow row in this.LanguageLabel.Rows)
			{
				IDs.Add(row.LanguageLabelID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.LanguageLabelEntity;
		}
		public DataTable GetTable()
		{
			return this.LanguageLabel;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		/// <summary>
		/// Labels have no child lists, so every kind yields null.
		/// </summary>
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
