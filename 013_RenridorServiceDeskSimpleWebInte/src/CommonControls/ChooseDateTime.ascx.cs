/*
 * A date-and-time picker made of a text box and an image button that opens ChooseDateTimePopup.
 * The chosen date is kept in view state under a key built from the enum name plus the control's
 * UniqueID. Setting SelectedDate also updates the text and rebuilds the button's popup script.
 * Page_Load applies any date the popup sent back, and DateTime.MinValue means no date.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls {
	public class ChooseDateTime : ControlBase {
		protected System.Web.UI.WebControls.TextBox ContentTextBox;
        public System.Web.UI.WebControls.ImageButton FindImageButton;

        private enum VievStateEnum
        {
            SelectedDate
        }

        private void Page_Load(object sender, System.EventArgs e) {
            if(!IsPostBack) {
                this.FindImageButton.ImageUrl = "../Images/find_item.gif";
                // On first load with nothing stored, assigning MinValue runs the setter, so the
                // text box and the button's onclick script still get set.
                if(System.DateTime.MinValue == this.SelectedDate) {
                    SelectedDate = System.DateTime.MinValue;
                }
            }
            // MinValue means the popup returned nothing, so only a real date replaces the current
            // value.
            DateTime selectedDate = ChooseDateTimePopup.ReadDataIfAvailable(this.UniqueID, this);
            if(DateTime.MinValue != selectedDate) {
                SelectedDate = selectedDate;
                Text=selectedDate.ToString();
            }
        }

        //text
        public string Text {
            get {
                return ContentTextBox.Text;
            }
            set {
                ContentTextBox.Text = value;
            }
        }

        //value
        public DateTime SelectedDate {
            get {
                // Returns MinValue when nothing is stored, which is how "no date" is represented
                // throughout.
                object obj = this.ViewState[VievStateEnum.SelectedDate.ToString()+this.UniqueID];
                if(obj is DateTime) {
                    return (DateTime)obj;
                }
                else {
                    return DateTime.MinValue;
                }
            }
            set {
                this.ViewState[VievStateEnum.SelectedDate.ToString()+this.UniqueID] = value;
                Text=value.ToString();
                // The script carries the current value, so the popup opens on the date already
                // chosen.
                this.FindImageButton.Attributes["onclick"] = ChooseDateTimePopup.BuildShowPopupScript(this.UniqueID, value, this);
            }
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
