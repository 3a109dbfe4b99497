/*
 * Shows a grid of report group names with add, edit and delete buttons. The grid is filled from a
 * fixed in-memory list built in CreateDataSource, not from the report group store. On every load,
 * first or postback, the buttons and the header are relabelled and the grid is bound again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    ///		Summary description for ReportGroupsList.
    /// </summary>
    public class ReportGroupsList : ControlBase
    {

    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnEdit;
    protected System.Web.UI.WebControls.Button btnDelete;
    protected System.Web.UI.WebControls.DataGrid dataGridReportGroups;
    protected System.Web.UI.WebControls.Panel Panel1;

       
    /// <summary>
    /// Builds a one-column table named ReportGroupName with three fixed group names and returns a
    /// DataView over it for the grid to bind to.
    /// </summary>
    private ICollection CreateDataSource() 
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(new DataColumn("ReportGroupName", typeof(string)));

        DataRow dataRow = dataTable.NewRow();
        dataRow[0] = "Incidents";
        dataTable.Rows.Add(dataRow);

        DataRow dataRow1 = dataTable.NewRow();
        dataRow1[0] = "Support Representatives";
        dataTable.Rows.Add(dataRow1);

        DataRow dataRow2 = dataTable.NewRow();
        dataRow2[0] = "SLA Results";
        dataTable.Rows.Add(dataRow2);
          
        DataView dataView = new DataView(dataTable);
        return dataView;
    }
    
    private void Page_Load(object sender, System.EventArgs e)
    {            
        btnAdd.Text = GetLanguageLabel(LanguageLabelEnum.AddButton);
        btnEdit.Text = GetLanguageLabel(LanguageLabelEnum.EditButton);
        btnDelete.Text = GetLanguageLabel(LanguageLabelEnum.DeleteButton);
        // Column index 1 gets the group name header, so the grid must declare at least two
        // columns.
        dataGridReportGroups.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.ReportGroupName);

        dataGridReportGroups.DataSource = CreateDataSource();
        // There is no postback check, so each postback rebuilds and rebinds the same three rows.
        dataGridReportGroups.DataBind();
    }


		#region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


    }
}
