using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.SessionState;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.Common.Exceptions;

namespace DatingSiteASPNETClient.API.HttpHandlers
{
	/// <summary>
	/// Relays a member's picture from the back-end page, passing the caller's service session.
	/// </summary>
	public class GetPictureHttpHandler : IHttpHandler, IRequiresSessionState {
    /// <summary>
    /// 10 KB copy buffer.
    /// </summary>
    public const int BUFFER_SIZE = 10 * 0x400;

    #region IHttpHandler members

		#region IHttpHandler Members

    public void ProcessRequest(HttpContext context) {
      Stream remotePictureStream = null;
      
      try {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;

        // Unbuffered so picture bytes reach the client as they arrive instead of being held whole
        // in memory.
        response.BufferOutput = false;

        string userID = request.Params[QueryStrings.USER_ID];
        string webServiceUrl = SiteConfigurations.WebServiceGetPicturePage;
        // configures the url to the web service
        string getPictureUrl = string.Format("{0}?user_id={1}&session_id={2}",
          webServiceUrl,
          HttpUtility.UrlEncode(userID),
          SiteUtility.WebServiceSessionID);
        // get the picture response stream
        WebClient webClient = new WebClient();
        // The response is cleared only after the remote open succeeds; on failure the catch runs
        // with nothing sent.
        remotePictureStream = webClient.OpenRead(getPictureUrl);
        response.Clear();
        string contentType = webClient.ResponseHeaders["Content-Type"];
        // Falls back to JPEG when the service gives no content type.
        if (contentType == null || contentType.Equals(string.Empty))
          response.ContentType = "image/jpeg";
        else
          response.ContentType = contentType;
        // write buffer bytes, count them as read from stream
        // until all bytes are read and written in the response
        byte[] buffer = new byte[BUFFER_SIZE];
        int readBytes = 0;
        // read stream by blocks and write them in the response output stream
        do {
          // Read returns 0 at end of stream, and that final empty write ends the loop.
          readBytes = remotePictureStream.Read(buffer, 0, BUFFER_SIZE);
          response.OutputStream.Write(buffer, 0, readBytes);
        } while( readBytes > 0 );          
      }
      catch(Exception ex) {
        LoggingExceptionHandler.HandleException( ex );
      }
      finally {
        if ( remotePictureStream != null )
          remotePictureStream.Close();
      }
    }

    public bool IsReusable {
      get {
        return true;
      }
    }
	
    #endregion

    #endregion
	}
}
