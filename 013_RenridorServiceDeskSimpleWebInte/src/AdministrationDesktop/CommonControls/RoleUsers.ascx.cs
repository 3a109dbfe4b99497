using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// The members tab of the role popup (RoleEdit.aspx loads it as RoleUsers.ascx): the role's users,
	/// added through the RoleFindMembers.aspx popup and taken out with the grid toolbar's Remove.
	/// </summary>
	public class RoleUsers : ControlBase
	{
		protected GeneralGridToolbar GGT;
		protected DataGridBase MembersDataGridBase;

		private enum ViewStateEnum
		{
			RoleUsers
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase pageBase = (PopupBase)this.Page;
			StandardEditToolbarParam toolbarParam = new StandardEditToolbarParam();
			// This name must match the key given to LoadDataFromSession below.
			toolbarParam.AddPopupName = "FindMembers";
			toolbarParam.AddPopupUrl = "RoleFindMembers.aspx";
			// The toolbar is built on every request, postbacks included. The header texts are set
			// only once.
			GGT.Generate(GeneralGridToolbarEnum.RoleMembersPopUp, toolbarParam);

			if (!IsPostBack)
			{
				MembersDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.FirstName);
				MembersDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.LastName);
				// A PrimaryKey of 0 is a role not yet saved, so it starts with no members.
				if (0 != pageBase.PrimaryKey)
					ViewState[ViewStateEnum.RoleUsers.ToString()] = pageBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member);
				else
					ViewState[ViewStateEnum.RoleUsers.ToString()] = new ArrayList();
				Display(null, null);
			}
			else
			{
				// after the return from the find dialog
				PopupDataReader popupData = new PopupDataReader(pageBase.UniquePageSessionId);
				if (popupData.LoadDataFromSession("FindMembers"))
				{
					ArrayList selectedUsers = (ArrayList)popupData.Data[RoleFindMembers.PopupParameters.SelectedUsers];
					// If the find popup returned no selection, the grid is not redrawn.
					if (null != selectedUsers)
					{
						ArrayList roleUsers = (ArrayList)ViewState[ViewStateEnum.RoleUsers.ToString()];
						// Ids already in the list are skipped, so the list never holds duplicates
						// and one Remove takes an id out completely.
						foreach (long id in selectedUsers)
						{
							if (!roleUsers.Contains(id))
								roleUsers.Add(id);
						}
						Display(null, null);
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeGeneralControl(GGT);
			MembersDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			MembersDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			MembersDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
			((PopupBase)this.Page).SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
			base.OnInit(e);
		}

		/// <summary>
		/// The users in view state become the role's member list of the entity the popup saves.
		/// </summary>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			PopupBase pageBase = (PopupBase)this.Page;
			ArrayList members = pageBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member);
			// The entity's members are replaced by the view state list, not merged with it.
			members.Clear();
			members.AddRange((ArrayList)ViewState[ViewStateEnum.RoleUsers.ToString()]);
			pageBase.SaveingPopupEntity = true;
		}

		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
			MembersDataGridBase.PageSize = ((PageBase)this.Page).Options.NumberOfRowInWebForm;
			ArrayList roleUsers = (ArrayList)ViewState[ViewStateEnum.RoleUsers.ToString()];
			DataView dataView = new DataView(new DataTable());
			// With no ids the grid binds an empty table and FindEntity is not called. Sorting
			// applies only when there are rows.
			if (0 != roleUsers.Count)
			{
				dataView = new DataView(entityManager.FindEntity(roleUsers).GetTable());
				dataView.Sort = (null != sort) ? MembersDataGridBase.GetNewSortExpression(sort.SortExpression) : MembersDataGridBase.GetGridLastSortMode();
			}
			// Every redraw other than a page change goes back to the first page, including
			// sorting, adding and removing.
			MembersDataGridBase.CurrentPageIndex = (null != page) ? page.NewPageIndex : 0;
			MembersDataGridBase.DataSource = dataView;
			MembersDataGridBase.DataBind();
		}

		public override void OnGridToolbarRemove(object sender, System.EventArgs e)
		{
			ArrayList roleUsers = (ArrayList)ViewState[ViewStateEnum.RoleUsers.ToString()];
			foreach (long id in MembersDataGridBase.UpdateSelectedItems())
				roleUsers.Remove(id);
			// Clearing the selection keeps removed ids from staying selected on the redraw.
			MembersDataGridBase.SelectedItems.Clear();
			Display(null, null);
			base.OnGridToolbarRemove(sender, e);
		}

		private void MembersDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void MembersDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void MembersDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			MembersDataGridBase.SetupStandardDataGrid("UserEdit.aspx", "", GGT, e);
		}
	}
}
