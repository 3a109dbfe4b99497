/*
 * Edits the knowledge base options inside a popup page. On first load it fills labels and radio
 * choices, reads stored options through the options entity manager and sets two checkboxes and a
 * display-mode selection from them. When the host popup raises SaveData, it builds a new options
 * entity with one row per option holding the current control values as strings. It then hands that
 * entity to the popup and sets SaveingPopupEntity to true. The host page has to be a PopupBase,
 * because OnInit casts it.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls 
{
	/// <summary>
	///		Summary description for KnowledgeBaseView.
	///		This control provides the KnowledgeBaseView feature for the knowledgebase
	/// </summary>
	public class KnowledgeBaseView : ControlBase {
        protected Label TopLabel;
        protected Label PublicKnowledgeBaseLabel;
        protected CheckBox PublicKnowledgeBaseCheckBox;
        protected Label AllowIndexingLabel;
        protected CheckBox AllowIndexingCheckBox;
        protected Label SearchDisplayModeLabel;
        protected RadioButtonList SearchDisplayModeRadioButtonList;
        protected Label SearchSectionLabel;
        private void Page_Load(object sender, System.EventArgs e) {
            // Only on first load; on postback the controls keep their posted values, which
            // SaveData reads.
            if (!this.IsPostBack) {
                TopLabel.Text = "View options";
                PublicKnowledgeBaseLabel.Text = "Allow unregistered users to access Knowledge Base";
                AllowIndexingLabel.Text = "Allow search engine Robots to index Knowledge Base Content";
                SearchSectionLabel.Text = "Search Preferences";
                // The order of insertion fixes the stored mode values: index 0 is the navigation
                // frame and index 1 is the main frame.
                SearchDisplayModeRadioButtonList.Items.Add("Display search results in navigation frame");
                SearchDisplayModeRadioButtonList.Items.Add("Display search results in main frame");
                IBusinessService service = BusinessFactory.CreateService();
                IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
                OptionsEntity entity = (OptionsEntity)manager.CreateEmptyEntity();
                // The find entity and the mask each get a single options row with ID 0 and empty
                // name and value.
                entity.AddOptionsRow(0, "", "");
                
                OptionsEntity entityMask = (OptionsEntity)manager.CreateEmptyEntity();
                entityMask.AddOptionsRow(0,"","");
                FindEntityData findData = new FindEntityData(entityMask, entity);

                OptionsEntity knowledgeBaseEntity = (OptionsEntity)manager.FindEntity(findData);
                
                // Rows whose option ID matches none of the three cases are ignored.
                foreach(OptionDataSet.OptionsRow row in knowledgeBaseEntity.Options.Rows) {
                    switch (row.OptionID) {
                        case (long)KnowledgeBasePropertiesEntity.OptionEnum.PUBLIC_KNOWLEDGE_BASE:
                            // bool.Parse accepts "True" or "False" in any case and throws
                            // FormatException on other text.
                            PublicKnowledgeBaseCheckBox.Checked = bool.Parse(row.OptionValue);
                            break;
                        case (long)KnowledgeBasePropertiesEntity.OptionEnum.ALLOW_INDEXING:
                            AllowIndexingCheckBox.Checked = bool.Parse(row.OptionValue);
                            break;
                        case (long)KnowledgeBasePropertiesEntity.OptionEnum.SEARCH_RESULTS_DISPLAY_MODE:
                            // A stored "1" selects the main frame and "-1" clears the selection; a
                            // value outside -1 to 1 makes SelectedIndex throw
                            // ArgumentOutOfRangeException.
                            SearchDisplayModeRadioButtonList.SelectedIndex = int.Parse(row.OptionValue);
                            break;
                        default:
                            break;
                    }
                }

            }
        }

		protected override void OnInit(EventArgs e) {
			PopupBase popup = (PopupBase)this.Page;
			// Subscribing in OnInit ties saving to the popup's SaveData event.
			popup.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);

			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		private void PopupBase_SaveData(object sender, EventArgs e) {
			this.SaveData();
		}

		/// <summary>
		/// Values are written in the same form the load code parses. For example, Checked gives
		/// "True" or "False", and SelectedIndex gives "0", "1" or "-1" when nothing is selected.
		/// </summary>
		private void SaveData() {
			PopupBase popup = (PopupBase)this.Page;
			// Business factory entity manager
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);

			OptionsEntity entity = (OptionsEntity)manager.CreateEmptyEntity();
			
			entity.AddOptionsRow((long)KnowledgeBasePropertiesEntity.OptionEnum.PUBLIC_KNOWLEDGE_BASE, "", 
				PublicKnowledgeBaseCheckBox.Checked.ToString());
			entity.AddOptionsRow((long)KnowledgeBasePropertiesEntity.OptionEnum.ALLOW_INDEXING, "", 
				AllowIndexingCheckBox.Checked.ToString());
            entity.AddOptionsRow((long)KnowledgeBasePropertiesEntity.OptionEnum.SEARCH_RESULTS_DISPLAY_MODE, "",
                SearchDisplayModeRadioButtonList.SelectedIndex.ToString());
			popup.PopupEntity = entity;
			// The new entity is handed to the popup with the saving flag set to true.
			popup.SaveingPopupEntity = true;
		}

    }
}
