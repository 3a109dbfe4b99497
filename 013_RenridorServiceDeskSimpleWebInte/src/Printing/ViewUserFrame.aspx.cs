/*
 * Renders a printable, read-only view of one user's profile, selected by the PrimaryKey query
 * value that BuildLoadFrameURL puts into the URL. Page_Load localizes every label on each request.
 * Only on the first request does it load the user: a missing key does nothing, key 0 prints a
 * "needs to be saved first" message, and a key with no matching row prints "not available".
 * LoadData copies the first user row into the text boxes. It hides the business unit field and the
 * description according to licence and permissions, then resolves the user's business unit through
 * a second entity manager. The Init handler redirects users without read permission on users
 * before any of this runs.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;
	using JaltaZo;
   
	/// <summary>
	///		Summary description for ViewUserFrame.
	/// </summary>
	public class ViewUserFrame : PageBase
	{
		protected System.Web.UI.WebControls.Label					FirstNameLabel;
		protected System.Web.UI.WebControls.TextBox					FirstNameTextBox;
		protected System.Web.UI.WebControls.Label					LastNameLabel;
		protected System.Web.UI.WebControls.TextBox					LastNameTextBox;
		protected System.Web.UI.WebControls.Label					UserDescriptionLabel;
		protected System.Web.UI.WebControls.Label					TitleLabel;
		protected System.Web.UI.WebControls.TextBox					TitleTextBox;
		protected System.Web.UI.WebControls.Label					EmailLabel;
		protected System.Web.UI.WebControls.TextBox					EmailTextBox;
		protected System.Web.UI.WebControls.Label					MainPhoneLabel;
		protected System.Web.UI.WebControls.TextBox					MainPhoneTextBox;
		protected System.Web.UI.WebControls.Label					HomePhoneLabel;
		protected System.Web.UI.WebControls.TextBox					HomePhoneTextBox;
		protected System.Web.UI.WebControls.Label					WebPageLabel;
		protected System.Web.UI.WebControls.TextBox					WebPageTextBox;
		protected System.Web.UI.WebControls.Label					UserNameLabel;
		protected System.Web.UI.WebControls.TextBox					UserNameTextBox;
		protected System.Web.UI.WebControls.Label					SreetLabel;
		protected System.Web.UI.WebControls.TextBox					SreetTextBox;
		protected System.Web.UI.WebControls.Label					CityLabel;
		protected System.Web.UI.WebControls.TextBox					CityTextBox;
		protected System.Web.UI.WebControls.Label					TelephoneMobileLabel;
		protected System.Web.UI.WebControls.TextBox					TelephoneMobileTextBox;
		protected System.Web.UI.WebControls.Label					StateProvinceLabel;
		protected System.Web.UI.WebControls.TextBox					StateProvinceTextBox;
		protected System.Web.UI.WebControls.Label					TelephonePageLabel;
		protected System.Web.UI.WebControls.TextBox					TelephonePageTextBox;
		protected System.Web.UI.WebControls.Label					ZIPPostalCodeLabel;
		protected System.Web.UI.WebControls.TextBox					ZIPPostalCodeTextBox;
		protected System.Web.UI.WebControls.Label					FaxLabel;
		protected System.Web.UI.WebControls.TextBox					FaxTextBox;
		protected System.Web.UI.WebControls.Label					CountryLabel;
		protected System.Web.UI.WebControls.Label					BusinessUnitLabel;
		/// <summary>
		/// Configured for display in LoadData only with a Professional licence and read permission
		/// on business units; otherwise it and its label are hidden.
		/// </summary>
		protected FindSingleEntity									BusinessUnitFindSingleEntity;
		protected System.Web.UI.WebControls.Label					TelephonesLabel;
		protected System.Web.UI.WebControls.Label					AddressLabel;
		protected System.Web.UI.WebControls.Label					SendMailsLabel;
		protected System.Web.UI.WebControls.TextBox					UserDescriptionTextBox;
		protected System.Web.UI.WebControls.TextBox					CountryRegionTextBox;
		protected System.Web.UI.WebControls.Label					ActiveLabel;
		protected System.Web.UI.WebControls.CheckBox				ActiveCheckbox;
		protected System.Web.UI.WebControls.CheckBox				SendMailsCheckBox;
		protected System.Web.UI.WebControls.Label					ServiceDeskAccountStatusLabel;

		/// <summary>
		/// The application path is prefixed only when it is not "/", so the URL never starts with
		/// "//". Under "/ServiceDesk" the result begins "/ServiceDesk/Printing/ViewUserFrame.aspx".
		/// </summary>
		public static string BuildLoadFrameURL (	long lPrimarykey	)
		{
			StringBuilder result = new StringBuilder ();

			// Application path
			if ( "/" != HttpContext.Current.Request.ApplicationPath )
			{
				result.Append ( HttpContext.Current.Request.ApplicationPath );
			}

			// Load page
			result.Append ( "/Printing/ViewUserFrame.aspx" );

			// Page_Load reads the key back from the "PrimaryKey" query value.
			result.Append(
				PopupBase.BuildPrimaryKeyParameter (	"?",
											lPrimarykey
											)
										 );
			return( result.ToString() );
		}
		
		/// <summary>
		/// Labels are set before the postback check, so they are localized on postbacks as well as
		/// on the first request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			TelephonesLabel.Text			= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Telephones_Label );
			AddressLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Address_Label );
			StateProvinceLabel.Text			= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_StateProvince_Label );
			ZIPPostalCodeLabel.Text			= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Zip_Label );
			FirstNameLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_FirstName_Label );
			LastNameLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_LastName_Label );
			UserDescriptionLabel.Text		= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_UserDescription_Label );
			TitleLabel.Text					= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Title_Label );
			EmailLabel.Text					= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Email_Label );
			FaxLabel.Text					= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Fax_Label );
			CountryLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Country_Label );
			SreetLabel.Text					= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Street_Label );
			CityLabel.Text					= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_City_Label );
			HomePhoneLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_HomePhone_Label );
			WebPageLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_WebPage_Label );
			MainPhoneLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_MainPhone_Label );
			TelephoneMobileLabel.Text		= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_MobilePhone_Label );
			TelephonePageLabel.Text			= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_PagerPhone_Label );
			UserNameLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_MobileDomainUserName_Label );
			SendMailsLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_SendMails_Label );
			ServiceDeskAccountStatusLabel.Text = GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_ServiceDeskAccountStatus_Label );
			ActiveLabel.Text				= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_Account_Label );
			BusinessUnitLabel.Text			= GetLanguageLabel ( LanguageLabelEnum.UsersAndRoles_BusinessUnits_Label );
			
			// User data is loaded only on the first request. On postbacks the controls keep their
			// values through view state.
			if ( ! this.IsPostBack )
			{
				IEntityManager	entityService = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.UserEntityManager );

				string userSel = this.Request.QueryString["PrimaryKey"];

				// If the parameter is absent or empty, no lookup happens and the form renders with
				// its labels only.
				if		(	( null			!= userSel						)
						&&	( string.Empty	!= userSel						)
						)
				{
					long lUserID	= long.Parse ( userSel );

					// Key 0 means the user has not been saved yet, so the page prints a specific
					// message instead of running a lookup.
					if ( 0 != lUserID )
					{
						ArrayList primaryKeyArray = new ArrayList ();
						primaryKeyArray.Add ( lUserID );
				
						UserEntity entity = entityService.FindEntity ( primaryKeyArray ) as UserEntity;

						// A valid key with no matching row prints the "not available" message.
						if( 0 != entity.Users.Rows.Count )
						{
							this.LoadData ( entity );
						}
						else
						{
							this.PrintRequestedUserNotAvailable ();
						}
					}
					else
					{
						this.PrintRequestedUserNotCreated ();
					}
				}
			}
		}

		/// <summary>
		/// Visibility rules run before the fields are filled. Every value is taken from the first
		/// row of the Users table.
		/// </summary>
		private void LoadData ( UserEntity entity )
		{
			Permissions permission = new Permissions( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );
			PermissionsEntry permissionForBusinessUnit = permission.Get ( ItemsEnum.BusinessUnit );

			// Both conditions must hold: the licence type must be Professional and the logged user
			// must be able to read business units. If either fails, both the business unit field
			// and its label are hidden.
			if (	(	LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType	)
				&&	permissionForBusinessUnit.Read
				)
			{
				BusinessUnitFindSingleEntity.SetEntityType	(	GeneralFindSingleEntity.DisplayTypeEnum.None, 
																"../AdministrationDesktop/BusinessUnitEdit.aspx",
																false,
																false );
			}
			else
			{
				BusinessUnitFindSingleEntity.Visible	= false;
				BusinessUnitLabel.Visible				= false;
			}

			PermissionsEntry userEditorPermission = permission.Get ( ItemsEnum.User_GeneralTab );

			// The description label and text box are shown or hidden together, based on read
			// permission for the user general tab.
			if ( userEditorPermission.Read )
			{
				UserDescriptionLabel.Visible			= true;
				UserDescriptionTextBox.Visible			= true;
			}
			else
			{
				UserDescriptionLabel.Visible			= false;
				UserDescriptionTextBox.Visible			= false;
			}

			// Every field reads row 0. Page_Load calls this method only after checking that the
			// Users table has at least one row.
			UserNameTextBox.Text						= entity.Users[0].UserName;
			CountryRegionTextBox.Text					= entity.Users[0].CountryRegionName;
			FirstNameTextBox.Text						= entity.Users[0].FirstName;
			LastNameTextBox.Text						= entity.Users[0].LastName;
			TitleTextBox.Text							= entity.Users[0].Title;
			EmailTextBox.Text							= entity.Users[0].Email;
			HomePhoneTextBox.Text						= entity.Users[0].TelephoneHome;
			WebPageTextBox.Text							= entity.Users[0].WebPage;
			MainPhoneTextBox.Text						= entity.Users[0].TelephoneNumber;
			TelephoneMobileTextBox.Text					= entity.Users[0].TelephoneMobile;
			TelephonePageTextBox.Text					= entity.Users[0].TelephonePage;
			FaxTextBox.Text								= entity.Users[0].TelephoneFax;
			SreetTextBox.Text							= entity.Users[0].Street;
			CityTextBox.Text							= entity.Users[0].City;
			StateProvinceTextBox.Text					= entity.Users[0].StateProvince;
			ZIPPostalCodeTextBox.Text					= entity.Users[0].ZIPPostalCode;
			UserDescriptionTextBox.Text					= entity.Users[0].Description;
			SendMailsCheckBox.Checked					= entity.Users[0].ReceiveEmails;
			ActiveCheckbox.Checked						= entity.Users[0].Active;

			// A null or empty key list leaves the business unit field unset.
			ArrayList businessUnitKeyArray = entity.GetChildEntity ( ChildEntityEnum.UserEntity_BusinessUnitEntity_Member );
			
			if (	( null			!= businessUnitKeyArray ) &&
					( 0				!= businessUnitKeyArray.Count )
					)
			{
				IEntityManager businessUnitServices	= BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.BusinessUnitEntityManager );
				BusinessUnitEntity businessUnitEntity = businessUnitServices.FindEntity( businessUnitKeyArray ) as BusinessUnitEntity;
				// Only the first business unit returned is shown. Its ID and name are assigned
				// even when the field was hidden above.
				BusinessUnitFindSingleEntity.EntityID	= businessUnitEntity.BusinessUnit[0].BusinessUnitID;
				BusinessUnitFindSingleEntity.Text		= businessUnitEntity.BusinessUnit[0].BusinessUnitName;
			}
		}

		private void PrintRequestedUserNotCreated ()
		{
			Response.Clear();

			Response.Write("<html><body><div align='center'>Requested user is not available. User needs to be saved first.</div></body></html>");

			// Ends the response so only the message reaches the browser.
			Response.End ();
		}

		private void PrintRequestedUserNotAvailable ()
		{
			Response.Clear();

			Response.Write("<html><body><div align='center'>Requested user is not available.</div></body></html>");

			Response.End ();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the Init handler before base.OnInit raises Init, so the
		/// permission check runs on every request.
		/// </summary>
		protected override void OnInit(	EventArgs e)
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
			this.Init += new System.EventHandler(this.ViewArticleBodyFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ViewArticleBodyFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry userManagementPermission = this.Permissions.Get ( ItemsEnum.User );
			PermissionsEntry userMyProfilePermission = this.Permissions.Get ( ItemsEnum.User );

			// Redirects to the unauthorized page when neither permission entry grants read access.
			if (	! ( userManagementPermission.Read )
				&&	! ( userMyProfilePermission.Read )
				)
			{
				Response.Redirect ( "../CommonDialogs/UnauthorizedRequest.aspx" );
			}
		}
	}
}
