/*
 * Streams a user's stored picture as image/jpeg for the user_id in the query string, but only when
 * session_id is a valid user or admin session. A missing user_id, a missing stored picture or an
 * exception writes a fallback image file instead, while an invalid session leaves the body empty.
 * Buffering is turned off, so PicturesDAL writes straight into the response stream.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Web.UI.WebControls;
using DatingSite.API.Common.Exceptions;
using System.Data.SqlTypes;
using DatingSite.API.Common;
using DatingSite.API.DAL;
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Managers;


namespace DatingSite
{
	public class get_picture : System.Web.UI.Page
	{
		public const string QUERY_VAR_USER_ID = "user_id";
		public const string QUERY_VAR_SESSION_ID = "session_id";

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				Response.BufferOutput = false;
				Response.Clear();
				Response.ContentType = "image/jpeg";

				if (Request[QUERY_VAR_USER_ID] != null)
				{
					// A non-numeric user_id throws here; the general catch logs it and sends the
					// fallback image.
					int lUserID = Convert.ToInt32(Request[QUERY_VAR_USER_ID]);
					string lSessionID = Request[QUERY_VAR_SESSION_ID];

					// An invalid session skips both the picture and the fallback, so the response
					// ends with no image data.
					if (SessionManager.Instance.IsUserSessionValid(lSessionID) ||
						SessionManager.Instance.IsAdminSessionValid(lSessionID))
					{
						bool lPictureExists = PicturesDAL.GetUserPictureAsStream(lUserID, Response.OutputStream);

						if (!lPictureExists)
							ReturnNoPicture();
					}
					// Response.End raises ThreadAbortException, which the empty catch below
					// swallows so that it is not logged as an error.
					Response.End();
				}
				else
					ReturnNoPicture();
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception lEx)
			{
				ExceptionHandler.HandleException(lEx);
				ReturnNoPicture();
			}
		}

		/// <summary>
		/// Maps the fallback URL from SiteGlobals to a disk path, writes that file, then closes the
		/// connection.
		/// </summary>
		private void ReturnNoPicture()
		{
			string lNoPictureURL = SiteGlobals.GetUserNoPictureFile();
			string lNoPictureFile = Server.MapPath(lNoPictureURL);
			Response.WriteFile(lNoPictureFile);
			Response.Close();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
