/*
 * Binds a basic user profile to the form fields in both directions. Setting UserProfile copies
 * each DTO field into the text boxes and the gender list. Reading it builds a new DTO from the
 * trimmed field texts, so each read returns a fresh object. Callers reveal the duplicate-name or
 * duplicate-email labels after a service reports a conflict.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using DatingSiteASPNETClient.DatingSiteService;
using DatingSiteASPNETClient.API.ServiceProvider;

namespace DatingSiteASPNETClient.Includes
{
	public class UserProfileControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox TextBoxUserName;
		protected System.Web.UI.WebControls.Label LabelUserNameAlreadyExists;
		protected System.Web.UI.WebControls.TextBox TextBoxEmail;
		protected System.Web.UI.WebControls.Label LabelEmailAlreadyExists;
		protected System.Web.UI.WebControls.TextBox TextBoxFullName;
		protected System.Web.UI.WebControls.TextBox TextBoxTown;
		protected System.Web.UI.WebControls.DropDownList DropDownListGender;
		protected System.Web.UI.WebControls.TextBox TextBoxBirthDate;

		/// <summary>
		/// This property is write-only. Passing false stops the user name from being edited, while
		/// its text is still shown.
		/// </summary>
		public bool EnableUserNameChanging
		{
			set
			{
				TextBoxUserName.Enabled = value;
			}
		}


		public BasicUserProfileDTO UserProfile
		{
			get
			{
				BasicUserProfileDTO lUserProfile = new BasicUserProfileDTO();
				lUserProfile.UserName = TextBoxUserName.Text.Trim();
				lUserProfile.FullName = TextBoxFullName.Text.Trim();
				lUserProfile.Town = TextBoxTown.Text.Trim();
				lUserProfile.Email = TextBoxEmail.Text.Trim();
				lUserProfile.Gender = DropDownListGender.SelectedValue;
				// Convert.ToDateTime parses with the current culture and throws FormatException on
				// text it cannot read, including empty text.
				lUserProfile.BirthDate = Convert.ToDateTime(TextBoxBirthDate.Text.Trim());

				return lUserProfile;
			}

			set
			{
				TextBoxUserName.Text = value.UserName;
				TextBoxFullName.Text = value.FullName;
				TextBoxTown.Text = value.Town;
				TextBoxEmail.Text = value.Email;
				// The value must match an item in the list, because ListControl rejects a
				// SelectedValue it does not contain.
				DropDownListGender.SelectedValue = value.Gender;
				// The date is written as day.month.year, for example 7 March 1990 becomes
				// "07.03.1990", and this is the text the getter later parses back.
				TextBoxBirthDate.Text = 
					value.BirthDate.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture);
			}
		}

		public void ShowEmailExistErrorLabel()
		{
			LabelEmailAlreadyExists.Visible = true;
		}

		public void ShowUsernameExistErrorLabel()
		{
			LabelUserNameAlreadyExists.Visible = true;
		}
	}
}
