namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;

	using Microsoft.Web.UI.WebControls;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;
	using JaltaZo;

	/// <summary>
	///		Summary description for DesktopGeneralDataGrid.
	///	</summary>
	public class DesktopGeneralDataGrid : ControlBase
	{
		/// <summary>
		///		Desktop GeneralDataGrid Toolbar
		///	</summary>
		protected GeneralGridToolbar GGT;
		/// <summary>
		///		Label object: Find
		/// </summary>
		protected System.Web.UI.WebControls.Label FindLabel;
		/// <summary>
		///		TextBox object: word to search 
		/// </summary>
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		/// <summary>
		///		Button object: Search
		/// </summary>
		protected System.Web.UI.WebControls.Button GoButton;
		/// <summary>
		///		Label object: View
		/// </summary>
		protected System.Web.UI.WebControls.Label ViewLabel;
		/// <summary>
		///		DropDownList object: Filters
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ViewFilterDropDownList;
		/// <summary>
		///		Table object: Filters
		/// </summary>
		protected System.Web.UI.WebControls.Table FilterTable;
		/// <summary>
		///		HtmlGenericControl object: div enclosing toolbar
		/// </summary>		
		protected System.Web.UI.HtmlControls.HtmlGenericControl GeneralGridToolbarDIV;
		/// <summary>
		///		TableCell object: Filter
		/// </summary>
		protected System.Web.UI.WebControls.TableCell AssignedViewFilterTableCell;
		/// <summary>
		///		DropDownList object: Assigned Filters
		/// </summary>		
		public System.Web.UI.WebControls.DropDownList AssignedViewFilterDropDownList;
		/// <summary>
		///		URL to show new item popup
		/// </summary>
		public string NewPopupUrl;
		/// <summary>
		///		File path of setup document for GeneralDataGrid
		/// </summary>
		public string PathSetupStandardDataGrid;
		/// <summary>
		///		Show/Hide filters window
		/// </summary>
		public bool FilterVisible;
		/// <summary>
		///		Show/Hide find window
		/// </summary>
		public bool FindVisible;
		/// <summary>
		///		EntityManagerEnum
		/// </summary>
		public EntityManagerEnum DesktopEntityManagerEnum;
		/// <summary>
		///		GeneralGridToolbarEnum
		///	</summary>
		public GeneralGridToolbarEnum DesktopGeneralGridToolbarEnum;
		/// <summary>
		///		DataGridBase object
		///	</summary>
		public DataGridBase DesktopDataGridBase;
		/// <summary>
		///		FilterDataArrayList object
		/// </summary>
		public FilterDataArrayList GridFilterDataArrayList;

		//to hide assigned view filter dropdownlist
		/// <summary>
		///		Indicates if AssignedViewFilterDropDownList is visible or not
		/// </summary>
		public bool IsAssignedViewFilterVisible = false; 
		/// <summary>
		///		Indicates if the item data binding of the grid is handled outside this control
		/// </summary>
		public bool CustomItemDataBound = false;
		/// <summary>
		///		FindEntityData object: Strored the filters
		/// </summary>
		public FindEntityData FilterFindEntityData = null;
		/// <summary>
		///		Title
		/// </summary>
		public string FindLabelText = string.Empty;
		
		//Eventos
		/// <summary>
		///		User wants to print
		/// </summary>		
		public event DesktopGeneralDataGridEventHandler GridToolbarPrint;
		/// <summary>
		///		User wants to export
		/// </summary>		
		public event DesktopGeneralDataGridEventHandler GridToolbarExport;
		/// <summary>
		///		User has changed the filter
		/// </summary>		
		public event DesktopGeneralDataGridFilterEventHandler GridAssignedFilter;
		/// <summary>
		///		Every blur the textbox and make the serarch, don't work like a filter
		/// </summary>
		public event GeneralDataGridEventHandler FireFindTextBoxEvent;

		public DesktopGeneralDataGrid()
		{
		}

		/// <summary>
		///		Get/set Show/Hide grid toolbar 
		/// </summary>
		public bool ShowGridToolbar 
		{
			get
			{
				return GeneralGridToolbarDIV.Visible;
			}

			set
			{
				GeneralGridToolbarDIV.Visible = value;
			}
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Genero el toolbar.
			StandardToolbarParam parms = new StandardToolbarParam();
			parms.NewPopupUrl = this.NewPopupUrl;
			if(this.GGT != null)
				this.GGT.Generate(this.DesktopGeneralGridToolbarEnum, parms);

			//Asigno los titulos.
			FindLabel.Text = FindLabelText;
			ViewLabel.Text = GetLanguageLabel(LanguageLabelEnum.ViewLabel) + ":&nbsp";
			GoButton.Text = GetLanguageLabel(LanguageLabelEnum.GoButton);

			//Oculto los elementos de los filtros.
			if(FilterVisible == false)
			{
				ViewLabel.Visible = false;
				ViewFilterDropDownList.Visible = false;
				AssignedViewFilterDropDownList.Visible = false;
				AssignedViewFilterTableCell.Visible = false;
			}
			else if(IsAssignedViewFilterVisible == false)
			{
				AssignedViewFilterDropDownList.Visible = false;
				AssignedViewFilterTableCell.Visible = false;
			}

			//Oculto los elementos del buscador.
			if(FindVisible == false)
			{
				FindLabel.Visible = false;
				FindTextBox.Visible = false;
				GoButton.Visible = false;
			}

			//Oculto los elementos de los filtros y del buscador.
			if(FilterVisible == false && FindVisible == false)
			{
				FilterTable.Visible = false;
			}

			if(IsPostBack == false)
			{
				this.Display(null, null);
			}
		}

		/// <summary>
		///		Read the view state for retain values between postbacks.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//Suscribo el evento de refrescar.
			PageBase pg = this.Page as PageBase;
			// The page must derive from PageBase; otherwise the cast yields null and this line
			// throws.
			pg.RefreshEventManager.GlobalRefresh += new GlobalRefreshEventHandler(RefreshEventManager_GlobalRefresh);
			// Runs before InitializeComponent so the toolbar is wired before the grid and button
			// handlers are attached.
			this.InitializeGeneralControl(this.GGT);
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			this.DesktopDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DesktopDataGridBase_SortCommand);
			this.DesktopDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DesktopDataGridBase_PageIndexChanged);
			if (this.CustomItemDataBound == false)
				this.DesktopDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DesktopDataGridBase_ItemDataBound);
			this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
			this.ViewFilterDropDownList.SelectedIndexChanged += new System.EventHandler(this.ViewFilterDropDownList_SelectedIndexChanged);
			this.AssignedViewFilterDropDownList.SelectedIndexChanged += new System.EventHandler(this.AssignedViewFilterDropDownList_SelectedIndexChanged);
			this.FindTextBox.TextChanged += new System.EventHandler(this.FindTextBox_TextChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		///		Used to add a BoundColumn to the DataGrid
		/// </summary>
		/// <param name="HeaderText"> Text for header column. </param>
		/// <param name="DataField"> Data to show for a row in column.</param>
		public void AddColumn(string HeaderText, string DataField) 
		{
			BoundColumn bColumn = new BoundColumn();
			bColumn.HeaderText = HeaderText;
			bColumn.DataField = DataField;	
			// The sort expression equals the data field, so clicking the header sorts by that
			// column name.
			bColumn.SortExpression = DataField;
			this.DesktopDataGridBase.Columns.Add(bColumn);				
		}

		/// <summary>
		///		Performs initialization of parameters
		/// </summary>
		public void InitializeDesktopDataGrid(EntityManagerEnum entityManager, GeneralGridToolbarEnum gridToolbar, string dataKeyField, string sortExpression, string newPopupUrl, string pathSetupStandardDataGrid, bool filterVisible, bool findVisible) 
		{
			DesktopEntityManagerEnum = entityManager;
			DesktopGeneralGridToolbarEnum = gridToolbar;
			DesktopDataGridBase.DataKeyField = dataKeyField;
			DesktopDataGridBase.Sort = sortExpression;
			NewPopupUrl = newPopupUrl;
			PathSetupStandardDataGrid = pathSetupStandardDataGrid;
			FilterVisible = filterVisible;
			FindVisible = findVisible;
		}

		/// <summary>
		///		Make the search with the filters and the search.
		///		Fill the DataGrid Data source and bind it.
		/// </summary>
		/// <param name="page"> Can be null. Used when the userclicks on a page link. </param>
		/// <param name="sort"> Can be null. Used when the user wants sort all rows by a specific column.  </param>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			//Creo un IBusinessService y seteo el EntityManager.
			IBusinessService objIService = BusinessFactory.CreateService();
			IEntityManager objIEntityManager = objIService.CreateEntityManager(this.DesktopEntityManagerEnum);

			//Necesario por ser pasado por referencia.
			IEntity objEntityMask = null;
			FindEntityData objFindEntityData = null;

			//Para saber si puedo llamar al find.
			if(this.FilterFindEntityData == null)
			{
				if(GridFilterDataArrayList == null)
				{
					// Without filters or a preset search the grid shows the result of an empty
					// mask, which is every record the manager returns.
					objEntityMask = objIEntityManager.CreateEmptyEntity();
					IEntity objEntity = objIEntityManager.CreateEmptyEntity();
					objFindEntityData = new FindEntityData(objEntityMask, objEntity);
					objEntityMask = objIEntityManager.FindEntity(objFindEntityData);
				}
				else
				{
					if(null != GridFilterDataArrayList.FindTextBoxFilterData)
					{
						objFindEntityData = GridFilterDataArrayList.FindTextBoxFilterData.FilterFindEntityData;
						
						this.ViewFilterDropDownList.Items.Clear();
						string filterName = "";
						IEnumerator FilterListEnumerator = GridFilterDataArrayList.GetEnumerator();
						int i = 0;
						while(FilterListEnumerator.MoveNext())
						{
							filterName = ((FilterData)FilterListEnumerator.Current).FilterName;
							this.ViewFilterDropDownList.Items.Add(filterName);
							i++;
						}
						// The search text is appended as the last item and selected, so it appears
						// after the saved views rather than replacing them.
						this.ViewFilterDropDownList.Items.Add(GridFilterDataArrayList.FindTextBoxFilterData.FilterName);
						this.ViewFilterDropDownList.SelectedIndex = this.ViewFilterDropDownList.Items.Count - 1;
						objEntityMask = objIEntityManager.FindEntity(objFindEntityData);
						// Clearing it makes the search apply to one display only; the next display
						// falls back to SelectedFilter.
						GridFilterDataArrayList.FindTextBoxFilterData = null;
					}
					else
					{
						string filterName = "";
						IEnumerator FilterListEnumerator = GridFilterDataArrayList.GetEnumerator();
						int i = 0;
						this.ViewFilterDropDownList.Items.Clear();
						while(FilterListEnumerator.MoveNext())
						{
							filterName = ((FilterData)FilterListEnumerator.Current).FilterName;
							this.ViewFilterDropDownList.Items.Add(filterName);
							// SelectedFilter is matched against the index of the item just added,
							// so only the selected view is queried; if it is out of range nothing
							// is found and objEntityMask stays null.
							if(GridFilterDataArrayList.SelectedFilter == this.ViewFilterDropDownList.Items.Count - 1)
							{
								objFindEntityData = ((FilterData)FilterListEnumerator.Current).FilterFindEntityData;
								if(GridAssignedFilter != null)
								{
									GridAssignedFilter(this, objFindEntityData);
								}
								objEntityMask = objIEntityManager.FindEntity(objFindEntityData);
							}
							i++;
						}
						// An out of range SelectedFilter throws here, after the list has already
						// been rebuilt.
						this.ViewFilterDropDownList.SelectedIndex = GridFilterDataArrayList.SelectedFilter;
					}

				}
			}
			else //Filtro tab Work Order
			{
				objFindEntityData = FilterFindEntityData;
				if(GridAssignedFilter != null)
				{
					GridAssignedFilter(this, objFindEntityData);
				}
				objEntityMask = objIEntityManager.FindEntity(this.FilterFindEntityData);
			}

			// If the entity is a WorkOrder and the mask indicates a particular 'granted' user, the list is filtered accordingly.
			#region Security re: Work Orders
			if( ( null != objFindEntityData ) && ( objFindEntityData.Entity is WorkOrderEntity ) )
			{
				WorkOrderEntity maskWOrder = objFindEntityData.EntityMask as WorkOrderEntity;
				// Runs only when the mask flags CreatedByUserID, and it reads row 0 of the mask,
				// so an empty WorkOrder table in the entity would throw below.
				if( ( 0 != maskWOrder.WorkOrder.Rows.Count ) && ( 0 != maskWOrder.WorkOrder[0].CreatedByUserID ) )
				{
					#region Explanation
					// This has to be done b/c I send a massive request for WO info but some WO's CreatedByWorkOrderID includes the user requesting it when it should not.
					#endregion

					WorkOrderEntity workOrderEntity = objFindEntityData.Entity as WorkOrderEntity;
					long filterLongUserID                            = workOrderEntity.WorkOrder[0].CreatedByUserID;
					// The user ID is zeroed in both entity and mask so the query returns work
					// orders from every creator; filtering by user is then done row by row from
					// the history.
					workOrderEntity.WorkOrder[0].CreatedByUserID     = 0;
					maskWOrder.WorkOrder[0].CreatedByUserID          = 0;

					ArrayList removedWorkOrderRows                      = new ArrayList();
					WorkOrderEntity returnedEntityMask               = objIEntityManager.FindEntity(objFindEntityData) as WorkOrderEntity;
					foreach( WorkOrderDataSet.WorkOrderRow wo_Row in returnedEntityMask.WorkOrder.Rows )
					{
						#region Get UserID from WO History -- that's the user responsible for the assignment of the WO
						ArrayList foreignKey                                    = new ArrayList();
						foreignKey.Add(wo_Row.WorkOrderID);
						WorkOrderEntity thisWorkOrderEntity                     = objIEntityManager.FindEntity(foreignKey) as WorkOrderEntity;
						ArrayList workOrderHistoryArrayList                     = thisWorkOrderEntity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
						ArrayList workOrderHistoryEntity                        = new ArrayList();
						// Only the last history entry is used, so the user compared is whoever
						// made the latest change; an empty history throws here.
						workOrderHistoryEntity.Add(workOrderHistoryArrayList[ workOrderHistoryArrayList.Count - 1 ]);
						IEntityManager workOrderHistoryManager                  = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderHistoryEntityManager);
						WorkOrderHistoryEntity workOrderHistory                 = workOrderHistoryManager.FindEntity(workOrderHistoryEntity) as WorkOrderHistoryEntity;
						long responsibleUserID                                  = workOrderHistory.WorkOrderHistory[0].CreatedByUserID;
						#endregion Get UserID from WO History -- that's the user responsible for the assignment of the WO

						// Rows are collected first and removed afterwards because removing from
						// Rows while enumerating it would fail.
						if( responsibleUserID != filterLongUserID )
							removedWorkOrderRows.Add( wo_Row );
					}

					foreach( WorkOrderDataSet.WorkOrderRow wo_Row in removedWorkOrderRows )
					{
						returnedEntityMask.WorkOrder.Rows.Remove( wo_Row );
					}

					objEntityMask = returnedEntityMask;

					// Restores the user ID so the next display, which reuses the same
					// FindEntityData, filters for the same user again; the mask flag is set back
					// to 1, not to its earlier value.
					workOrderEntity.WorkOrder[0].CreatedByUserID        = filterLongUserID;
					maskWOrder.WorkOrder[0].CreatedByUserID             = 1;
				}
			}
			#endregion Security re: Work Orders

			PageBase pageB = this.Page as PageBase;
			// Page size comes from the user options on every display, so a change in options takes
			// effect on the next refresh.
			DesktopDataGridBase.PageSize = pageB.Options.NumberOfRowInDesktop;
			if(page != null)
				DesktopDataGridBase.CurrentPageIndex = page.NewPageIndex;
			else
				DesktopDataGridBase.CurrentPageIndex = 0;

			DataView dv = new DataView(objEntityMask.GetTable());
			if(sort != null)
				dv.Sort = DesktopDataGridBase.GetNewSortExpression(sort.SortExpression);
			else
				dv.Sort = DesktopDataGridBase.GetGridLastSortMode();

			DesktopDataGridBase.DataSource = dv;
			DesktopDataGridBase.DataBind();
		}

		public override void OnGridToolbarDelete(object sender, EventArgs e) 
		{
			bool okDelete = ConfirmationPopup.Confirmed(((ToolbarButton)sender).ID, this);
			if(okDelete == true)
			{
				bool deleteOk = DesktopDataGridBase.DeleteSelectedItems(this.DesktopEntityManagerEnum, this.GGT);
				if(deleteOk == true)
				{
					// Reloads through GoButton_Click so the current search text or the empty
					// search is applied again after deletion.
					GoButton_Click(null, null);
				}
			}
			base.OnGridToolbarDelete (sender, e);
		}

		public override void OnGridToolbarRefresh(object sender, EventArgs e)
		{
			// Selection is saved before rebinding, because Display replaces the data source.
			DesktopDataGridBase.UpdateSelectedItems();
			this.GoButton_Click(null, null);
					
			base.OnGridToolbarRefresh (sender, e);
		}

		/// <summary>
		///		Change the page of the DataGrid.
		/// </summary>
		private void DesktopDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.FindTextBox.Text = this.FindTextBox.Text.Trim();
			FindTextBoxEventArgs findTextBoxEvent = new FindTextBoxEventArgs(FindTextBox.Text.ToString());
			if(FireFindTextBoxEvent != null)
				FireFindTextBoxEvent(null, findTextBoxEvent);
			this.Display(e, null);
		}
				
		/// <summary>
		///		Fill at run time a special column or row from the DataGrid.
		/// </summary>
		private void DesktopDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			this.DesktopDataGridBase.SetupStandardDataGrid(this.PathSetupStandardDataGrid, "", GGT, e);
		}

		/// <summary>
		///		Sorting the DataGrid.
		/// </summary>
		private void DesktopDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			this.Display(null, e);
		}

		/// <summary>
		///		The user has pressed the Print button in the GridToolbar's control.
		/// </summary>
		public override void OnGridToolbarPrint(object sender, EventArgs e)
		{
			if(GridToolbarPrint != null)
				GridToolbarPrint(sender, e);
			base.OnGridToolbarPrint (sender, e);
		}

		/// <summary>
		///		The user has pressed the Export button in the GridToolbar's control.
		/// </summary>
		public override void OnGridToolbarExport(object sender, EventArgs e)
		{
			if(GridToolbarExport != null)
				GridToolbarExport(sender, e);
			
			base.OnGridToolbarExport (sender, e);
		}
		
		private void GoButton_Click(object sender, System.EventArgs e)
		{
			if("" != this.FindTextBox.Text.Trim())
			{
				FindTextBox.Text = this.FindTextBox.Text.Trim();
				FindTextBoxEventArgs findTextBoxEvent = new FindTextBoxEventArgs(FindTextBox.Text.ToString());
				// Raised only when a subscriber exists, as for page changes.
				if(FireFindTextBoxEvent != null)
					FireFindTextBoxEvent(sender, findTextBoxEvent);
				this.Display(null, null);
			}
			else
			{
				IEntityManager objIEntityManager = BusinessFactory.CreateService().CreateEntityManager(this.DesktopEntityManagerEnum);
				IEntity objEntityMask = objIEntityManager.CreateEmptyEntity();
				IEntity objEntity = objIEntityManager.CreateEmptyEntity();
				FindEntityData objFindEntityData = new FindEntityData(objEntityMask, objEntity);
				// An empty search stores an empty mask as the fixed filter, so later displays take
				// the FilterFindEntityData branch and ignore the saved views.
				this.FilterFindEntityData = objFindEntityData;
				this.Display(null, null);
			}
		}

		private void ViewFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Assumes GridFilterDataArrayList is set whenever the view list is shown; otherwise
			// this throws.
			this.GridFilterDataArrayList.SelectedFilter = this.ViewFilterDropDownList.SelectedIndex;
			this.Display(null, null);
		}

		private void FindTextBox_TextChanged(object sender, System.EventArgs e)
		{
			//this method fires every blur the textBox, only calls to GoButton_Click
			this.GoButton_Click(null, null);
		}

		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
			DesktopDataGridBase.UpdateSelectedItems();
			this.Display(null, null);
		}

		private void AssignedViewFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Display(null, null);
		}
	}

	/// <summary>
	/// One saved view: its display name and the search it runs.
	/// </summary>
	public class FilterData
	{
		public FindEntityData FilterFindEntityData;
		public string FilterName;

	
		public FilterData()
		{
			this.FilterFindEntityData = null;
			this.FilterName = "";
		}
	}

	/// <summary>
	/// List of FilterData; SelectedFilter is the index of the active view and FindTextBoxFilterData
	/// a one-off search shown after the views.
	/// </summary>
	public class FilterDataArrayList : ArrayList
	{
		public int SelectedFilter;
		public FilterData FindTextBoxFilterData;
		

		public FilterDataArrayList()
		{
			this.SelectedFilter = 0;
			this.FindTextBoxFilterData = null;
		}
	}

	public class FindTextBoxEventArgs : System.EventArgs
	{
		public string _ContentOfTextBox = "";

		public FindTextBoxEventArgs(string strContentOfTextBox)
		{
			this._ContentOfTextBox = strContentOfTextBox;
		}

		public string ContentOfTextBox
		{
			get
			{
				return this._ContentOfTextBox;
			}
		}
	}
}
