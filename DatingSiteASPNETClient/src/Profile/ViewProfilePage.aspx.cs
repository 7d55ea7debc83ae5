/*
 * Shows the read-only profile of the user whose id is in the request. Page_Load parses the id into
 * a field, then LoadContent fetches the profile and fills the labels. Free text is HTML-encoded,
 * dates go through format strings from the markup, and gender is mapped to localized text. The
 * picture image and its link are built from that same stored id.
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
	public class ViewProfilePage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.Label LabelUserName;
		protected System.Web.UI.WebControls.Label LabelEmail;
		protected System.Web.UI.WebControls.Label LabelFullName;
		protected System.Web.UI.WebControls.Label LabelBirthDate;
		protected System.Web.UI.WebControls.Label LabelGender;
		protected System.Web.UI.WebControls.Label LabelTown;
		protected System.Web.UI.WebControls.Label LabelVisitoursCount;
		protected System.Web.UI.WebControls.Label LabelLastActivity;
		protected System.Web.UI.WebControls.HyperLink HyperLinkUserPicture;
		protected System.Web.UI.WebControls.Image ImageUserPicture;
		protected System.Web.UI.WebControls.Literal LiteralMaleGenderText;
		protected System.Web.UI.WebControls.Literal LiteralFemaleGenderText;
		protected System.Web.UI.WebControls.Literal LiteralLastActivityFormat;
		protected System.Web.UI.WebControls.Literal LiteralBirthDateFormat;
		protected System.Web.UI.WebControls.Literal LiteralGetPicturePage;
		protected System.Web.UI.WebControls.Literal LiteralViewPicturePage;
		
		/// <summary>
		/// This is set in Page_Load before LoadContent runs, and both URL properties read it, so
		/// they are only valid after that point.
		/// </summary>
		private int mTargetUserID;

		private string GetPictureUrl
		{
			get
			{
				string Result = string.Format("{0}?{1}={2}", 
											  LiteralGetPicturePage.Text, 
											  QueryStrings.USER_ID, 
											  mTargetUserID); 
 
				return Result; 
			}
		}

		private string ViewPictureUrl
		{
			get
			{
				// Same shape as GetPictureUrl but against the viewing page, for example
				// "ViewPicture.aspx?id=42".
				string Result = string.Format("{0}?{1}={2}", 
											  LiteralViewPicturePage.Text, 
											  QueryStrings.USER_ID, 
											  mTargetUserID); 
 
				return Result; 
			}
		}
 
		protected override void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			string TargetUserID = Request.Params[QueryStrings.USER_ID];
			// A missing id converts to 0, so the service is then asked for user 0. Non-numeric
			// text throws FormatException.
			mTargetUserID = Convert.ToInt32(TargetUserID);

			LoadContent(mTargetUserID);
		}

		private void LoadContent(int aUserID)
		{
			GetUserProfileResult Result = DatingSiteServiceProvider.GetUserProfile(aUserID, WebServiceSessionID);			
			UserProfileDTO UserProfile = Result.UserProfile;
			
			// User-entered text is encoded before it reaches the labels, while the dates and the
			// count below are formatted values.
			LabelUserName.Text = Server.HtmlEncode(UserProfile.UserName);
			LabelEmail.Text = Server.HtmlEncode(UserProfile.Email);
			LabelFullName.Text = Server.HtmlEncode(UserProfile.FullName);
			// The format text comes from the markup, for example "{0:d}", and decides how the
			// birth date appears.
			LabelBirthDate.Text = string.Format(LiteralBirthDateFormat.Text, UserProfile.BirthDate);

			switch (UserProfile.Gender)
			{
				case Genders.MALE :
					LabelGender.Text = LiteralMaleGenderText.Text;
					break;
				case Genders.FEMALE :
					LabelGender.Text = LiteralFemaleGenderText.Text;
					break;
				// An unknown gender leaves the label unchanged. Debug.Fail only reports in debug
				// builds.
				default :
					System.Diagnostics.Debug.Fail("Unexpected gender.");
					break;
			}

			LabelTown.Text = Server.HtmlEncode(UserProfile.Town);
			LabelLastActivity.Text = string.Format(LiteralLastActivityFormat.Text, UserProfile.LastActivity);
			LabelVisitoursCount.Text = UserProfile.VisitoursCount.ToString();
			ImageUserPicture.ImageUrl = GetPictureUrl;
			HyperLinkUserPicture.NavigateUrl = ViewPictureUrl;
		}
	}
}
