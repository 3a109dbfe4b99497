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
	/// The work-order templates tab of the role popup (RoleEdit.aspx loads it as RoleWorkOrderTemplates.ascx): the
	/// role's work-order templates, added through the RoleFindWorkOrderTemplates.aspx popup and taken out with the grid
	/// toolbar's Remove.
	/// </summary>
	public class RoleWorkOrderTemplates : ControlBase
	{
		protected GeneralGridToolbar GGT;
		protected DataGridBase WorkOrderTemplatesDataGridBase;

		private enum ViewStateEnum
		{
			RoleWorkOrderTemplates
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase pageBase = (PopupBase)this.Page;
			StandardEditToolbarParam toolbarParam = new StandardEditToolbarParam();
			// This name must match the key given to LoadDataFromSession below, or the chosen
			// templates are never read back.
			toolbarParam.AddPopupName = "FindWorkOrderTemplates";
			toolbarParam.AddPopupUrl = "RoleFindWorkOrderTemplates.aspx";
			// The toolbar is built on every request, postbacks included. The header texts are set
			// only on the first request.
			GGT.Generate(GeneralGridToolbarEnum.RoleWorkOrderTemplatesPopUp, toolbarParam);

			if (!IsPostBack)
			{
				WorkOrderTemplatesDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.NameColumnLabelText);
				WorkOrderTemplatesDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.DescriptionColumnLabelText);
				WorkOrderTemplatesDataGridBase.Columns[3].HeaderText = GetLanguageLabel(LanguageLabelEnum.PriorityColumnLabelText);
				// A PrimaryKey of 0 is a role not yet saved, so its template list starts empty.
				if (0 != pageBase.PrimaryKey)
					ViewState[ViewStateEnum.RoleWorkOrderTemplates.ToString()] = pageBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate);
				else
					ViewState[ViewStateEnum.RoleWorkOrderTemplates.ToString()] = new ArrayList();
				Display(null, null);
			}
			else
			{
				// after the return from the find dialog
				PopupDataReader popupData = new PopupDataReader(pageBase.UniquePageSessionId);
				if (popupData.LoadDataFromSession("FindWorkOrderTemplates"))
				{
					ArrayList selectedTemplates = (ArrayList)popupData.Data[RoleFindWorkOrderTemplate.PopupParameters.SelectedWorkOrderTemplates];
					// If the find popup returned no selection, the list and grid stay as they
					// were.
					if (null != selectedTemplates)
					{
						ArrayList roleTemplates = (ArrayList)ViewState[ViewStateEnum.RoleWorkOrderTemplates.ToString()];
						// Ids already in the list are skipped, so there are no duplicates and a
						// single Remove takes an id out completely.
						foreach (long id in selectedTemplates)
						{
							if (!roleTemplates.Contains(id))
								roleTemplates.Add(id);
						}
						Display(null, null);
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeGeneralControl(GGT);
			// The handlers are wired in OnInit, so they are in place before Load and the postback
			// events run.
			WorkOrderTemplatesDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.WorkOrderTemplatesDataGridBase_SortCommand);
			WorkOrderTemplatesDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(this.WorkOrderTemplatesDataGridBase_PageIndexChanged);
			WorkOrderTemplatesDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.WorkOrderTemplatesDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
			((PopupBase)this.Page).SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
			base.OnInit(e);
		}

		/// <summary>
		/// The templates in view state become the role's template list of the entity the popup saves.
		/// </summary>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			PopupBase pageBase = (PopupBase)this.Page;
			ArrayList templates = pageBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate);
			// The entity's template list is replaced by the view state list, not merged with it.
			templates.Clear();
			templates.AddRange((ArrayList)ViewState[ViewStateEnum.RoleWorkOrderTemplates.ToString()]);
			pageBase.SaveingPopupEntity = true;
		}

		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
			WorkOrderTemplatesDataGridBase.PageSize = ((PageBase)this.Page).Options.NumberOfRowInWebForm;
			ArrayList roleTemplates = (ArrayList)ViewState[ViewStateEnum.RoleWorkOrderTemplates.ToString()];
			DataView dataView = new DataView(new DataTable());
			// With no ids the grid binds an empty table and FindEntity is not called. A sort
			// expression is set only when there are rows.
			if (0 != roleTemplates.Count)
			{
				dataView = new DataView(entityManager.FindEntity(roleTemplates).GetTable());
				dataView.Sort = (null != sort) ? WorkOrderTemplatesDataGridBase.GetNewSortExpression(sort.SortExpression) : WorkOrderTemplatesDataGridBase.GetGridLastSortMode();
			}
			// Sorting, adding and removing all return to the first page; only a page change keeps
			// its index.
			WorkOrderTemplatesDataGridBase.CurrentPageIndex = (null != page) ? page.NewPageIndex : 0;
			WorkOrderTemplatesDataGridBase.DataSource = dataView;
			WorkOrderTemplatesDataGridBase.DataBind();
		}

		public override void OnGridToolbarRemove(object sender, System.EventArgs e)
		{
			ArrayList roleTemplates = (ArrayList)ViewState[ViewStateEnum.RoleWorkOrderTemplates.ToString()];
			foreach (long id in WorkOrderTemplatesDataGridBase.UpdateSelectedItems())
				roleTemplates.Remove(id);
			// Clearing the selection keeps removed ids from staying selected on the redraw.
			WorkOrderTemplatesDataGridBase.SelectedItems.Clear();
			Display(null, null);
			base.OnGridToolbarRemove(sender, e);
		}

		private void WorkOrderTemplatesDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void WorkOrderTemplatesDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void WorkOrderTemplatesDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			WorkOrderTemplatesDataGridBase.SetupStandardDataGrid("WorkOrderTemplateEdit.aspx", "", GGT, e);
		}
	}
}
