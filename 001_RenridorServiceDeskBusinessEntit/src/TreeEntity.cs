using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Node list of an incident tree: entity id, name and item count.
	/// </summary>
	public class TreeEntity : TreeDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// Collects the EntityID of every node, in row order; an empty tree gives an empty
			// list.
			foreach(TreeDataSet.TreeRow row in this.Tree.Rows)
			{
				IDs.Add(row.EntityID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.TreeEntity;
		}
		public DataTable GetTable()
		{
			return this.Tree;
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
		public ValidationInfo Validate()
		{
			// No check on tree rows; the result never holds a message.
			return new ValidationInfo();
		}
	}
}
