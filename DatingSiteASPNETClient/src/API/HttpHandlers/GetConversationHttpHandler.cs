/*
 * Serves the conversation between two users as an XML download. The handler reads both user IDs
 * from the request, asks the service provider for the conversation XML under the stored web
 * service session ID, and writes it to the response. It keeps no instance state, so IsReusable
 * returns true.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.Common.Exceptions;
using DatingSiteASPNETClient.API.ServiceProvider;
using DatingSiteASPNETClient.DatingSiteService;

namespace DatingSiteASPNETClient.API.HttpHandlers
{
	public class GetConversationHttpHandler : IHttpHandler, IRequiresSessionState {
    #region Constants

    private const string USERS_CONVERSATION_FILE_NAME = "usersConversation.xml";

    #endregion

    #region HttpHandler implementation

    #region IHttpHandler Members

    public void ProcessRequest(HttpContext context) {
      try {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;

        response.ContentType = "text/xml";
        response.AddHeader("Content-Disposition", 
          string.Format("attachment; filename=\"{0}\";", USERS_CONVERSATION_FILE_NAME) );
        
        // get the request data
        string firstUserID = request.Params[QueryStrings.CONVERSATION_FIRST_USER_ID];
        string secondUserID = request.Params[QueryStrings.CONVERSATION_SECOND_USER_ID];
        // Convert.ToInt32 turns a missing value into 0 and throws FormatException on non-numeric
        // text, which the catch below logs.
        int userOneID = Convert.ToInt32(firstUserID);
        int userTwoID = Convert.ToInt32(secondUserID);
        // get the xml file of the users conversation
        GetConversationXmlResult getConversationXmlResult = 
          DatingSiteServiceProvider.GetConversationXml(userOneID, userTwoID, 
          SiteUtility.WebServiceSessionID);
        // write the xml file in the response stream
        response.Write(getConversationXmlResult.Xml);
      }
      catch(Exception ex) {
        // Errors are logged and not rethrown, so the client still receives the XML headers set
        // above.
        LoggingExceptionHandler.HandleException( ex );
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
