/*
 * Builds the button set of a grid toolbar and turns its clicks into events for the hosting page.
 * Generate picks a layout from a GeneralGridToolbarEnum value and clears the shared Toolbar MT. It
 * fills MT directly or through the SetDefault helpers, trims buttons by the logged-in user's type,
 * permissions or licence, and may append an Export button. Buttons that post back carry IDs taken
 * from enum member names, and MainToolbar_ButtonClick matches the clicked button's ID against
 * those names to raise an event. Other buttons act on the client through popup scripts in their
 * onclick attribute. MT must be assigned before OnInit, and Generate needs a Page, since many
 * branches cast it to PageBase or PopupBase.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using Renridor.ServiceDesk.SimpleWebInterface.Printing;
using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop; 

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
    /// <summary>
    /// Exposes two families of events. The EventHandler ones (OnNew and the rest) fire for button
    /// IDs taken from ToolbarCommandsEnum and pass on the original sender and arguments. The
    /// GridToolbarEventHandler ones fire for IDs taken from ToolbarEventsEnum and get MT as their
    /// only argument. Subscribing is optional: a click whose event has no subscriber does nothing.
    /// A page must subscribe to the family that matches the IDs of the layout it asked for, because
    /// the same visible action can use either family depending on the branch.
    /// </summary>
    public class GeneralGridToolbar : ControlBase
    {
        /// <summary>
        /// Raised when the clicked button's ID is CreateWorkOrder. Besides the WorkingOrderPopup
        /// button, the New buttons of ServicesDesktop, ServiceLevelsDesktop and
        /// ServiceLevelAgreementsDesktop carry that ID too, so a postback from any of those four
        /// layouts lands in this one event rather than in OnNew.
        /// </summary>
        public event GridToolbarEventHandler CreateWorkOrder;
        /// <summary>
        /// Raised only by the single button of the ServiceMembersSLAPopUp layout, the one place
        /// where a button ID is set to CreateServiceMemberSLA.
        /// </summary>
        public event GridToolbarEventHandler CreateServiceMemberSLA;

        public event GridToolbarEventHandler AddExistingItem;
        /// <summary>
        /// Raised by the Remove Selected or Delete buttons of EmailWaitingListDesktop,
        /// EmailBlockedSendersPopup, WorkingOrderPopup and LanguageManagementPopUp, which share the
        /// DeleteSelectedItems ID. Desktop layouts use the Delete command ID instead and raise
        /// OnDelete.
        /// </summary>
        public event GridToolbarEventHandler DeleteSelectedItems;

        /// <summary>
        /// Raised by the first button of the EmailWaitingListDesktop layout, whose onclick first
        /// shows a confirmation popup.
        /// </summary>
        public event GridToolbarEventHandler BlockSelectedAddresses;

        /// <summary>
        /// Raised by the refresh buttons of EmailWaitingListDesktop, EmailBlockedSendersPopup and
        /// LanguageManagementPopUp, whose ID is RefreshGrid. Every other layout gives its refresh
        /// button the Refresh command ID, which raises OnRefresh instead, so a page must subscribe
        /// to the one its layout uses.
        /// </summary>
        public event GridToolbarEventHandler RefreshGrid;

        /// <summary>
        /// The four language events are raised only by buttons of the LanguageManagementPopUp
        /// layout. Each button ID is the ToolbarEventsEnum name of the same spelling.
        /// </summary>
        public event GridToolbarEventHandler ImportLanguages;
        public event GridToolbarEventHandler ExportSelectedLanguages;
        public event GridToolbarEventHandler EnableSelectedLanguages;
        public event GridToolbarEventHandler DisableSelectedLanguages;

        /// <summary>
        /// Only the member names matter in this file: each name becomes a button ID through
        /// ToString and is compared back as a string in MainToolbar_ButtonClick, and the numbers
        /// are not read. Renaming a member changes the ID and the dispatch together. Names must
        /// stay distinct from those in ToolbarEventsEnum, because both sets are matched against the
        /// same ID field.
        /// </summary>
        public enum ToolbarCommandsEnum
        {
            New    = 0,
            Delete = 1,
            Print  = 2,
            Add    = 3,
            Remove = 4,
            Refresh= 5,
            Export = 6,
            DropDownListChange = 7
        }

        /// <summary>
        /// Same convention as ToolbarCommandsEnum: each name becomes a button ID. The dispatcher
        /// raises the GridToolbarEventHandler event of the same name when a button with that ID is
        /// clicked.
        /// </summary>
        private enum ToolbarEventsEnum
        {
            CreateWorkOrder = 0,
            CreateServiceMemberSLA = 1,

            AddExistingItem = 2,
            DeleteSelectedItems = 3,

            BlockSelectedAddresses = 4,

            RefreshGrid = 5,

            ImportLanguages = 6,
            ExportSelectedLanguages = 7,
            EnableSelectedLanguages = 8,
            DisableSelectedLanguages = 9
        }


        /// <summary>
        /// These events get the clicked button as sender and the click's EventArgs. The dispatcher
        /// wraps OnPrint and OnExport in try/catch and shows an error popup on failure. Exceptions
        /// from the other handlers propagate to the page.
        /// </summary>
        public event EventHandler OnNew;
        public event EventHandler OnDelete;
        public event EventHandler OnPrint;
        public event EventHandler OnAdd;
        public event EventHandler OnRemove;
        public event EventHandler OnRefresh;
        public event EventHandler OnExport;
	
	    /// <summary>
	    /// The toolbar that every method clears, fills and reads by index. It starts null, and
	    /// OnInit subscribes to its ButtonClick through InitializeComponent, so it has to be
	    /// assigned before initialisation or that subscription throws NullReferenceException.
	    /// </summary>
	    public Toolbar                      MT = null		;


        /// <summary>
        /// Runs on every Load, including postbacks, once InitializeComponent has wired it. It
        /// applies ToolBarStyle to MT as it stands at that moment.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            ToolBarStyle.SetStyles(this.MT);
        }

        /// <summary>
        /// Clears MT and adds exactly two buttons in a fixed order: Add at index 0 and Remove at
        /// index 1. The popup branches of Generate fetch them with FlatIndexItem(0) and (1) and may
        /// drop both with two RemoveAt(0) calls, so this order must not change. param must be a
        /// StandardEditToolbarParam or the cast throws InvalidCastException.
        /// </summary>
        private void SetDefaultItemInPopUpToolBar(object param)
        {
            // Clearing first means that calling this again replaces the buttons rather than
            // doubling them.
            MT.Items.Clear();
            StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

            ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
            btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
            btnAdd.ImageUrl = "../Images/newdocument1.gif";
            // A read-only toolbar disables both buttons instead of removing them, so the indexes
            // that callers rely on stay the same.
            btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
            // Add works on the client: its onclick opens a modal popup at AddPopupUrl with
            // AddPopupParameters under the name AddPopupName, tied to the page's
            // UniquePageSessionId. The cast requires the hosting page to be a PageBase.
            btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
            MT.Items.Add(btnAdd);

            // Remove has no client script. Its ID, Remove, makes the dispatcher raise OnRemove
            // when its ButtonClick reaches the server.
            ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
            btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
            btnRemove.ImageUrl = "../Images/remove2.gif";
            btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
            MT.Items.Add(btnRemove);
        }

        /// <summary>
        /// Builds the same Add/Remove pair, in the same order and under the same param rules, as
        /// SetDefaultItemInPopUpToolBar. BusinessUnitSLAsPopup, BusinessUnitChildrenPopup and
        /// UserBusinessUnitsPopup call this one and then relabel index 0 and 1.
        /// </summary>
        private void SetDefaultItemInGenericPopUpToolBar(object param)
        {
            MT.Items.Clear();
            StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

            ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
            btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
            btnAdd.ImageUrl = "../Images/newdocument1.gif";
            btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
            btnAdd.Attributes.Add("onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
            MT.Items.Add(btnAdd);

            ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
            btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
            btnRemove.ImageUrl = "../Images/remove2.gif";
            btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
            MT.Items.Add(btnRemove);

        }

        /// <summary>
        /// Clears MT and adds New, Delete and Refresh at indexes 0, 1 and 2. This is the order the
        /// desktop branches of Generate assume when they relabel buttons by FlatIndexItem. param
        /// must be a StandardToolbarParam, otherwise the cast throws.
        /// </summary>
        private void SetDefaultItemInDesktopToolBar(object param)
        {
            MT.Items.Clear();
            StandardToolbarParam toolbarParam = (StandardToolbarParam)param;

            // New carries the New command ID, so a postback from it raises OnNew. Its client
            // script is attached after all three buttons are in place.
            ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
            btnNew.ID = ToolbarCommandsEnum.New.ToString();
            btnNew.ImageUrl = "../Images/newdocument1.gif";
            MT.Items.Add(btnNew);

            ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
            btnDelete.ID = ToolbarCommandsEnum.Delete.ToString();
            // Delete first shows a confirmation popup built from the shared title and message
            // labels. It passes the button's own ID and the control's Parent, where several popup
            // layouts pass MT.ID instead.
            btnDelete.Attributes.Add("onclick", 
                ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                btnDelete.ID, 
                this.Parent));

            btnDelete.ImageUrl = "../Images/16_close.gif";
            MT.Items.Add(btnDelete);

            ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
            btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
            btnRefresh.ImageUrl = "../Images/refresh2.gif";
            // After this Add, MT.Items[0] is still the New button. The next statement relies on
            // that to attach a script opening NewPopupUrl with parameters from
            // PopupBase.BuildRefreshParentParameters for this control.
            MT.Items.Add(btnRefresh);

			((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));

        }

        /// <summary>
        /// Clears MT and leaves only a Refresh button at index 0. The argument is not read.
        /// </summary>
        private void SetDefaultItemInReportDesktopToolBar(object param)
        {
            MT.Items.Clear();

            ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
            btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
            btnRefresh.ImageUrl = "../Images/refresh2.gif";
            MT.Items.Add(btnRefresh);

        }

        /// <summary>
        /// Clears MT and adds only a Refresh button, at index 0; param is not read. IncidentHistory
        /// and AllIncidentsByUser relabel that button afterwards.
        /// </summary>
        private void SetPrintExportRefreshToolBar(object param)
        {
            MT.Items.Clear();
                
            ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
            btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
            btnRefresh.ImageUrl = "../Images/refresh2.gif";
            MT.Items.Add(btnRefresh);

        }

	    /// <summary>
	    /// Compares type against each case in turn, and the first match clears and rebuilds MT, so
	    /// a second call replaces the previous buttons. A type with no branch leaves MT as it was.
	    /// After any branch, an Export button may be appended, and an empty MT hides the whole
	    /// control. Example: GroupMembersPopUp for a Support user on a popup page gets Add and
	    /// Remove, loses both, and ends with zero items and Visible false unless an export name was
	    /// given.
	    /// </summary>
	    public void Generate(GeneralGridToolbarEnum type, object param)
        {
            if(GeneralGridToolbarEnum.GroupMembersPopUp == type)
            {
                // The helper supplies Add at 0, carrying the popup script, and Remove at 1. This
                // branch only changes labels, tooltips and Add's image.
                SetDefaultItemInPopUpToolBar(param);

                ToolbarButton btnAddExisting = (ToolbarButton)MT.Items.FlatIndexItem(0);
                // The Add label is three language labels joined by single spaces.
                btnAddExisting.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " 
                    + GetLanguageLabel(LanguageLabelEnum.CommonExisting) + " " + GetLanguageLabel(LanguageLabelEnum.UserTitle);
                btnAddExisting.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAddExisting.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonAddExistingUserToolTip);

                ToolbarButton btnRemove = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnRemove.Text = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);

                // A new Permissions object is built from the identification manager's LoggedUser
                // on every call, and only its user type is used in this branch.
                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                bool hideToolbar = false;

                // Outside popup pages, only Administrator and Support keep the buttons.
                if(UserEntityEnum.Administrator != loggedUserType && UserEntityEnum.Support != loggedUserType)
                {
                    hideToolbar = true;
                }

                // On a PopupBase page the rule tightens. PrimaryKey 1 or 2 hides the buttons for
                // everybody, and any other key keeps them only for Administrator. So Support keeps
                // them only on a page that is not a PopupBase, and an Administrator keeps them on
                // PrimaryKey 7 but loses them on PrimaryKey 2.
                if(this.Page is PopupBase)
                {
                    PopupBase currentPage = this.Page as PopupBase;
                    if(1 == currentPage.PrimaryKey || 2 == currentPage.PrimaryKey)
                    {
                    //if for admin or bissnes unit - hide
                        hideToolbar = true;
                    }
                    else if(UserEntityEnum.Administrator != loggedUserType)
                    {
                        hideToolbar = true;
                    }
                }

                // Hiding calls RemoveAt(0) twice. The first call drops Add, then Remove shifts to
                // index 0 and the second call drops it, leaving MT empty. The Export button is
                // appended later, so it is not touched.
                if(hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.EmailWaitingListDesktop == type)
            {
                // Built from scratch in this order: Block, a blocked-senders button, Remove
                // Selected and Refresh. param is cast, so it must be a StandardEditToolbarParam,
                // although no field of it is read in this branch.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;
   
                ToolbarExtendedButton btnBlock = new ToolbarExtendedButton();
                // Block's ID comes from ToolbarEventsEnum, so its postback raises
                // BlockSelectedAddresses rather than any On* event.
                btnBlock.ID = ToolbarEventsEnum.BlockSelectedAddresses.ToString();
                btnBlock.ImageUrl = "../Images/addexistingdocument2.gif";
                btnBlock.Text = GetLanguageLabel(LanguageLabelEnum.CommonToolbarBlock);
                btnBlock.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarBlockToolTip);
                // The confirmation popup uses fixed English title and message text rather than
                // language labels, and receives MT.ID rather than the button's ID.
                btnBlock.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.ConfirmationPopup.BuildShowPopupScript(
                    "Add senders to the ignore list",
                    "Are you sure you wish to add selected email addresses to the blocked emails list?", 
                    MT.ID, 
                    this.Parent);
                        
                MT.Items.Add(btnBlock);


                // The variable is reused for a second button that sets no ID. Its action is the
                // BlockedSendersPopup client script, and none of the dispatcher's comparisons
                // match it.
                btnBlock = new ToolbarExtendedButton();
                btnBlock.ImageUrl = "../Images/newwindow1.gif";
                btnBlock.Text = GetLanguageLabel(LanguageLabelEnum.CommonBlockedSendersTitle);
                btnBlock.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarManageBlockedToolTip);
                btnBlock.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.BlockedSendersPopup.BuildShowPopupScript();
                

                MT.Items.Add(btnBlock);

                

                // Posts back as DeleteSelectedItems once the shared confirmation popup has been
                // shown.
                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarEventsEnum.DeleteSelectedItems.ToString();
                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveSelected);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteToolTip);
                btnDelete.Attributes.Add( "onclick", 
                    Renridor.ServiceDesk.SimpleWebInterface.ConfirmationPopup.BuildShowPopupScript(
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    MT.ID, 
                    this.Parent));

                MT.Items.Add(btnDelete);


                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                // The RefreshGrid ID raises the RefreshGrid event, not OnRefresh, so a page using
                // this layout has to subscribe to RefreshGrid.
                btnRefresh.ID = ToolbarEventsEnum.RefreshGrid.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshGrid);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRefresh);
                MT.Items.Add(btnRefresh);
            }
            else if(GeneralGridToolbarEnum.EmailBlockedSendersPopup == type)
            {
                // Only Remove Selected and Refresh. Neither has a client script, so each click
                // goes straight to DeleteSelectedItems or RefreshGrid with no confirmation. param
                // is not read.
                MT.Items.Clear();
                
                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarEventsEnum.DeleteSelectedItems.ToString();
                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveSelected);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRemoveEntryFromBlockedSendersToolTip);
                MT.Items.Add(btnDelete);


                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarEventsEnum.RefreshGrid.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshGrid);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRefresh);
                MT.Items.Add(btnRefresh);
            }
            else if(GeneralGridToolbarEnum.BuyssinessUnitMembersPopUp == type)
            {
                // Same Add/Remove pair and relabelling as GroupMembersPopUp, but with no
                // permission check. Both buttons stay for every user type, and only
                // ToolbarIsReadOnly can disable them.
                SetDefaultItemInPopUpToolBar(param);

                ToolbarButton btnAddExisting = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnAddExisting.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.CommonExisting) + " " + GetLanguageLabel(LanguageLabelEnum.UserTitle);
                btnAddExisting.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAddExisting.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonAddExistingToolTip);

                ToolbarButton btnRemove = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnRemove.Text = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);
            }
            else if(GeneralGridToolbarEnum.LicenseNamedUsersPopUp == type)
            {
                // Relabels the helper's pair like the group case, with its own tooltip for Add.
                // The permission rule below differs from the group one.
                SetDefaultItemInPopUpToolBar(param);

                ToolbarButton btnAddExisting = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnAddExisting.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.CommonExisting) + " " + GetLanguageLabel(LanguageLabelEnum.UserTitle);
                btnAddExisting.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAddExisting.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignUserToLicenseToolTip);

                ToolbarButton btnRemove = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnRemove.Text = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);

                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                bool hideToolbar = false;

                // Away from popup pages, Administrator and Support keep the buttons.
                if(UserEntityEnum.Administrator != loggedUserType && UserEntityEnum.Support != loggedUserType)
                {
                    hideToolbar = true;
                }

                // On any PopupBase page only Administrator keeps them; PrimaryKey is not consulted
                // in this branch. A Support user therefore keeps them only on a page that is not a
                // PopupBase.
                if(this.Page is PopupBase)
                {
                    if(UserEntityEnum.Administrator != loggedUserType)
                    {
                        hideToolbar = true;
                    }
                }


                // Two RemoveAt(0) calls empty the two-button toolbar, as in the group branch.
                if(hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.ServiceMembersSLAPopUp == type)
            {
                // One button, built directly. Its ID CreateServiceMemberSLA raises the event of
                // that name. It has no client script, is disabled when ToolbarIsReadOnly is set,
                // and is not subject to any permission check.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;
   
                ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
                btnNew.ID = ToolbarEventsEnum.CreateServiceMemberSLA.ToString();
                btnNew.ImageUrl = "../Images/newdocument1.gif";
                btnNew.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " 
                    + GetLanguageLabel(LanguageLabelEnum.CommonCreate) + " " + GetLanguageLabel(LanguageLabelEnum.SLATitle);
                btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateSLAToolTip);
                MT.Items.Add(btnNew);

            }
            else if(GeneralGridToolbarEnum.SLAMembersBusinessUnitsPopUp == type)
            {
                // Builds its own Add/Remove pair instead of using a helper, so it can give Add the
                // add-existing image and labels from the start.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

                ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
                btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
                btnAdd.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
                // As in the helpers, Add opens the modal popup described by the param fields, and
                // the page must be a PageBase for the session id.
                btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
                btnAdd.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.CommonExisting) + " " + GetLanguageLabel(LanguageLabelEnum.CommonBusinessUnit);
                btnAdd.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonAddExistingToolTip);
                MT.Items.Add(btnAdd);

                ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
                btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
                btnRemove.ImageUrl = "../Images/remove2.gif";
                btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnRemove.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);
                MT.Items.Add(btnRemove);

                // Only the user type matters here. The page type and its PrimaryKey are not
                // consulted.
                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                // Any user other than Administrator loses both buttons on every page. The two
                // RemoveAt(0) calls clear index 0 and then the shifted Remove.
                if(UserEntityEnum.Administrator != loggedUserType)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if (GeneralGridToolbarEnum.BusinessUnitSLAsPopup == type)
            {
                // The generic helper builds the pair, and this branch relabels it. Neither this
                // branch nor the next two trims buttons by permission.
                SetDefaultItemInGenericPopUpToolBar(param);

                ToolbarButton btnAddExisting = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnAddExisting.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.CommonExisting) + " " + GetLanguageLabel(LanguageLabelEnum.SLATitle);
                btnAddExisting.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAddExisting.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignSLAToolTip);

                ToolbarButton btnRemove = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnRemove.Text = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);
            }
            else if (GeneralGridToolbarEnum.BusinessUnitChildrenPopup == type)
            {
                SetDefaultItemInGenericPopUpToolBar(param);

                ToolbarButton btnAddExisting = (ToolbarButton)MT.Items.FlatIndexItem(0);
                // Text and tooltip here are assembled from different label combinations; only
                // labels and image change, not the buttons' behaviour.
                btnAddExisting.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.CommonChildBusinessUnit);
                btnAddExisting.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAddExisting.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.CommonExisting) + " " + GetLanguageLabel(LanguageLabelEnum.BusinessUnitTitle);

                ToolbarButton btnRemove = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnRemove.Text = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);
            }
            else if (GeneralGridToolbarEnum.UserBusinessUnitsPopup == type)
            {
                SetDefaultItemInGenericPopUpToolBar(param);

                ToolbarButton btnAddExisting = (ToolbarButton)MT.Items.FlatIndexItem(0);
                // Unlike its two siblings, this branch keeps the helper's newdocument image on Add
                // and changes only texts.
                btnAddExisting.Text  = GetLanguageLabel(LanguageLabelEnum.CommonAdd) + " " + GetLanguageLabel(LanguageLabelEnum.BusinessUnitTitle);
                btnAddExisting.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignUserToBusinessUnitAddExistingToolTip);

                ToolbarButton btnRemove = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnRemove.Text = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);
            }
            else if (GeneralGridToolbarEnum.RoleMembersPopUp == type)
            {
                MT.Items.Clear();
                // param is read with as rather than a cast, and ToolbarIsReadOnly is not
                // consulted, so both buttons stay enabled whatever the param says.
                StandardEditToolbarParam toolbarParam = param as StandardEditToolbarParam;

                ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
                btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
                btnAdd.ImageUrl = "../Images/addexistingdocument2.gif";

                // Add opens the modal popup from the param fields like the other add buttons.
                btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));

                btnAdd.Text  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAddLicense);
                btnAdd.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignLicenceToUserGroupAddExisting);
                MT.Items.Add(btnAdd);

                ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
                btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
                btnRemove.ImageUrl = "../Images/remove2.gif";
                btnRemove.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveToolTip);
                MT.Items.Add(btnRemove);

                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                bool hideToolbar = false;

                // Administrator and Support keep the buttons.
                if(UserEntityEnum.Administrator != loggedUserType && UserEntityEnum.Support != loggedUserType)
                {
                    hideToolbar = true;
                }

                // On a PopupBase page, PrimaryKey 1 hides them for everyone. Unlike
                // GroupMembersPopUp, Support still keeps them on other keys. Example: Support on
                // key 3 keeps both, Administrator on key 1 loses both.
                if(this.Page is PopupBase)
                {
                    PopupBase currentPage = this.Page as PopupBase;
                    if(1 == currentPage.PrimaryKey)
                    {
                        hideToolbar = true;
                    }
                }

                // Removes Add and then the shifted Remove.
                if(hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.WorkingOrderPopup == type)
            {
                // New, Delete and Refresh built directly. param must be a StandardEditToolbarParam
                // because of the cast.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;
            
                ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
                btnNew.ID = ToolbarEventsEnum.CreateWorkOrder.ToString();
                // AddPopupUrl is placed into onclick as it stands, so whatever that string holds
                // runs as the click script.
                btnNew.Attributes.Add( "onclick", toolbarParam.AddPopupUrl);
                btnNew.ImageUrl = "../Images/newdocument1.gif";
                btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonCreateWorkOrder);
                btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateNewWorkOrder);
                MT.Items.Add(btnNew);

                // Delete posts back as DeleteSelectedItems after confirmation, while Refresh
                // carries the Refresh command ID. This layout therefore raises one grid event and
                // OnRefresh.
                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarEventsEnum.DeleteSelectedItems.ToString();
                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteUser);
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    MT.ID, 
                    this.Parent));

                MT.Items.Add(btnDelete);

                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
                MT.Items.Add(btnRefresh);
            }
            else if(GeneralGridToolbarEnum.RoleIncidentTemplatesPopUp == type)
            {
                // Add and Remove, built directly and disabled when ToolbarIsReadOnly is set. Only
                // Administrator keeps them, as decided below.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

                ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
                btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
                btnAdd.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
                btnAdd.Text  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAddIncidentTemplate);
                btnAdd.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignIncidentTemplateToUserGroupAddExisting);
                MT.Items.Add(btnAdd);

                ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
                btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
                btnRemove.ImageUrl = "../Images/remove2.gif";
                btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnRemove.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarUnassignIncidentTemplate);
                MT.Items.Add(btnRemove);

                // Only the logged-in user's type is read from the permissions object.
                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                bool hideToolbar = false;

                // Non-Administrators lose the buttons on every page.
                if(UserEntityEnum.Administrator != loggedUserType)
                {
                    hideToolbar = true;
                }

                // On a PopupBase page, PrimaryKey 1 also hides them from Administrator. Example:
                // Administrator on key 4 keeps both, Administrator on key 1 and Support on any key
                // lose both.
                if(this.Page is PopupBase)
                {
                    PopupBase currentPage = this.Page as PopupBase;
                    if(1 == currentPage.PrimaryKey)
                    {
                        hideToolbar = true;
                    }
                    else if(UserEntityEnum.Administrator != loggedUserType)
                    {
                        hideToolbar = true;
                    }
                }


                // Two RemoveAt(0) calls drop Add, then the shifted Remove.
                if(hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.RoleWorkOrderTemplatesPopUp == type)
            {
                // Same construction and permission rule as RoleIncidentTemplatesPopUp, with
                // work-order-template labels on Add.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

                ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
                btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
                btnAdd.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
                btnAdd.Text  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAddWorkOrderTemplate);
                btnAdd.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignWorkOrderTemplateToUserGroupAddExisting);
                MT.Items.Add(btnAdd);

                ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
                btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
                btnRemove.ImageUrl = "../Images/remove2.gif";
                btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnRemove.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarUnassignIncidentTemplate);
                MT.Items.Add(btnRemove);

                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                bool hideToolbar = false;

                if(UserEntityEnum.Administrator != loggedUserType)
                {
                    hideToolbar = true;
                }

                if(this.Page is PopupBase)
                {
                    PopupBase currentPage = this.Page as PopupBase;
                    // PrimaryKey 1 on a PopupBase page hides the buttons even for Administrator,
                    // as in the incident-template branch.
                    if(1 == currentPage.PrimaryKey)
                    {
                        hideToolbar = true;
                    }
                    else if(UserEntityEnum.Administrator != loggedUserType)
                    {
                        hideToolbar = true;
                    }
                }


                if(hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.UserGroupsPopUp == type)
            {
                // Add and Remove built directly. Whether they stay depends on both the logged-in
                // user and the user shown by the popup.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

                ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
                btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
                btnAdd.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
                btnAdd.Text  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAddUserGroup);
                btnAdd.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignUserGroupToUserAddExisting);
                MT.Items.Add(btnAdd);

                ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
                btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
                btnRemove.ImageUrl = "../Images/remove2.gif";
                btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnRemove.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteGroups);
                MT.Items.Add(btnRemove);

                // This branch reads currentPage.PrimaryKey with no type test, so it expects the
                // hosting page to be a PopupBase.
                PopupBase currentPage = this.Page as PopupBase;

                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                // The logged-in user's permission entry for ItemsEnum.User; only its Update flag
                // is read.
                PermissionsEntry permEntry = permManager.Get(ItemsEnum.User);

                // Loads the user shown by the popup from UserEntityManager, passing a one-element
                // key list holding PrimaryKey.
                IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
                ArrayList pkArray  = new ArrayList();
                pkArray.Add(currentPage.PrimaryKey);
                UserEntity  user = (UserEntity)manager.FindEntity(pkArray);

                // permManager is rebuilt for the displayed user to learn that user's type. The
                // logged-in user's type was already read before this reassignment.
                permManager             = new Permissions(user);
                UserEntityEnum userType = permManager.GetUserType();

                // Here the flag works the other way round: true keeps the buttons, and the test
                // after the checks removes them when it is false.
                bool hideToolbar = true;

                // Administrator always keeps the buttons. Anyone else keeps them only as Support
                // with Update permission, viewing someone else's record whose PrimaryKey is 0 or
                // whose type is Service. Example: Support with Update viewing user 12 of type
                // Service keeps them. The same Support user on their own record, or on a
                // non-Service user 12, loses them.
                if(UserEntityEnum.Administrator != loggedUserType)
                {
                    if(UserEntityEnum.Support != loggedUserType)
                    {
                        hideToolbar = false;
                    }
                    else if(!permEntry.Update)
                    {
                        hideToolbar = false;
                    }
                    else if(currentPage.PrimaryKey == BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID)
                    {
                        hideToolbar = false;
                    }
                    else if(0 != currentPage.PrimaryKey && UserEntityEnum.Service != userType) 
                    {
                        //if a technician with editing permissions is trying to view a profile of a user (not technician group) and not his own profile
                        hideToolbar = false;
                    }
                }

                // Removal again takes index 0 twice and empties the two-button toolbar.
                if(!hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.UserRolesPopUp == type)
            {
                // Same structure and outcome table as UserGroupsPopUp. The only difference in
                // logic is that the permission entry comes from ItemsEnum.User_RolesTab.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;

                ToolbarExtendedButton btnAdd = new ToolbarExtendedButton();
                btnAdd.ID = ToolbarCommandsEnum.Add.ToString();
                btnAdd.ImageUrl = "../Images/addexistingdocument2.gif";
                btnAdd.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnAdd.Attributes.Add( "onclick", ModalPopup.BuildOpenPopupScript(toolbarParam.AddPopupUrl, toolbarParam.AddPopupParameters, toolbarParam.AddPopupName, ((PageBase)this.Page).UniquePageSessionId));
                btnAdd.Text  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAddRole);
                btnAdd.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarAssignUserRoleAddExisting);
                MT.Items.Add(btnAdd);

                ToolbarExtendedButton btnRemove = new ToolbarExtendedButton();
                btnRemove.ID = ToolbarCommandsEnum.Remove.ToString();
                btnRemove.ImageUrl = "../Images/remove2.gif";
                btnRemove.Enabled = !toolbarParam.ToolbarIsReadOnly;
                btnRemove.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemove);
                btnRemove.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteRole);
                MT.Items.Add(btnRemove);

                PopupBase currentPage = this.Page as PopupBase;

                Permissions permManager       = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                UserEntityEnum loggedUserType = permManager.GetUserType();

                // Update on the roles-tab entry, not on the user entry, decides the Support case
                // in this branch.
                PermissionsEntry permEntry = permManager.Get(ItemsEnum.User_RolesTab);

                // As in the groups branch, the displayed user is loaded by PrimaryKey so that
                // their type can be tested.
                IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
                ArrayList pkArray  = new ArrayList();
                pkArray.Add(currentPage.PrimaryKey);
                UserEntity  user = (UserEntity)manager.FindEntity(pkArray);

                permManager             = new Permissions(user);
                UserEntityEnum userType = permManager.GetUserType();

                bool hideToolbar = true;

                // Example: Support without Update on User_RolesTab loses both buttons on every
                // record, while Administrator keeps them on every record.
                if(UserEntityEnum.Administrator != loggedUserType)
                {
                    if(UserEntityEnum.Support != loggedUserType)
                    {
                        hideToolbar = false;
                    }
                    else if(!permEntry.Update)
                    {
                        hideToolbar = false;
                    }
                    else if(currentPage.PrimaryKey == BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID)
                    {
                        hideToolbar = false;
                    }
                    else if(0 != currentPage.PrimaryKey && UserEntityEnum.Service != userType) 
                    {
                        //if a technician with editing permissions is trying to view a profile of a user (not technician group) and not his own profile
                        hideToolbar = false;
                    }
                }

                // A false flag means remove: both buttons are dropped.
                if(!hideToolbar)
                {
                    MT.Items.RemoveAt(0);
                    MT.Items.RemoveAt(0);
                }

            }
            else if(GeneralGridToolbarEnum.LanguageManagementPopUp == type)
            {
                // Six buttons built directly: Import, Export, Enable, Disable, Remove Selected and
                // Refresh. Only Import and Remove Selected have client scripts. Each button's ID
                // names a grid event: Delete maps to DeleteSelectedItems and Refresh to
                // RefreshGrid, not to OnDelete or OnRefresh.
                MT.Items.Clear();
                StandardEditToolbarParam toolbarParam = (StandardEditToolbarParam)param;
                // Page is read with as PageBase. The Import script uses its
                // PagePersistenceProvider.UniquePageID together with AddPopupName, the only
                // toolbarParam field this branch reads.
                PageBase page = this.Page as PageBase;
                ToolbarExtendedButton btnImport = new ToolbarExtendedButton();
                btnImport.ID = ToolbarEventsEnum.ImportLanguages.ToString();
                btnImport.ImageUrl = "../Images/import2.gif";
                btnImport.Text  = GetLanguageLabel(LanguageLabelEnum.CommonImport);
                btnImport.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarImportLanguages);
                btnImport.Attributes[ "onclick" ] = ImportLanguagePopup.BuildShowPopupScript(toolbarParam.AddPopupName, page.PagePersistenceProvider.UniquePageID);
                MT.Items.Add(btnImport);

                // Export, Enable and Disable have no script, so each click posts back straight to
                // its language event.
                ToolbarExtendedButton btnExport = new ToolbarExtendedButton();
                btnExport.ID = ToolbarEventsEnum.ExportSelectedLanguages.ToString();
                btnExport.ImageUrl = "../Images/export2.gif";
                btnExport.Text  = GetLanguageLabel(LanguageLabelEnum.CommonExport);
                btnExport.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarExportLanguages);
                MT.Items.Add(btnExport);


                ToolbarExtendedButton btnEnable = new ToolbarExtendedButton();
                btnEnable.ID = ToolbarEventsEnum.EnableSelectedLanguages.ToString();
                btnEnable.ImageUrl = "../Images/enable1.gif";
                btnEnable.Text  = GetLanguageLabel(LanguageLabelEnum.CommonEnable);
                btnEnable.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarEnableLanguages);
                MT.Items.Add(btnEnable);

                ToolbarExtendedButton btnDisable = new ToolbarExtendedButton();
                btnDisable.ID = ToolbarEventsEnum.DisableSelectedLanguages.ToString();
                btnDisable.ImageUrl = "../Images/disable1.gif";
                btnDisable.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDisable);
                btnDisable.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDisableLanguages);
                MT.Items.Add(btnDisable);
            

                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarEventsEnum.DeleteSelectedItems.ToString();
                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRemoveSelected);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRemoveLanguages);
                // The confirmation uses a language-removal message label instead of the general
                // one, and passes MT.ID.
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmLanguageRemovePopupMessage), 
                                                           MT.ID, this.Parent));

                MT.Items.Add(btnDelete);

                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarEventsEnum.RefreshGrid.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshGrid);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRefreshLanguages);
                MT.Items.Add(btnRefresh);
            }
            else if (GeneralGridToolbarEnum.IncidentDesktop == type || GeneralGridToolbarEnum.IncidentDesktop_IncidentsByStatus == type)
            {
                // Both incident types ignore param and rebuild the toolbar through the public
                // incident builder, passing null as the list to print.
                GenerateIncidentDesktopGridToolbar(null);
            }
            else if (GeneralGridToolbarEnum.WorkOrderDesktop == type || GeneralGridToolbarEnum.IncidentDesktop_WorkOrdersByStatus == type)
            {
                // Both work-order types ignore param as well. Their toolbar has no print button.
                GenerateWorkOrderDesktopGridToolbar();
            }
            else if(GeneralGridToolbarEnum.GroupDesktop == type)
            {
                
                // The desktop helper supplies New, Delete and Refresh, and this branch only
                // relabels them by index.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewGroup);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewGroupToolTip);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteGroups);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                // When the licence type is Free, New's onclick is assigned again from NewPopupUrl
                // with the same call the helper already made. param is read with as here, whereas
                // the helper used a cast.
                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.UserDesktop == type)
            {
                
                // Same pattern as GroupDesktop: helper buttons, user labels, and the same
                // Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewUser);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewUserToolTip);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteUser);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.UserLoginLogDesktop == type)
            {
                // Only a Refresh button. param is cast to StandardToolbarParam, so another type
                // throws, although no field of it is read.
                MT.Items.Clear();

                StandardToolbarParam toolbarParam = (StandardToolbarParam) param;
                
                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
                MT.Items.Add(btnRefresh);
            }
            else if(GeneralGridToolbarEnum.RoleDesktop == type)
            {
                
                // Helper buttons relabelled for roles, followed by the Free-licence reassignment.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewRole);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewRoleToolTip);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteRole);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.IncidentStatus == type)
            {
                
                // Helper buttons relabelled from group and user labels. The buttons behave exactly
                // like the other desktop layouts.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewGroup);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewGroupToolTip);

                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteUser);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.IncidentCategory == type)
            {
                
                // Helper buttons relabelled for categories, followed by the Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateCategory);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateCategory);

                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRemoveCategory);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.GenericDesktop == type)
            {
                // Helper buttons relabelled for custom tables, followed by the Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonNewCustomTable);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewCustomTable);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteCustomTable);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.IncidentOrigin == type)
            {
                
                // Helper buttons relabelled for incident origins, followed by the Free-licence
                // step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateIncidentOrigin);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateIncidentOrigin);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRemoveIncidentOrigin);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.IncidentClosureClassification == type)
            {
                
                // Helper buttons relabelled for closure classifications, followed by the
                // Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateIncidentClosureClassification);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateIncidentClosureClassification);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarRemoveIncidentClosureClassification);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.IncidentHistory == type)
            {
                // A single Refresh button at index 0, relabelled. Its Refresh ID raises OnRefresh.
                SetPrintExportRefreshToolBar(param);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
            }
            else if(GeneralGridToolbarEnum.AllIncidentsByUser == type)
            {
                // Same single Refresh button as the history layout.
                SetPrintExportRefreshToolBar(param);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
            }
            else if(GeneralGridToolbarEnum.ReportDesktopIncidents == type ||
                GeneralGridToolbarEnum.ReportDesktopSU == type || 
                GeneralGridToolbarEnum.ReportDesktopSR == type || 
                GeneralGridToolbarEnum.ReportDesktopSLA == type)
            {
                // This helper does not read its argument, so passing type here builds the same
                // single Refresh button as any other value would.
                SetDefaultItemInReportDesktopToolBar(type);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
            }
            else if (GeneralGridToolbarEnum.SLADesktop == type)
            {
                // Helper buttons relabelled for SLAs, followed by the Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewSLA);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateNewSLA);

                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteSLA);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if (GeneralGridToolbarEnum.TemplateCategoryDesktop == type)
            {
                // Helper buttons relabelled for template categories, followed by the Free-licence
                // step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateTemplateCategory);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateNewTemplateCategory);

                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteTemplateCategory);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.ReportDesktop == type)
            {
                
                // Helper buttons relabelled for reports, followed by the Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewReport);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateNewReport);

                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteReport);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.TemplatesIncidentDesktop == type)
            {
                // Helper buttons relabelled for incident templates, followed by the Free-licence
                // step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateIncidentTemplate);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateNewIncidentTemplate);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarUnassignIncidentTemplate);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }
            }
            else if(GeneralGridToolbarEnum.WorkOrderTemplateDesktop == type)
            {
                // Helper buttons relabelled for work order templates, followed by the Free-licence
                // step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewWorkOrderTemplate);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewCustomTable);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteCustomTable);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.TemplatesUserDesktop == type)
            {
                // Helper buttons with generic create and delete labels, followed by the
                // Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text         = GetLanguageLabel(LanguageLabelEnum.CommonCreate);
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonCreate);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonRemoveSelected);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.BusinessUnitsDesktop == type)
            {
                // Helper buttons relabelled for business units, followed by the Free-licence step.
                SetDefaultItemInDesktopToolBar(param);

                ToolbarButton btnNew       = (ToolbarButton)MT.Items.FlatIndexItem(0);
                btnNew.Text = GetLanguageLabel(LanguageLabelEnum.CommonCreate) + " " + GetLanguageLabel(LanguageLabelEnum.CommonBusinessUnit);
                // The tooltip is a prefix label followed by the same words as the button text,
                // joined by single spaces.
                btnNew.ToolTip      = GetLanguageLabel(LanguageLabelEnum.CommonToolbarTooltipPrefix) + " " 
                    + GetLanguageLabel(LanguageLabelEnum.CommonCreate) + " " + GetLanguageLabel(LanguageLabelEnum.CommonBusinessUnit);


                ToolbarButton btnDelete   = (ToolbarButton)MT.Items.FlatIndexItem(1);
                btnDelete.Text      = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip   = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteGroups);

                ToolbarButton btnRefresh  = (ToolbarButton)MT.Items.FlatIndexItem(2);
                btnRefresh.Text     = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);

                if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Free)
                {
                    StandardToolbarParam toolbarParam = param as StandardToolbarParam;
                    ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                }

            }
            else if(GeneralGridToolbarEnum.ServicesDesktop == type)
            {
                // Builds the three desktop buttons itself instead of using the helper. New carries
                // the CreateWorkOrder ID, so its postback raises CreateWorkOrder, not OnNew.
                // Delete and Refresh keep the command IDs and raise OnDelete and OnRefresh.
                MT.Items.Clear();

                // A cast, so param must be a StandardToolbarParam. NewPopupUrl is read after all
                // three buttons exist.
                StandardToolbarParam toolbarParam = (StandardToolbarParam) param;

                ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
                btnNew.ID = ToolbarEventsEnum.CreateWorkOrder.ToString();
                btnNew.ImageUrl = "../Images/newdocument1.gif";
                btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonCreate) + " " +  GetLanguageLabel(LanguageLabelEnum.CommonService);
                btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateService);
                MT.Items.Add(btnNew);

                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarCommandsEnum.Delete.ToString();
                // The Delete confirmation receives the button's own ID, as in the desktop helper.
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    btnDelete.ID, 
                    this.Parent));

                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteCustomTable);
                MT.Items.Add(btnDelete);

                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
                // After this Add, MT.Items[0] is New. Its popup script is attached next for every
                // licence type, not only Free.
                MT.Items.Add(btnRefresh);

                ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                    
            }
            else if(GeneralGridToolbarEnum.ServiceLevelsDesktop == type)
            {
                // Same construction as ServicesDesktop with service-level labels. New again uses
                // the CreateWorkOrder ID.
                MT.Items.Clear();

                StandardToolbarParam toolbarParam = (StandardToolbarParam) param;

                ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
                btnNew.ID = ToolbarEventsEnum.CreateWorkOrder.ToString();
                btnNew.ImageUrl = "../Images/newdocument1.gif";
                btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonCreate) + " " +  GetLanguageLabel(LanguageLabelEnum.CommonServiceLevel);
                btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateServiceLevel);
                MT.Items.Add(btnNew);

                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarCommandsEnum.Delete.ToString();
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    btnDelete.ID, 
                    this.Parent));

                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteCustomTable);
                MT.Items.Add(btnDelete);

                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
                MT.Items.Add(btnRefresh);

                ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                    
            }
            else if(GeneralGridToolbarEnum.ServiceLevelAgreementsDesktop == type)
            {
                // Same construction as ServicesDesktop with SLA labels. New again uses the
                // CreateWorkOrder ID.
                MT.Items.Clear();

                StandardToolbarParam toolbarParam = (StandardToolbarParam) param;

                ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
                btnNew.ID = ToolbarEventsEnum.CreateWorkOrder.ToString();
                btnNew.ImageUrl = "../Images/newdocument1.gif";
                btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonCreate) + " " +  GetLanguageLabel(LanguageLabelEnum.SLATitle);
                btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateSLA);
                MT.Items.Add(btnNew);

                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarCommandsEnum.Delete.ToString();
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    btnDelete.ID, 
                    this.Parent));

                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteCustomTable);
                MT.Items.Add(btnDelete);

                ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
                btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
                btnRefresh.ImageUrl = "../Images/refresh2.gif";
                btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
                btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
                MT.Items.Add(btnRefresh);

                ((ToolbarExtendedButton)MT.Items[0]).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(toolbarParam.NewPopupUrl, 0, PopupBase.BuildRefreshParentParameters(this));
                    
            }

            // The export button opens the format picker under the popup name the grid's owner
            // gives; the chosen format waits in the session for the postback the button makes,
            // which raises OnExport.
            StandardEditToolbarParam exportParam = param as StandardEditToolbarParam;
            // The Export button is appended only when param converts to StandardEditToolbarParam
            // and carries a non-null ExportPopupName. It is added after every branch and after any
            // removals, so permission trimming never takes it away.
            if(null != exportParam && null != exportParam.ExportPopupName)
            {
                ToolbarExtendedButton btnExport = new ToolbarExtendedButton();
                // Its Export ID routes the postback to OnExport, which the dispatcher runs inside
                // a try/catch.
                btnExport.ID = ToolbarCommandsEnum.Export.ToString();
                btnExport.ImageUrl = "../Images/export2.gif";
                btnExport.Text = GetLanguageLabel(LanguageLabelEnum.CommonExport);
                // The picker page path is fixed under PopupBase.CommonDialogsPath, with an empty
                // parameter string and the page's UniquePageSessionId. The cast requires the page
                // to be a PageBase.
                btnExport.Attributes.Add("onclick", ModalPopup.BuildOpenPopupScript(PopupBase.CommonDialogsPath + "ExportFormatPickerWebDialog.aspx", "", exportParam.ExportPopupName, ((PageBase)this.Page).UniquePageSessionId));
                MT.Items.Add(btnExport);
            }

            // A toolbar left with no buttons hides the whole control, for example after permission
            // trimming with no export name. Nothing in this class sets Visible back to true, so a
            // later Generate that adds buttons does not make the control visible again by itself.
            if(0 == MT.Items.Count)
            {
                this.Visible = false;
            }

        }

	
        #region Web Form Designer generated code
        /// <summary>
        /// Runs InitializeComponent before base.OnInit, which hooks MT.ButtonClick and Load. MT
        /// must already be assigned at this point.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
			
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            MT.ButtonClick += new EventHandler(this.MainToolbar_ButtonClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Public so that a page can rebuild the incident toolbar with a list to print; Generate
        /// calls it with null. It clears MT and adds New, then Delete only with permission, then
        /// Print and Refresh. Only Delete and Refresh get IDs, so New and Print act through their
        /// client scripts alone.
        /// </summary>
        public void GenerateIncidentDesktopGridToolbar(ArrayList incidentsToPrintArrayList)
        {
            // Clears MT first, so calling this after Generate replaces the whole layout, including
            // any Export button.
            MT.Items.Clear();
                
            // get incident templates count
            Permissions permManager                 = new Renridor.ServiceDesk.BusinessProcesses.Permissions(
                                                        Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

            // Searches for the incident templates the logged-in user may view. A template entity
            // and a filter entity, each given one row, together form the FindEntityData.
            IEntityManager manager                  = Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
            IncidentTemplateEntity incidentTemplate = (IncidentTemplateEntity)(manager.CreateEmptyEntity());
            incidentTemplate.AddIncidentTemplateRow(0, String.Empty, String.Empty, String.Empty, 0, 0, String.Empty, 0, 0, 0, 0, 0, 0, 0, 0, 0);

            IncidentTemplateEntity incidentTemplateFilter = (IncidentTemplateEntity)(manager.CreateEmptyEntity());
            incidentTemplateFilter.AddIncidentTemplateRow(0, String.Empty, String.Empty, String.Empty, 0, 0, String.Empty, 0, 0, 0, 0, 0, 0, 0, 0, 0);

            FindEntityData fed = new FindEntityData(incidentTemplate, incidentTemplateFilter);
            // The filter restricts results to templates viewable by LoggedUserID and joins the
            // inner conditions with And.
            fed.FindFilter.Add(enumFindEntity.ViewableIncidentTemplates, BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID);
            fed.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.And);
            incidentTemplate = (IncidentTemplateEntity)manager.FindEntity(fed);


            ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
            // With exactly one template, New opens the incident editor for that template's ID.
            // With zero or several, New opens the template picker instead. Example: three viewable
            // templates send the user to the picker.
            if(1 == incidentTemplate.IncidentTemplate.Rows.Count)
            {
                btnNew.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.IncidentEdit.BuildShowPopupScript(0, incidentTemplate.IncidentTemplate[0].IncidentTemplateID, 0);
            }
            else
            {
                btnNew.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.SelectIncidentTemplatePopup.BuildShowPopupScript();
            }

            btnNew.ImageUrl = "../Images/newdocument1.gif";

            btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewIncident);
            btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarCreateIncident);
            MT.Items.Add(btnNew);

            // Delete appears only when the user's Incident permission entry allows Delete. Print
            // and Refresh may therefore sit at index 1 or at index 2, and code should not look
            // them up by fixed index.
            PermissionsEntry permEntry = permManager.Get(ItemsEnum.Incident);
            if(permEntry.Delete)
            {
                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarCommandsEnum.Delete.ToString();
                // Confirmation before the postback that raises OnDelete, with the button's own ID
                // passed.
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    btnDelete.ID, 
                    this.Parent));

                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteIncidentPermission);

                MT.Items.Add(btnDelete);
            }

            ToolbarExtendedButton btnPrint = new ToolbarExtendedButton();
            // The print script receives incidentsToPrintArrayList as given, which is null when
            // reached through Generate, together with the IncidentList print type.
            btnPrint.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.Printing.PrintPreviewPopup.BuildShowPopupScript(
                                        incidentsToPrintArrayList,
                                        Renridor.ServiceDesk.SimpleWebInterface.Printing.PrintPreviewPopup.PrintType.IncidentList);

            btnPrint.ImageUrl = "../Images/16_print.gif";

            btnPrint.Text  = GetLanguageLabel(LanguageLabelEnum.CommonPrint);
            btnPrint.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarPrintIncidentList);
            MT.Items.Add(btnPrint);



            // Refresh is always last and raises OnRefresh.
            ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
            btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
            btnRefresh.ImageUrl = "../Images/refresh2.gif";
            btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
            btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
            MT.Items.Add(btnRefresh);
                
        }

        /// <summary>
        /// Same shape as the incident toolbar without Print: New, Delete only if the WorkOrder
        /// permission allows it, and Refresh.
        /// </summary>
        public void GenerateWorkOrderDesktopGridToolbar()
        {
            MT.Items.Clear();

            Permissions permManager			  = new Renridor.ServiceDesk.BusinessProcesses.Permissions(
                                                    Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

            // get work order templates count
            IEntityManager manager				= Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
            WorkOrderTemplateEntity workOrderTemplate	= (WorkOrderTemplateEntity)(manager.CreateEmptyEntity());
            workOrderTemplate.AddWorkOrderTemplateRow(String.Empty);

            WorkOrderTemplateEntity workOrderTempl	= (WorkOrderTemplateEntity)(manager.CreateEmptyEntity());
            workOrderTempl.AddWorkOrderTemplateRow(String.Empty);

            // Unlike the incident search, no viewer filter is added, so the count covers whatever
            // FindEntity returns for these two entities.
            workOrderTemplate = (WorkOrderTemplateEntity)manager.FindEntity(new FindEntityData(workOrderTemplate, workOrderTempl));

            
            ToolbarExtendedButton btnNew = new ToolbarExtendedButton();
            // With one template, New opens WorkOrderEdit preset to it. Otherwise the template
            // picker opens with an empty argument.
            if(1 == workOrderTemplate.WorkOrderTemplate.Rows.Count)
            {
                btnNew.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.WorkOrderEdit.BuildShowPopupScript(0, workOrderTemplate.WorkOrderTemplate[0].WorkOrderTemplateID);
            }
            else
            {
                btnNew.Attributes[ "onclick" ] = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.SelectWorkOrderTemplatePopup.BuildShowPopupScript("");
            }

            btnNew.ImageUrl = "../Images/newdocument1.gif";

            btnNew.Text  = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewWorkOrder);
            btnNew.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonCreateNewCustomTable);
            MT.Items.Add(btnNew);

            // As in the incident toolbar, the Delete permission decides whether Refresh sits at
            // index 1 or index 2.
            PermissionsEntry permEntry = permManager.Get(ItemsEnum.WorkOrder);
            if(permEntry.Delete)
            {
                ToolbarExtendedButton btnDelete = new ToolbarExtendedButton();
                btnDelete.ID = ToolbarCommandsEnum.Delete.ToString();
                btnDelete.Attributes.Add( "onclick", 
                    ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupTitle), 
                    GetLanguageLabel(LanguageLabelEnum.CommonToolbarConfirmPopupMessage), 
                    btnDelete.ID, 
                    this.Parent));

                btnDelete.ImageUrl = "../Images/16_close.gif";
                btnDelete.Text  = GetLanguageLabel(LanguageLabelEnum.CommonDelete);
                btnDelete.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonToolbarDeleteIncidentPermission);
                MT.Items.Add(btnDelete);
            }

            ToolbarExtendedButton btnRefresh = new ToolbarExtendedButton();
            btnRefresh.ID = ToolbarCommandsEnum.Refresh.ToString();
            btnRefresh.ImageUrl = "../Images/refresh2.gif";
            btnRefresh.Text  = GetLanguageLabel(LanguageLabelEnum.CommonRefresh);
            btnRefresh.ToolTip  = GetLanguageLabel(LanguageLabelEnum.CommonRefreshToolTip);
            MT.Items.Add(btnRefresh);
                
        }
	
        /// <summary>
        /// Routes each server-side click by the sender's ID. ToolbarCommandsEnum names raise the
        /// On* events with sender and e, and ToolbarEventsEnum names raise the grid events with MT.
        /// The sender must be a ToolbarButton and the page a PageBase, since both are cast before
        /// any test. An ID that matches no name, including a null ID, does nothing.
        /// </summary>
        private void MainToolbar_ButtonClick(object sender, EventArgs e)
        {   
            PageBase currentpage = (PageBase)this.Page;
            string commandName = ((ToolbarButton)sender).ID;

            // The comparisons are ordinal string equality, so a button ID must be spelled exactly
            // like the enum member's name.
            if(ToolbarCommandsEnum.New.ToString() == commandName)
            {
                if(null != OnNew)
                {
                    OnNew(sender, e);
                }
            }
            else if(ToolbarCommandsEnum.Delete.ToString() == commandName)
            {
                if(null != OnDelete)
                {
                    OnDelete(sender, e);
                }
            }
            else if(ToolbarCommandsEnum.Print.ToString() == commandName)
            {
                if(null != OnPrint)
                {
                    // Any exception from an OnPrint handler is caught and not rethrown. The user
                    // gets a message popup instead, whose returned script id is queued as global
                    // script on the page's ClientScriptingManager.
                    try
                    {
                        OnPrint(sender, e);
                    }
                    catch
                    {
                        string sessionUniqueId = MessagePopup.BuildShowPopup(
                            GetLanguageLabel(LanguageLabelEnum.CommonExcelExportError),
                            GetLanguageLabel(LanguageLabelEnum.CommonPrintErrorMessage),
                            MessagePopup.PopupTypeEnum.Standard);

                        currentpage.ClientScriptingManager.AddGlobalScriptCode(sessionUniqueId);
                    }
                }
            }
            else if(ToolbarCommandsEnum.Export.ToString() == commandName)
            {
                if(null != OnExport)
                {
                    // Export failures are handled the same way: the exception is swallowed and an
                    // export error message popup is queued for the client.
                    try
                    {
                        OnExport(sender, e);
                    }
                    catch
                    {
                        string sessionUniqueId = MessagePopup.BuildShowPopup(
                            GetLanguageLabel(LanguageLabelEnum.CommonExcelExportError),
                            GetLanguageLabel(LanguageLabelEnum.CommonExcelExportErrorMessage),
                            MessagePopup.PopupTypeEnum.Standard);

                        currentpage.ClientScriptingManager.AddGlobalScriptCode(sessionUniqueId);
                    }
                }
            }
            else if(ToolbarCommandsEnum.Add.ToString() == commandName)
            {
                if(null != OnAdd)
                {
                    OnAdd(sender, e);
                }
            }
            else if(ToolbarCommandsEnum.Remove.ToString() == commandName)
            {
                if(null != OnRemove)
                {
                    OnRemove(sender, e);
                }
            }
            else if(ToolbarCommandsEnum.Refresh.ToString() == commandName)
            {
                if(null != OnRefresh)
                {
                    OnRefresh(sender, e);
                }
            }
            else if(ToolbarEventsEnum.CreateWorkOrder.ToString() == commandName)
            {
                if(null != CreateWorkOrder)
                {
                    // Grid events receive MT rather than the clicked button or the EventArgs, so
                    // handlers cannot tell which button fired from this argument alone; the event
                    // itself identifies the action.
                    CreateWorkOrder(this.MT);
                }
            }
            else if(ToolbarEventsEnum.CreateServiceMemberSLA.ToString() == commandName)
            {
                if(null != CreateServiceMemberSLA)
                {
                    CreateServiceMemberSLA(this.MT);
                }
            }
            else if(ToolbarEventsEnum.ExportSelectedLanguages.ToString() == commandName)
            {
                if(null != ExportSelectedLanguages)
                {
                    ExportSelectedLanguages(this.MT);
                }
            }
            else if(ToolbarEventsEnum.EnableSelectedLanguages.ToString() == commandName)
            {
                if(null != EnableSelectedLanguages)
                {
                    EnableSelectedLanguages(this.MT);
                }
            }
            else if(ToolbarEventsEnum.DisableSelectedLanguages.ToString() == commandName)
            {
                if(null != DisableSelectedLanguages)
                {
                    DisableSelectedLanguages(this.MT);
                }
            }
            else if(ToolbarEventsEnum.ImportLanguages.ToString() == commandName)
            {
                if(null != ImportLanguages)
                {
                    ImportLanguages(this.MT);
                }
            }
            else if(ToolbarEventsEnum.AddExistingItem.ToString() == commandName)
            {
                if(null != AddExistingItem)
                {
                    AddExistingItem(this.MT);
                }
            }
            else if(ToolbarEventsEnum.DeleteSelectedItems.ToString() == commandName)
            {
                // Reached from several layouts, so one DeleteSelectedItems handler serves
                // whichever grid the page hosts.
                if(null != DeleteSelectedItems)
                {
                    DeleteSelectedItems(this.MT);
                }
            }
            else if(ToolbarEventsEnum.BlockSelectedAddresses.ToString() == commandName)
            {
                if(null != BlockSelectedAddresses)
                {
                    BlockSelectedAddresses(this.MT);
                }
            }
            else if(ToolbarEventsEnum.RefreshGrid.ToString() == commandName)
            {
                if(null != this.RefreshGrid)
                {
                    this.RefreshGrid(this.MT);
                }
            }
        }
    }
}
