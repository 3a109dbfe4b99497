using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Business unit entity. GetChildEntity hands out the live lists of member users, SLAs and child business units.
	/// </summary>
	public class BusinessUnitEntity : BusinessUnitDataSet, IEntity
	{
		private ArrayList _users = new ArrayList();
		private ArrayList _slas = new ArrayList();
		private ArrayList _childBusinessUnits = new ArrayList();

		public BusinessUnitDataSet.BusinessUnitRow AddBusinessUnitRow(long ParentBusinessUnitID)
		{
			return this.BusinessUnit.AddBusinessUnitRow(0, "", "", "", "", "", "", "", "", "", "", "", 0, "", ParentBusinessUnitID, "", "", 0, "", DateTime.MinValue, DateTime.MinValue, false);
		}

		public BusinessUnitDataSet.BusinessUnitRow AddBusinessUnitRow(long BusinessUnitID, string BusinessUnitName, string Division, string WebSiteUrl, string MainPhone, string OtherPhone, string Fax, string Email, string Street, string City, string StateProvince, string ZIPPostalCode, long CountryRegionID, string CountryRegionName, long ParentBusinessUnitID, string ParentBusinessUnitName, string Note, long LanguageID, string LanguageName, DateTime CreatedOn, DateTime ModifiedOn, bool Active)
		{
			return this.BusinessUnit.AddBusinessUnitRow(BusinessUnitID, BusinessUnitName, Division, WebSiteUrl, MainPhone, OtherPhone, Fax, Email, Street, City, StateProvince, ZIPPostalCode, CountryRegionID, CountryRegionName, ParentBusinessUnitID, ParentBusinessUnitName, Note, LanguageID, LanguageName, CreatedOn, ModifiedOn, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(BusinessUnitDataSet.BusinessUnitRow row in this.BusinessUnit.Rows)
			{
				IDs.Add(row.BusinessUnitID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.BusinessUnitEntity;
		}
		public DataTable GetTable()
		{
			return this.BusinessUnit;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.BusinessUnitEntity_UserEntity_Member:
					return this._users;
				case ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit:
					return this._slas;
				case ChildEntityEnum.BusinessUnitEntity_BusinessUnitEntity_ParentBusinessUnit:
					return this._childBusinessUnits;
			}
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
