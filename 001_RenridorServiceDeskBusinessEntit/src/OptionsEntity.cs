/*
 * Wraps the typed Options table of OptionDataSet as an IEntity, so option rows can be added,
 * listed by ID and passed to code that works on entities. The entity has no children and no
 * checks: both child lookups return null, and Validate returns a new ValidationInfo.
 */
using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Application options, one row per option id.
	/// </summary>
	public class OptionsEntity : OptionDataSet, IEntity
	{
		/// <summary>
		/// Option ids under the names the scheduler uses; SchedulerHandled is the option
		/// OptionsEntityEnum.SchedulerEnabled.
		/// </summary>
		public enum OptionsEnum
		{
			SchedulerHandled = OptionsEntityEnum.SchedulerEnabled
		}

		public OptionDataSet.OptionsRow AddOptionsRow(long OptionID, string OptionName, string OptionValue)
		{
			return this.Options.AddOptionsRow(OptionID, OptionName, OptionValue);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// Collects the OptionID of each row in table order; an empty table gives an empty
			// list.
			foreach(OptionDataSet.OptionsRow row in this.Options.Rows)
			{
				IDs.Add(row.OptionID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.OptionsEntity;
		}
		public DataTable GetTable()
		{
			return this.Options;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			// There are no child entities, so callers get null rather than an empty list.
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
