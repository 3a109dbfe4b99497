/*
 * Extends the group data set into an entity. Callers add rows, GetEntityID lists their GroupIDs in
 * row order, and GetChildEntity hands out the member list. Validate checks every row's text
 * lengths against DataBaseConstantLenght and collects localized error messages.
 */
namespace Renridor.ServiceDesk.BusinessEntities
{
	public class GroupEntity : GroupDataSet,IEntity
	{
		#region Private Members
		/// <summary>
		/// GetChildEntity returns this list itself, so callers that change the returned list change
		/// this entity's list.
		/// </summary>
		private System.Collections.ArrayList _members=new System.Collections.ArrayList();
		private System.Collections.ArrayList _dispatchers=new System.Collections.ArrayList();
		#endregion
		#region Public Methods
		public GroupDataSet.GroupsRow AddGroupsRow(long GroupID,string GroupName)
		{
			// Passes an empty Description because that column rejects nulls.
			return this.Groups.AddGroupsRow(GroupID,GroupName,"");
		}
		public GroupDataSet.GroupsRow AddGroupsRow(long GroupID,string GroupName,
			string Description)
		{
			return this.Groups.AddGroupsRow(GroupID,GroupName,Description);
		}
		public System.Collections.ArrayList GetEntityID()
		{
			System.Collections.ArrayList EntityID=new System.Collections.ArrayList();

			foreach(GroupDataSet.GroupsRow row in this.Groups.Rows)
			{
				EntityID.Add(row.GroupID);
			}
			return EntityID;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.GroupEntity;
		}
		public System.Data.DataTable GetTable()
		{
			return this.Groups;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public System.Collections.ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.GroupEntity_UserEntity_Member:
					return this._members;
			}
			return null;
		}
		public void AssertValid()
		{
		}
		public JaltaZo.ValidationInfo Validate()
		{			

			JaltaZo.ValidationInfo objValidationInfo=
				new JaltaZo.ValidationInfo();

			int intStringLenght;
			string strError;
			
			foreach(GroupsRow objGroupRow in this.Groups.Rows)
			{			
				// Each row can add up to two messages: one for a name that is blank or over 100
				// characters, and one for a description over 3000 characters. An empty table
				// yields a ValidationInfo with no errors.
				intStringLenght=objGroupRow.GroupName.Length;
				
				if(intStringLenght==0)	
				{					
					strError=JaltaZo.LanguageResourceManager.GetStringByID(JaltaZo.LanguageLabelEnum.GroupEntity_Validate_Blank_GroupName);
					objValidationInfo.ErrorMessages.Add(strError);
				}
				else if(intStringLenght>DataBaseConstantLenght.MaxNameLenght)	
				{					
					strError=JaltaZo.LanguageResourceManager.GetStringByID(JaltaZo.LanguageLabelEnum.GroupEntity_Validate_BigLenght_GroupName);
					// The limit is passed to string.Format so the localized text can show it.
					strError=string.Format(strError,DataBaseConstantLenght.MaxNameLenght);
					objValidationInfo.ErrorMessages.Add(strError);
				}

				if(objGroupRow.Description.Length>DataBaseConstantLenght.MaxDescriptionLenght)				
				{				
					strError=JaltaZo.LanguageResourceManager.GetStringByID(JaltaZo.LanguageLabelEnum.GroupEntity_Validate_BigLenght_GroupDescription);
					strError=string.Format(strError,DataBaseConstantLenght.MaxDescriptionLenght);
					objValidationInfo.ErrorMessages.Add(strError);
				}
			}
			return objValidationInfo;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}

		#endregion
	}
}
