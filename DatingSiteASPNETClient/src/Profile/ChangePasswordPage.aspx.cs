/*
 * Changes the signed-in account's password through the service and picks the admin or the user
 * call by role. The old and new passwords are read from hidden inputs. A wrong-password result
 * shows an error label, and any other result reveals the close-popup control.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using DatingSiteASPNETClient.DatingSiteService;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.ServiceProvider;

namespace DatingSiteASPNETClient.Profile
{
	public class ChangePasswordPage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden HtmlInputHiddenOldPass;
		protected System.Web.UI.HtmlControls.HtmlInputHidden HtmlInputHiddenNewPass;
		protected System.Web.UI.HtmlControls.HtmlInputHidden HtmlInputHiddenNewPassConfirm;
		protected System.Web.UI.WebControls.Button ButtonChangePassword;
		protected System.Web.UI.UserControl IncludeClosePopup;
		protected System.Web.UI.WebControls.Label LabelWrongPassword;

		protected override void InitializeComponent() 
		{
			this.ButtonChangePassword.Click += new System.EventHandler(this.ButtonChangePassword_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void ButtonChangePassword_Click(object sender, System.EventArgs e)
		{
			// Starts as Success, so a user in neither role skips the service call and still
			// reaches the close-popup branch.
			ChangePasswordStatus	ChangePassStatus = ChangePasswordStatus.Success;

			// The admin role is checked first, so an account in both roles uses the admin call.
			if (User.IsInRole(DatingSiteRoles.ADMIN))
				ChangePassStatus = DatingSiteServiceProvider.ChangeAdminPassword(
																UserID,
																HtmlInputHiddenOldPass.Value,
																HtmlInputHiddenNewPass.Value,
																WebServiceSessionID);
			else
			if (User.IsInRole(DatingSiteRoles.USER))			
				ChangePassStatus = DatingSiteServiceProvider.ChangeUserPassword(
																UserID,
																HtmlInputHiddenOldPass.Value,
																HtmlInputHiddenNewPass.Value,
																WebServiceSessionID);
			
			// Only WrongPassword counts as failure here, and every other status is treated as
			// done.
			if (ChangePassStatus == ChangePasswordStatus.WrongPassword)
				LabelWrongPassword.Visible = true;
			else
				IncludeClosePopup.Visible = true;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The attribute is added only on the first request. WebControl attributes are kept in
			// view state, so later postbacks still carry the handler, and a false return from
			// validateForm cancels the submit.
			if(!Page.IsPostBack)
				ButtonChangePassword.Attributes.Add("onclick",
					"return validateForm();");
		}
	}
}
