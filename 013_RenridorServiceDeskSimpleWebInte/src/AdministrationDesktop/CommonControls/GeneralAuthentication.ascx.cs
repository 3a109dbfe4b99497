/*
 * An authentication settings panel inside a popup. On the first request it reads option rows
 * through the options entity manager, sets the domain-selection check box, and fills a list box
 * from a semicolon-separated domain list. The add and delete buttons edit that list box on
 * postbacks without touching the store. When the host PopupBase raises SaveData, the control
 * appends two option rows to the popup's OptionsEntity. One holds the check box state as text, and
 * the other holds the list items joined with semicolons, the same format it reads back.
 */
using System ;
using System.ComponentModel ;
using System.Web ;
using System.Web.UI.WebControls ;
using System.Web.UI.HtmlControls ;

using JaltaZo ;
using Renridor.ServiceDesk.BusinessProcesses ;
using Renridor.ServiceDesk.BusinessEntities ;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for GeneralAuthentication.
	/// </summary>
	public class GeneralAuthentication : ControlBase
	{
		#region Control Declarations

		
		protected System.Web.UI.WebControls.Label AddDomainSectionLabel;
		protected System.Web.UI.WebControls.Label NewDomainLabel;
		protected System.Web.UI.WebControls.Label DomainListLabel;
		protected System.Web.UI.WebControls.CheckBox EnableDomainSelectionCheckBox;
		protected System.Web.UI.WebControls.Button AddDomainButton;
		protected System.Web.UI.WebControls.Button DeleteDomainButton;
		protected System.Web.UI.WebControls.ListBox DomainsListbox;
		protected System.Web.UI.WebControls.TextBox NewDomainTextbox;
		#endregion

		#region Page Events

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Options are read only on the first request; afterwards the list box and check box
			// keep user edits across postbacks until SaveData collects them.
			if (!IsPostBack)
			{
				this.AddDomainSectionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.AddDomainTitleLabel); 
				this.NewDomainLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.NewDomainLabel); 
				this.DomainListLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ActiveDomainsLabel); 
				this.AddDomainButton.Text = this.GetLanguageLabel(LanguageLabelEnum.AddDomainButton); 
				this.EnableDomainSelectionCheckBox.Text = this.GetLanguageLabel(LanguageLabelEnum.EnableDomainAuthenticationLabel); 
				this.DeleteDomainButton.Text = this.GetLanguageLabel(LanguageLabelEnum.DeleteDomainButton);

				// Get domains from database and populate listbox
				IBusinessService service = BusinessFactory.CreateService();
				IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);

				// Both criteria entities hold one row with ID 0 and empty strings; the loop below
				// picks the wanted options out of the returned rows by OptionID and ignores the
				// rest.
				OptionsEntity options1 = (OptionsEntity)entityManager.CreateEmptyEntity();
				options1.AddOptionsRow(0,"","");

				OptionsEntity options2 = (OptionsEntity)entityManager.CreateEmptyEntity();
				options2.AddOptionsRow(0,"","");

				FindEntityData findEntityData = new FindEntityData(options2,options1);

				OptionsEntity foundOptions = (OptionsEntity)entityManager.FindEntity(findEntityData);

				foreach(OptionDataSet.OptionsRow optionRow in foundOptions.Options.Rows)
				{
					if((long)OptionsEntityEnum.EnableDomainSelection == optionRow.OptionID)
					{
						// bool.Parse accepts "True" or "False" in any letter case and throws
						// FormatException on other text; SaveData writes Checked.ToString(), which
						// parses back.
						this.EnableDomainSelectionCheckBox.Checked = bool.Parse(optionRow.OptionValue);
					}
					else if((long)OptionsEntityEnum.DomainSelectionList == optionRow.OptionID)
					{
						// Empty pieces from Split are skipped, so a stored "a;;b;" yields the two
						// items a and b.
						foreach(string domain in optionRow.OptionValue.Split(';'))
						{
							if(null != domain && string.Empty != domain)
							{
								this.DomainsListbox.Items.Add(domain);
							}
						}
					}
				}

			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			// capture popup base
			PopupBase page = (PopupBase)this.Page;
			page.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DeleteDomainButton.Click += new System.EventHandler(this.DeleteDomainButton_Click);
			this.AddDomainButton.Click += new System.EventHandler(this.AddDomainButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#endregion

		#region Popup Events
	
		// handle popup base events
		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			SaveData();
		}

		private void SaveData()
		{
			// PopupEntity must be an OptionsEntity; otherwise the as-cast gives null and adding a
			// row throws. Rows are only appended to that entity here; this method writes nothing
			// to the store itself.
			PopupBase pageSaveData = this.Page as PopupBase;
			OptionsEntity optionsEntity = pageSaveData.PopupEntity as OptionsEntity;

			optionsEntity.AddOptionsRow((long)OptionsEntityEnum.EnableDomainSelection,"",this.EnableDomainSelectionCheckBox.Checked.ToString());

			// The first flag puts a separator only between items: list items a and b become "a;b",
			// and an empty list becomes an empty string.
			bool first = true;
			System.Text.StringBuilder domainString = new System.Text.StringBuilder();
			
			foreach(ListItem domain in this.DomainsListbox.Items)
			{
				if(!first)
				{
					domainString.Append(";");
				}
				else
				{
					first = false;
				}
				domainString.Append(domain.Text);				
			}

			optionsEntity.AddOptionsRow((long)OptionsEntityEnum.DomainSelectionList,"",domainString.ToString());
			
		}

		#endregion

		#region From Elements

		private void AddDomainButton_Click(object sender, EventArgs e)
		{
			// Blank or whitespace-only input is ignored and left in the text box.
			if(this.NewDomainTextbox.Text.Trim() == string.Empty)
			{
				return;
			}

			foreach(ListItem item in this.DomainsListbox.Items)
			{
				// The comparison is case-insensitive on trimmed text, so "Corp" is rejected when "
				// corp" is already listed; the text box then keeps its content.
				if(string.Compare(item.Text.Trim(),this.NewDomainTextbox.Text.Trim(),true) == 0)
				{
					return;
				}
			}
			
			this.DomainsListbox.Items.Add(this.NewDomainTextbox.Text.Trim());
			this.NewDomainTextbox.Text = string.Empty;
		}

		private void DeleteDomainButton_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and then nothing happens. Otherwise
			// the item at SelectedIndex is removed, and the removal reaches the options only when
			// SaveData runs.
			if(-1 != this.DomainsListbox.SelectedIndex)
			{
				this.DomainsListbox.Items.RemoveAt(this.DomainsListbox.SelectedIndex);
			}
		}

		#endregion

	}
}
