/*
 * Fetches a PNG image and a session ID from the service provider, keeps the session ID as the
 * guest session ID in session state, and streams the image bytes unbuffered to the response.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.Common.Exceptions;
using DatingSiteASPNETClient.API.ServiceProvider;
using DatingSiteASPNETClient.DatingSiteService;

namespace DatingSiteASPNETClient.API.HttpHandlers {
	public class GetSecureImageHttpHandler : IHttpHandler, IRequiresSessionState {
    
		#region IHttpHandler Members

		public void ProcessRequest(HttpContext context) {
      try {
        HttpResponse response = context.Response;

        response.BufferOutput = false;

        GetSecureImageResult getImageResult = DatingSiteServiceProvider.GetSecureImage();
        // The ID is stored before anything is written, so it stays saved even if writing the image
        // fails.
        DatingSiteSessionUtility.GuestSessionID = getImageResult.SessionID;
        response.Clear();
        response.ContentType = "image/png";
        response.OutputStream.Write(getImageResult.ImageBytes, 0,
          getImageResult.ImageBytes.Length);
      }
      catch(Exception ex) {
        LoggingExceptionHandler.HandleException( ex );
      }
		}

		public bool IsReusable {
			get {return true;}
		}
		#endregion
	}
}
