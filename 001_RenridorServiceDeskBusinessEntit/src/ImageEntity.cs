using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Image stored for knowledge base articles.
	/// </summary>
	public class ImageEntity : ImageDataSet, IEntity
	{
		public ImageDataSet.ImageRow AddImageRow(string ImageName, byte[] Image, string ImageType)
		{
			return this.Image.AddImageRow(0, ImageName, Image, ImageType);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ImageDataSet.ImageRow row in this.Image.Rows)
			{
				IDs.Add(row.ImageID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ImageEntity;
		}
		public DataTable GetTable()
		{
			return this.Image;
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
			return new ValidationInfo();
		}
	}
}
