/*
 * Sends messages and loads conversations for a message form through the shared web service. Each
 * call starts asynchronously, and its reply is passed to the form's UI thread through Invoke. A
 * WebException goes to the form's ConnectionLost and a SoapException to Core. An
 * InvalidOperationException in a callback is dropped, so a reply that arrives late changes
 * nothing.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DatingsiteRichClient.DatingSiteService;
using DatingsiteRichClient.Forms;

namespace DatingsiteRichClient.FormProxyClasses
{
    public class MessageFormProxy
    {
        MessageForm mTargetForm;

        DatingSiteWebService mProxy;

        public MessageFormProxy(MessageForm aTargetForm)
        {
            mTargetForm = aTargetForm;
            mProxy = Core.service;
        }

        /// <summary>
        /// These signatures must match the form's SendMessageComplete and GetConversationComplete,
        /// because Invoke binds the arguments at run time.
        /// </summary>
        delegate void SendMessagesCompleteCallback(MethodStatus aStatus);

        delegate void GetConversationCompleteCallback(GetConversationResult aResult);

        public void SendMessage(int aUserIDFrom, int aUserIDTo, string aText, String aSessionID)
        {
            mProxy.BeginSendMessage(aUserIDFrom, aUserIDTo, aText, aSessionID, new AsyncCallback(SendMessagesComplete), null);
        }

        /// <summary>
        /// Public, unlike the other callbacks, but it only works with the IAsyncResult from
        /// BeginSendMessage, which EndSendMessage needs to finish the call.
        /// </summary>
        public void SendMessagesComplete(IAsyncResult aAsyncResult)
        {
            try
            {
                MethodStatus lResult = mProxy.EndSendMessage(aAsyncResult);
                mTargetForm.Invoke(new SendMessagesCompleteCallback(mTargetForm.SendMessageComplete), lResult);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
            catch (InvalidOperationException)
            {
                // The form was closed before the reply arrived.
            }
        }

        public void GetConversation(int aUserID1, int aUserID2, int aMessagesCount, string aSessionID)
        {
            // aMessagesCount and both user IDs go to the service unchanged; nothing is checked on
            // the client side.
            mProxy.BeginGetConversation(aUserID1, aUserID2, aMessagesCount, aSessionID, new AsyncCallback(GetConversationComplete), null);
        }
        
        void GetConversationComplete(IAsyncResult aAsyncResult)
        {
            try
            {
                GetConversationResult lResult = mProxy.EndGetConversation(aAsyncResult);
                mTargetForm.Invoke(new GetConversationCompleteCallback(mTargetForm.GetConversationComplete), lResult);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
            catch (InvalidOperationException)
            {
                // The form was closed before the reply arrived.
            }
        }
    }
}
