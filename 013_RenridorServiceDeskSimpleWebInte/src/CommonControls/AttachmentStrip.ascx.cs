/*
 * Shows a list of uploaded attachments as download links, plus a button that opens an upload
 * popup. The list of attachment keys lives in view state under the UploadedFiles key. On each
 * load, the popup's result is read from session storage through PopupDataReader and, when present,
 * replaces that list. OnPreRender then looks up the attachment rows for whatever list is current,
 * renders them into a label, and rebuilds the button's onclick script from the same list. The
 * popup therefore always opens with the latest files, and the name UploadAttachements ties the
 * popup call to the session read.
 */
using System;
using System.Text;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	public class AttachementStrip : ControlBase {
		protected System.Web.UI.WebControls.Label AttachementsLabel;
		protected System.Web.UI.WebControls.Label AttachementListLabel;
		protected System.Web.UI.WebControls.Button UploadAttachementsButton;

        private enum ViewStateEnum {
            UploadedFiles,
            EnableAttachmentUpload
        }

        public enum ParameteresEnum {
            UploadAttachements 
        }

        /// <summary>
        /// Never returns null: when nothing usable is stored, it puts a new empty ArrayList into
        /// view state and returns it. Items callers add are kept in view state across postbacks.
        /// </summary>
        public ArrayList AttachmentsArrayList {
            get {
                object obj = this.ViewState[ViewStateEnum.UploadedFiles.ToString()];
                if(obj is ArrayList) {
                    return obj as ArrayList;
                }
                else {
                    ArrayList al = new ArrayList();
                    this.ViewState[ViewStateEnum.UploadedFiles.ToString()] = al;
                    return al;
                }
            }
        }

        private void Page_Load(object sender, System.EventArgs e) {
            HiddenDownloadFrame.AttachFrame();
            // The reader is keyed by the page's unique session id. LoadDataFromSession is given
            // the same name passed to BuildShowPopup, so only data sent back for this strip's
            // popup is picked up.
            PopupDataReader reader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
            if(reader.LoadDataFromSession(ParameteresEnum.UploadAttachements.ToString())) {
                // A null list from the popup resets the strip to an empty list instead of keeping
                // the old files.
                ArrayList attachedFiles = (ArrayList)reader.Data[UploadFilePopup.PopupParametersEnum.UploadedFiles];
                if(null != attachedFiles) {
                    this.ViewState[ViewStateEnum.UploadedFiles.ToString()] = attachedFiles;
                    UploadAttachementsButton.Attributes.Add("onclick", UploadFilePopup.BuildShowPopup(ParameteresEnum.UploadAttachements.ToString(),((PageBase)this.Page).UniquePageSessionId,attachedFiles));
                }
                else {
                    this.ViewState[ViewStateEnum.UploadedFiles.ToString()] = new ArrayList();
                }
            }
            if(!IsPostBack) {
                UploadAttachementsButton.Text = GetLanguageLabel(LanguageLabelEnum.AttachmentsAttachFilesButtonText);
                AttachementsLabel.Text=GetLanguageLabel(LanguageLabelEnum.AttachmentsText);
            }
        }

        /// <summary>
        /// Defaults to true when no value has been stored, so the upload button shows unless a
        /// caller turns it off.
        /// </summary>
        public bool EnableAttachmentUpload {
            get {
                object obj = this.ViewState[ViewStateEnum.EnableAttachmentUpload.ToString()];
                if(obj is bool) {
                    return (bool)obj;
                }
                return true;
            }
            set {
                this.ViewState[ViewStateEnum.EnableAttachmentUpload.ToString()]=value;
            }
        }


        public void SetStyles(string strTitleStyleName) {
            this.AttachementsLabel.CssClass=strTitleStyleName;
        }

        /// <summary>
        /// With an empty list it clears the label and skips the entity lookup. Otherwise every
        /// attachment becomes a nowrap span wrapped in &amp;lt; and &amp;gt; characters, and
        /// clicking it runs the download-frame script for that attachment's id. Names are
        /// HTML-encoded before they are inserted into the markup.
        /// </summary>
        private void UpdateAttachementList() {
            if(AttachmentsArrayList.Count!=0) {
                IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);
                StringBuilder sb = new StringBuilder();
                int idx=0;
                // The whole key list is passed in one call, and the resulting entity's Attachment
                // table supplies the rows.
                AttachmentEntity attEnt = (AttachmentEntity)em.FindEntity(this.AttachmentsArrayList);
				foreach(AttachmentDataSet.AttachmentRow attRow in attEnt.Attachment.Rows) {
                    sb.Append(" <nobr>&lt;");
                    sb.Append("<span style=\"cursor:hand; color:#0000ff\" onclick=\"");
                    // idx counts the loop's rows, so Attachment[idx] is the same row as attRow.
                    sb.Append(HiddenDownloadFrame.BuildDownloadFileScript(attEnt.Attachment[idx].AttachmentID));
                    sb.Append("\"");
                    sb.Append(">");
                    sb.Append(HttpUtility.HtmlEncode(attRow.AttachmentName));
                    sb.Append("</span>");
                    sb.Append("&gt;</nobr>");
                    idx++;
                }
                AttachementListLabel.Text = sb.ToString();
            }
            else {
                AttachementListLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// This runs after Page_Load, so the list rendered here and the one passed to the popup
        /// script include any files the popup returned on this request.
        /// </summary>
        protected override void OnPreRender(EventArgs e) {
            UpdateAttachementList();
            UploadAttachementsButton.Visible = EnableAttachmentUpload;
            UploadAttachementsButton.Attributes.Add("onclick", UploadFilePopup.BuildShowPopup(ParameteresEnum.UploadAttachements.ToString(),((PageBase)this.Page).UniquePageSessionId,this.AttachmentsArrayList));
            base.OnPreRender (e);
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
    }
}
