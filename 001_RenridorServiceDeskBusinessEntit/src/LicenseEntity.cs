using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Installed licence. GetChildEntity hands out the live list of its named users.
	/// </summary>
	public class LicenseEntity : LicenseDataSet, IEntity
	{
		/// <summary>
		/// Live list: GetChildEntity returns this very object, so changes made by callers land
		/// here.
		/// </summary>
		private ArrayList _namedUsers = new ArrayList();

		/// <summary>
		/// NamedLicences and ConcurentLicences are short, so neither count can go above 32767.
		/// </summary>
		public LicenseDataSet.LicenseRow AddLicenseRow(long LicenseID, long ApplicationTypeID, string ApplicationTypeName, string UserName, short NamedLicences, short ConcurentLicences, string LicenseKey, DateTime InstalledOn)
		{
			return this.License.AddLicenseRow(LicenseID, ApplicationTypeID, ApplicationTypeName, UserName, NamedLicences, ConcurentLicences, LicenseKey, InstalledOn);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(LicenseDataSet.LicenseRow row in this.License.Rows)
			{
				IDs.Add(row.LicenseID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.LicenseEntity;
		}
		public DataTable GetTable()
		{
			return this.License;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.LicenseEntity_UserEntity_NamedUser:
					return this._namedUsers;
			}
			// Only the named-user kind has a list. Any other kind gives null.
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
