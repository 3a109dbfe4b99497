/*
 * Edits an incident category's name and active flag inside a popup page. On the first load it
 * copies row 0 of the popup's entity into the text box and check box. When the page raises its
 * save event, the control builds a new one-row entity from the controls, stores it as the popup
 * entity and sets the save flag, and the page does the persisting.
 */
using System;

using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    ///		Summary description for IncidentCategoryGeneral.
    /// </summary>
    public class IncidentCategoryGeneral : ControlBase
    {
        protected System.Web.UI.WebControls.Label NameLabel;
        protected System.Web.UI.WebControls.CheckBox ActiveCheckBox;
        protected System.Web.UI.WebControls.TextBox NameTextBox;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if ( !IsPostBack )
            {
                // Captions are set only on the first load; postbacks keep the control state from
                // the previous round trip.
                NameLabel.Text = GetLanguageLabel( LanguageLabelEnum.Name0024 );
                ActiveCheckBox.Text = GetLanguageLabel( LanguageLabelEnum.Active0025 );

                // Display current entity

                PopupBase popupBase = ( PopupBase )Page;

                // With no popup entity, as for a new category, the controls keep their markup
                // defaults.
                if ( popupBase.PopupEntity != null )
                {
                    IncidentCategoryEntity incidentCategoryEntity = ( IncidentCategoryEntity )popupBase.PopupEntity;

                    NameTextBox.Text = incidentCategoryEntity.IncidentCategory[ 0 ].IncidentCategoryName;
                    ActiveCheckBox.Checked = incidentCategoryEntity.IncidentCategory[ 0 ].Active;
                }
            }
        }

        #region Web Form Designer generated code

        protected override void OnInit( EventArgs e )
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            PopupBase popupBase = Page as PopupBase;

            popupBase.SaveData += new PopupBaseEventHandler( PopupBase_SaveData );

            InitializeComponent();
            
            base.OnInit( e );
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Load += new System.EventHandler( this.Page_Load );
        }

        #endregion

        private void PopupBase_SaveData( object sender, EventArgs e )
        {
            SaveData(); // Save database info
        }

        private void SaveData()
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.IncidentCategoryEntityManager );
            // Starting from an empty entity means the saved entity holds only the row added below.
            IncidentCategoryEntity incidentCategoryEntity = ( IncidentCategoryEntity )entityManager.CreateEmptyEntity();

            PopupBase popupBase = ( PopupBase )Page;

            // The row takes the popup's primary key unchanged, together with the current name text
            // and the checked state.
            incidentCategoryEntity.AddIncidentCategoryRow( popupBase.PrimaryKey, NameTextBox.Text, ActiveCheckBox.Checked );

            popupBase.PopupEntity = incidentCategoryEntity;
            // This flag tells the page that PopupEntity now holds edits to persist.
            popupBase.SaveingPopupEntity = true;
        }
    }
}
