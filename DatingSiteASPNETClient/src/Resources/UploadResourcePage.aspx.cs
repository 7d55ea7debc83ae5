/*
 * Uploads a picture for the signed-in user. A custom validator accepts the posted file only when
 * its size is below a limit and its extension matches one from the markup. On a valid submit the
 * whole file is read into memory and sent to the service, and then the popup-finished dispatcher
 * and close-popup controls are revealed.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using DatingSiteASPNETClient.API.ServiceProvider;
using DatingSiteASPNETClient.API.UI;

namespace DatingSiteASPNETClient.Resources
{
	public class UploadResourcePage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.Button ButtonSubmit;
		protected System.Web.UI.HtmlControls.HtmlInputFile HtmlInputFileUploadFile;
		protected System.Web.UI.UserControl IncludeClosePopup;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorFile;
		protected System.Web.UI.WebControls.CustomValidator CustomValidatorHtmlInputFileUploadFile;
		protected System.Web.UI.WebControls.Literal LiteralMaxFileUploadSizeInBytes;
		protected System.Web.UI.WebControls.Literal LiteralUploadFileExtension;
		/// <summary>
		/// This stays hidden until an upload finishes, so its request-derived handler and popup
		/// names are rendered only then.
		/// </summary>
		protected DatingSiteASPNETClient.Includes.PopupFinishedDispatcherControl IncludeFinishedEventDispatcher;
	
		protected override void InitializeComponent()
		{
			this.CustomValidatorHtmlInputFileUploadFile.ServerValidate +=
				new System.Web.UI.WebControls.ServerValidateEventHandler(
						this.CustomValidatorHtmlInputFileUploadFile_ServerValidate);
			this.ButtonSubmit.Click += new System.EventHandler(this.ButtonSubmit_Click);
		}

		private bool IsFileExtensionValid(string aFileExtension)
		{
			// The comparison ignores case, and Path.GetExtension keeps the dot, so ".JPG" matches
			// markup text ".jpg".
			bool Result = LiteralUploadFileExtension.Text.ToLower().Equals(aFileExtension.ToLower());

			return Result;
		}

		private bool IsFileSizeValid(int aFileSize)
		{
			// The check is strictly below the limit. With a limit of 100000, a file of exactly
			// 100000 bytes fails.
			bool Result = aFileSize < Convert.ToInt32(LiteralMaxFileUploadSizeInBytes.Text);

			return Result;
		}
				
		private void ButtonSubmit_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				// The buffer is sized to the posted length, so an empty upload sends a zero-length
				// array.
				int ContentLength  =  HtmlInputFileUploadFile.PostedFile.ContentLength;
				Byte[] FileContent =  new Byte[ContentLength];

				if (ContentLength > 0)
					HtmlInputFileUploadFile.PostedFile.InputStream.Read(FileContent, 0, ContentLength);

				DatingSiteServiceProvider.UploadUserPicture(UserID,
															FileContent,
															WebServiceSessionID);

				// Both controls are revealed only after the upload call returns, and an exception
				// from the service leaves them hidden.
				IncludeFinishedEventDispatcher.Visible = true;
				IncludeClosePopup.Visible = true;
			}
		}

		private void CustomValidatorHtmlInputFileUploadFile_ServerValidate(
														object source, 
														System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// With no posted file, validation fails instead of throwing on the null file.
			if (HtmlInputFileUploadFile.PostedFile != null)
			{
				string FileExtension = Path.GetExtension(HtmlInputFileUploadFile.PostedFile.FileName);
				int	ContentLength  =  HtmlInputFileUploadFile.PostedFile.ContentLength;

				if (IsFileSizeValid(ContentLength) && IsFileExtensionValid(FileExtension))
					args.IsValid = true;
				else
					args.IsValid = false;
			}
			else
				args.IsValid = false;
		}
	}
}
