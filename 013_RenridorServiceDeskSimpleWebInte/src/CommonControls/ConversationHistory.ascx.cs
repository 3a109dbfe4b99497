/*
 * Builds the conversation history shown for an incident. SetDataSource reads each history record
 * of the incident and turns it into a list item with a title, prompt and resolution text, and
 * attachment links, then adds it to ConversationHistoryRichItemList. A record becomes an item only
 * if it has text or attachments. A prompt is repeated only when it differs from the one shown
 * before. The items are reversed at the end, and if none were produced, one explanation item is
 * shown instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;


namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls {
	public class ConversationHistory : ControlBase {
		protected RichItemList ConversationHistoryRichItemList;

		private void Page_Load(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The return value is the list's Visible flag, which both the per-record path and the
		/// empty fallback set to true.
		/// </summary>
		public bool SetDataSource(IncidentEntity entity) {
			// Holds the last description that was shown, so an unchanged description on a later
			// record is not shown again.
			string prompt = string.Empty;
			// True only for the first history record, which alone can get the combined creator and
			// service-user title and always shows a non-empty description.
			bool first = true;
			IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);
			IEntityManager attachmentManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);


			foreach(long e in entity.GetChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory)) {
				HiddenDownloadFrame.AttachFrame();
			
				// FindEntity takes a list of IDs, so the single record ID is wrapped in one; only
				// row 0 of the result is read below.
				ArrayList arrlst = new ArrayList();
				arrlst.Add(e);
				IncidentHistoryEntity history = (IncidentHistoryEntity)em.FindEntity(arrlst);
				
				RichItemListItem newItem = new RichItemListItem();
				// On the first record, when the creator and service user differ, the title joins
				// both names with a localized label; if the creator ID is 1, only the service user
				// is named.
				if(first && history.IncidentHistory[0].CreatedByUserID != history.IncidentHistory[0].ServiceUserID) {
					if(history.IncidentHistory[0].CreatedByUserID != 1L) {
						newItem.Title=history.IncidentHistory[0].CreatedByUser + GetLanguageLabel(LanguageLabelEnum.ConversatioHistoryOnText) + history.IncidentHistory[0].ServiceUser;
					}
					else {
						newItem.Title=history.IncidentHistory[0].ServiceUser;					
					}
				} 
				else {
					newItem.Title=history.IncidentHistory[0].CreatedByUser;					
				}
				string tmpStr1 = history.IncidentHistory[0].Description.Trim();
				string tmpStr2 = history.IncidentHistory[0].Resolution.Trim();

				bool isTmpStr1Html = IsHTML(tmpStr1);
				bool isTmpStr2Html=IsHTML(tmpStr2);
				// For example, descriptions "A", "A", "B" on consecutive records show A, skip the
				// second, then show B; an empty description never replaces prompt.
				if((first || prompt != tmpStr1) && tmpStr1 != null && String.Empty != tmpStr1) {
					prompt = tmpStr1;
					if(String.Empty != tmpStr1) {
						newItem.Text += "<b>" + GetLanguageLabel(LanguageLabelEnum.ConversatioHistoryPromptText) + ":</b><br>";
						if(isTmpStr1Html) {
							// Both branches encode the text and turn only CRLF pairs into <br>, so
							// a lone LF stays as it is.
							newItem.Text+=HttpUtility.HtmlEncode(tmpStr1).Replace("\r\n","<br>");
						}
						else {
							newItem.Text+=HttpUtility.HtmlEncode(tmpStr1).Replace("\r\n","<br>");
						}
					}
					// The resolution follows the prompt, with a paragraph break when a prompt was
					// written.
					if(String.Empty != tmpStr2) {
						if(String.Empty != tmpStr1) {
							newItem.Text += "<p>";
						}
						newItem.Text += "<b>" + GetLanguageLabel(LanguageLabelEnum.ConversatioHistoryResolutionText) + ":</b><br>";
						if(isTmpStr2Html) {
							newItem.Text+=HttpUtility.HtmlEncode(tmpStr2).Replace("\r\n","<br>");
						}
						else {
							newItem.Text+=HttpUtility.HtmlEncode(tmpStr2).Replace("\r\n","<br>");
						}

					}
				}
				else {
					// When the prompt is skipped, only the resolution is written.
					if(String.Empty != tmpStr2) {
						newItem.Text += "<b>" + GetLanguageLabel(LanguageLabelEnum.ConversatioHistoryResolutionText) + ":</b><br>";
							if(isTmpStr2Html) {
								newItem.Text+=HttpUtility.HtmlEncode(tmpStr2).Replace("\r\n","<br>");
							}
							else {
								newItem.Text+=HttpUtility.HtmlEncode(tmpStr2).Replace("\r\n","<br>");
							}
					}
				}
				ArrayList attachIdArrayList = history.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
				// A record with no text and no attachments is dropped, but first is still cleared
				// below, so the special title cannot move to a later record.
				if(newItem.Text != null && 0 < newItem.Text.Length || 0 < attachIdArrayList.Count) {
					newItem.Date=history.IncidentHistory[0].ModifiedOn.ToString();
					AttachmentEntity attEnt = (AttachmentEntity)attachmentManager.FindEntity(attachIdArrayList);
					bool first1 = true;
					StringBuilder sb = new StringBuilder();
					// Each attachment is written as a clickable span between encoded angle
					// brackets, with its onclick script built by HiddenDownloadFrame; the label
					// comes only before the first.
					foreach(AttachmentDataSet.AttachmentRow attRow in attEnt.Attachment.Rows) {
						if(first1) {
							sb.Append (GetLanguageLabel(LanguageLabelEnum.AttachmentsText));
							first1=false;
						}
						sb.Append(" ");
						sb.Append("&lt;");
						sb.Append("<span style=\"cursor:hand; color:#0000ff\" onclick=\"");
						sb.Append(HiddenDownloadFrame.BuildDownloadFileScript(attRow.AttachmentID));
						sb.Append("\"");
						sb.Append(">");
						sb.Append(HttpUtility.HtmlEncode(attRow.AttachmentName));
						sb.Append("</span>");
						sb.Append("&gt;");
					}
					newItem.AttachmentList = sb.ToString();
					ConversationHistoryRichItemList.ItemsArrayList.Add(newItem);
					ConversationHistoryRichItemList.Visible=true;					
					ConversationHistoryRichItemList.Title = GetLanguageLabel(LanguageLabelEnum.ConversationHistoryTitle);
				}
				first=false;
			}
			
			if(0 == ConversationHistoryRichItemList.ItemsArrayList.Count) {
				RichItemListItem newItem = new RichItemListItem();
				newItem.Title=GetLanguageLabel(LanguageLabelEnum.ConversationHistoryExplanationTitle);
				newItem.Text=GetLanguageLabel(LanguageLabelEnum.ConversationHistoryExplanation);
				ConversationHistoryRichItemList.ItemsArrayList.Add(newItem);
				ConversationHistoryRichItemList.Visible=true;					
				ConversationHistoryRichItemList.Title = GetLanguageLabel(LanguageLabelEnum.ConversationHistoryTitle);
			}
			else {
				// Reversing the items puts the last record returned at the top.
				ConversationHistoryRichItemList.ItemsArrayList.Reverse();
			}
			return ConversationHistoryRichItemList.Visible;
		}

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

		/// <summary>
		/// Returns true only when the first character that is not a space, CR or LF is '&lt;'. Tabs
		/// count as content, so "\t&lt;b&gt;" gives false, and empty or blank strings give false.
		/// </summary>
		private bool IsHTML(string str) {
			foreach(char c in str.ToCharArray()) {
				if(' '==c || '\n'==c || '\r'==c) {
					continue;
				}
				else if('<'==c) {
					return true;
				}
				else {
					return false;
				}
			}
			return false;
		}
	}
}
