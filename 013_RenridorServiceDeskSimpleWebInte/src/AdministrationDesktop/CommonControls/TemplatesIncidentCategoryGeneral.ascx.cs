using System;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    /// The general tab of the template category popup (TemplateCategoryEdit.aspx): the category's
    /// name.
    /// </summary>
    public class TemplatesIncidentCategoryGeneral : ControlBase
    {
        protected System.Web.UI.WebControls.Label NameLabel;
        protected System.Web.UI.WebControls.TextBox NameTextBox;

        private void Page_Load( object sender, System.EventArgs e )
        {
            if ( !IsPostBack )
            {
                NameLabel.Text = GetLanguageLabel( LanguageLabelEnum.Name0024 );

                PopupBase popupBase = ( PopupBase )Page;

                if ( popupBase.PopupEntity != null )
                {
                    NameTextBox.Text = ( ( IncidentTemplateCategoryEntity )popupBase.PopupEntity ).IncidentTemplateCategory[ 0 ].IncidentTemplateCategoryName;
                }
            }
        }

        protected override void OnInit( EventArgs e )
        {
            ( ( PopupBase )Page ).SaveData += new PopupBaseEventHandler( PopupBase_SaveData );
            Load += new System.EventHandler( this.Page_Load );
            base.OnInit( e );
        }

        /// <summary>
        /// Hands the page a one-row entity with the name (a top category, no parent) and flags it
        /// for saving; the page does the write.
        /// </summary>
        private void PopupBase_SaveData( object sender, EventArgs e )
        {
            IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.IncidentTemplateCategoryEntityManager );
            IncidentTemplateCategoryEntity entity = ( IncidentTemplateCategoryEntity )entityManager.CreateEmptyEntity();

            PopupBase popupBase = ( PopupBase )Page;

            entity.IncidentTemplateCategory.AddIncidentTemplateCategoryRow( popupBase.PrimaryKey, NameTextBox.Text, 0 );

            popupBase.PopupEntity = entity;
            popupBase.SaveingPopupEntity = true;
        }
    }
}
