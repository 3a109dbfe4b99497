/*
 * Lists reports in a grid fed from a fixed in-memory table rather than from the report store, with
 * three labelled buttons. The grid is bound only on the first load. Selecting a row opens the
 * report popup page through JavascriptHelper.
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
	///		Summary description for ReportsList.
	/// </summary>
	public class ReportsList : ControlBase
	{
    protected System.Web.UI.WebControls.DataGrid DataGrid1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.WebControls.DataGrid dataGridReports;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Panel Panel2;


    /// <summary>
    /// Builds name, group and file path columns with two incident rows followed by the loop's SLA
    /// rows, and returns them as a DataView.
    /// </summary>
    private ICollection CreateDataSource() {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(new DataColumn("ReportName", typeof(string)));
        dataTable.Columns.Add(new DataColumn("ReportGroup", typeof(string)));
        dataTable.Columns.Add(new DataColumn("ReportFilePath", typeof(string)));
			
		DataRow dataRow = dataTable.NewRow();
        dataRow[0] = "Incidents by Company";
        dataRow[1] = "Incidents";
        dataRow[2] = "Incidents/IncidentsByCompany";
        dataTable.Rows.Add(dataRow);

        DataRow dataRow1 = dataTable.NewRow();
        dataRow1[0] = "Incidents by Category";
        dataRow1[1] = "Incidents";
        dataRow1[2] = "Incidents/IncidentsByCategory";
        dataTable.Rows.Add(dataRow1);

        // i runs from 1 to 34, so 34 identical SLA rows are added, giving 36 rows in all.
        for (int i = 1; i < 35; i++)
        {
            DataRow dataRowI = dataTable.NewRow();
            dataRowI[0] = "SLA Results by Support Representative";
            dataRowI[1] = "SLA";
            dataRowI[2] = "SLA/SLABySupportRep";
            dataTable.Rows.Add(dataRowI);
        }
			
        DataView dataView = new DataView( dataTable );
        return dataView;
    }
    
    private void Page_Load(object sender, System.EventArgs e)
    {
        // Labels and data are set only on the first load; a postback does not rebind, so the rows
        // are not rebuilt then.
        if (!Page.IsPostBack)
        {
            // Button3, Button2 and Button1 get the add, edit and delete labels, in that order.
            Button3.Text = GetLanguageLabel(LanguageLabelEnum.AddButton);
            Button2.Text = GetLanguageLabel(LanguageLabelEnum.EditButton);
            Button1.Text = GetLanguageLabel(LanguageLabelEnum.DeleteButton);
            dataGridReports.DataSource = CreateDataSource();
            dataGridReports.DataBind();
        }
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
			this.dataGridReports.SelectedIndexChanged += new System.EventHandler(this.dataGridReports_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
    
    private void btnAdd_Click(object sender, System.EventArgs e)
    {

    }

    private void btnEdit_Click(object sender, System.EventArgs e)
    {

    }

    private void btnDelete_Click(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Ignores which row was selected and always opens ReportPopUp.aspx.
    /// </summary>
    private void dataGridReports_SelectedIndexChanged(object sender, System.EventArgs e)
    {
            JavascriptHelper.ShowPopup("ReportPopUp.aspx");
    }
	}
}
