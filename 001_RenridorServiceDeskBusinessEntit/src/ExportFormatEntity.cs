/*
 * Exposes the ExportFormat table of its inherited data set as an entity. Rows enter through
 * AddExportFormatRow, GetEntityID walks the same table for its IDs, and GetTable returns that
 * table. The child lookups and Validate return null.
 */
namespace Renridor.ServiceDesk.BusinessEntities
{
	public class ExportFormatEntity:ExportFormatDataSet,IEntity
	{
		public ExportFormatDataSet.ExportFormatRow AddExportFormatRow(long ExportFormatID,
			string Type,string Extension,string Description)
		{
			return this.ExportFormat.AddExportFormatRow(ExportFormatID,Type,Extension,Description);
		}
		public System.Collections.ArrayList GetEntityID()
		{
			System.Collections.ArrayList EntityID=new System.Collections.ArrayList();
			// IDs come out in table row order, and an empty table gives an empty list rather than
			// null.
			foreach(ExportFormatDataSet.ExportFormatRow row in this.ExportFormat.Rows)
			{
				EntityID.Add(row.ExportFormatID);
			}
			return EntityID;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ExportFormatEntity;
		}
		public System.Data.DataTable GetTable()
		{
			return this.ExportFormat;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public System.Collections.ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}

		public void AssertValid()
		{

		}
		public JaltaZo.ValidationInfo Validate()
		{

			JaltaZo.ValidationInfo vi=null;
			return vi;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
	}
}
