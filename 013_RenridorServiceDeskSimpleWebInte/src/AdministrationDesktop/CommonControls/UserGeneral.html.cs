/*
 * Declares the server controls of the user general form for the UserGeneral partial class; ASP.NET
 * binds each protected field to the markup control with the same ID, and the code-behind reads and
 * sets them.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
	using JaltaZo;

	public partial class UserGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.Label FirstNameLabel;
		protected System.Web.UI.WebControls.TextBox FirstNameTextBox;
		protected System.Web.UI.WebControls.Label LastNameLabel;
		protected System.Web.UI.WebControls.TextBox LastNameTextBox;
		protected System.Web.UI.WebControls.Label UserDescriptionLabel;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label EmailLabel;
		protected System.Web.UI.WebControls.TextBox EmailTextBox;
		protected System.Web.UI.WebControls.Label MainPhoneLabel;
		protected System.Web.UI.WebControls.TextBox MainPhoneTextBox;
		protected System.Web.UI.WebControls.Label HomePhoneLabel;
		protected System.Web.UI.WebControls.TextBox HomePhoneTextBox;
		protected System.Web.UI.WebControls.Label WebPageLabel;
		protected System.Web.UI.WebControls.TextBox WebPageTextBox;
		protected System.Web.UI.WebControls.Label UserNameLabel;
		/// <summary>
		/// Display makes this read-only with a tinted background when an existing user is shown,
		/// and SaveData stores its trimmed text as the user name.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox UserNameTextBox;
		protected System.Web.UI.WebControls.Label PasswordLabel;
		protected System.Web.UI.WebControls.TextBox PasswordTextBox;
		protected System.Web.UI.HtmlControls.HtmlImage ChangePasswordIMG;
		protected System.Web.UI.WebControls.Label SreetLabel;
		protected System.Web.UI.WebControls.TextBox SreetTextBox;
		protected System.Web.UI.WebControls.Label CityLabel;
		protected System.Web.UI.WebControls.TextBox CityTextBox;
		protected System.Web.UI.WebControls.Label TelephoneMobileLabel;
		protected System.Web.UI.WebControls.TextBox TelephoneMobileTextBox;
		protected System.Web.UI.WebControls.Label StateProvinceLabel;
		protected System.Web.UI.WebControls.TextBox StateProvinceTextBox;
		protected System.Web.UI.WebControls.Label TelephonePageLabel;
		protected System.Web.UI.WebControls.TextBox TelephonePageTextBox;
		protected System.Web.UI.WebControls.Label ZIPPostalCodeLabel;
		protected System.Web.UI.WebControls.TextBox ZIPPostalCodeTextBox;
		protected System.Web.UI.WebControls.Label FaxLabel;
		protected System.Web.UI.WebControls.TextBox FaxTextBox;
		protected System.Web.UI.WebControls.Label CountryLabel;
		protected System.Web.UI.WebControls.Label BusinessUnitLabel;
		/// <summary>
		/// During registration SaveData reads the business unit name from here, falls back to the
		/// main unit's name when it is empty, and then makes the box visible.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox BusinessUnitTextBox;
		/// <summary>
		/// SaveData uses a nonzero EntityID from this finder as the user's business unit, in place
		/// of the lookup done during registration.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity BusinessUnitFindSingleEntity;
		protected System.Web.UI.WebControls.Label TelephonesLabel;
		protected System.Web.UI.WebControls.Label AddressLabel;
		protected System.Web.UI.WebControls.Label SendMailsLabel;
		protected System.Web.UI.WebControls.TextBox UserDescriptionTextBox;
		/// <summary>
		/// Values are country IDs; a selected value that is empty, "0", "-1" or not a number is
		/// saved as 0.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList CountryRegionDropdownlist;
		protected System.Web.UI.WebControls.Label ActiveLabel;
		/// <summary>
		/// Display decides whether this can be changed, from the logged-in user's type and the
		/// shown user's type.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox ActiveCheckbox;
		protected System.Web.UI.WebControls.CheckBox SendMailsCheckBox;
		protected System.Web.UI.WebControls.Label ServiceDeskAccountStatusLabel;
		protected HtmlGenericControl PrivateFieldsDIV;
		protected HtmlInputHidden ChangePasswordINPUT;
		protected System.Web.UI.WebControls.Label ViewSectionLabel;
		protected System.Web.UI.WebControls.Label DefaultLanguageLabel;
		/// <summary>
		/// Values are language IDs; Display selects the user's language only when a matching item
		/// exists.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DefaultLanguageDropdownList;
	}
}
