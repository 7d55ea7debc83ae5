/*
 * Edits the signed-in user's profile. On the first request it loads the profile from the service,
 * converts it to the basic DTO shown by the profile control with the user name locked, and points
 * the picture at the image page. On a valid submit it sends the control's current values back and
 * flags a duplicate email.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.DatingSiteService;
using DatingSiteASPNETClient.API.ServiceProvider;

namespace DatingSiteASPNETClient.Profile
{
	public class EditProfilePage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.Button ButtonSubmitPersonalInfo;
		protected DatingSiteASPNETClient.Includes.UserProfileControl IncludeUserProfile;
		protected System.Web.UI.WebControls.Literal LiteralGetPicturePage;
		protected System.Web.UI.WebControls.Image ImageUserPicture;
		
		protected override void InitializeComponent() 
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.ButtonSubmitPersonalInfo.Click += new System.EventHandler(this.ButtonSubmitPersonalInfo_Click);
		}

		private string GetPictureUrl
		{
			get
			{
				// For example, page text "GetPicture.aspx", key "id" and user 42 give
				// "GetPicture.aspx?id=42".
				string Result = string.Format("{0}?{1}={2}", 
													LiteralGetPicturePage.Text, 
													QueryStrings.USER_ID, 
													UserID); 
 
				return Result; 
			}
		}
 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Loading only on the first request keeps posted edits from being overwritten before
			// the submit handler reads them.
			if (!Page.IsPostBack)
				LoadContent();
		}

		private void LoadContent()
		{
			GetUserProfileResult Result = DatingSiteServiceProvider.GetUserProfile(UserID, 
																				   WebServiceSessionID);
		
			IncludeUserProfile.EnableUserNameChanging = false;
			IncludeUserProfile.UserProfile = ConvertUserProfileToBasicProfile(Result.UserProfile);
			ImageUserPicture.ImageUrl = GetPictureUrl;
		}

		/// <summary>
		/// Copies the six fields shared by both DTOs, user name, full name, email, birth date, town
		/// and gender, and leaves the other fields of the full profile behind.
		/// </summary>
		private BasicUserProfileDTO ConvertUserProfileToBasicProfile(UserProfileDTO aUserProfile)
		{
			BasicUserProfileDTO BasicUserProfile = new BasicUserProfileDTO();

			BasicUserProfile.UserName = aUserProfile.UserName;
			BasicUserProfile.FullName = aUserProfile.FullName;
			BasicUserProfile.Email = aUserProfile.Email;
			BasicUserProfile.BirthDate = aUserProfile.BirthDate;
			BasicUserProfile.Town = aUserProfile.Town;
			BasicUserProfile.Gender = aUserProfile.Gender;

			return BasicUserProfile;
		}

		private void ButtonSubmitPersonalInfo_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				UpdateUserProfileStatus Status;
				Status = DatingSiteServiceProvider.UpdateUserProfile(UserID, 
																	 IncludeUserProfile.UserProfile, 
																	 WebServiceSessionID);		

				// Only the duplicate-email status changes the page, and other statuses give no
				// visible feedback.
				if (Status == UpdateUserProfileStatus.EmailAlreadyExists)
					IncludeUserProfile.ShowEmailExistErrorLabel();
			}
		}
	}
}
