/*
 * Sends login-form requests to the shared web service asynchronously and returns the results to
 * the form's UI thread. AuthenticateUser starts the call. Its callback runs on a worker thread,
 * ends the call, and passes either the result or a service-not-found notice to the form through
 * Invoke. UpdateLastActivity starts a call with no callback.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Services.Protocols;
using DatingsiteRichClient.DatingSiteService;
using DatingsiteRichClient.Forms;

namespace DatingsiteRichClient.FormProxyClasses
{
    public class LogInProxy
    {
        LogInForm mTargetForm;

        DatingSiteWebService mProxy;

        public LogInProxy(LogInForm aTargetForm)
        {
            mTargetForm = aTargetForm;
            mProxy = Core.service;
        }

        public void UpdateLastActivity(int aUserID, string aSessionID)
        {
            mProxy.BeginUpdateLastActivity(aUserID, aSessionID, null, null);
        }

        public void AuthenticateUser(string aUserName, string aPasswordHash)
        {
            mProxy.BeginAuthenticateUser(aUserName, aPasswordHash, new AsyncCallback(AuthenticateUserCallback), null);
        }

        void AuthenticateUserCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                AuthenticateUserResult result = mProxy.EndAuthenticateUser(aAsyncResult);
                mTargetForm.Invoke(new AuthenticateUserCompleteCallback(mTargetForm.AuthenticateUserComplete), result);
            }
            catch (WebException)
            {
                // A WebException, such as an unreachable host, is reported to the form as a
                // missing service rather than as a lost connection.
                mTargetForm.Invoke(new WSNotFoundCallback(mTargetForm.WSNotFound));
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }

        delegate void AuthenticateUserCompleteCallback(AuthenticateUserResult aResult);
        delegate void WSNotFoundCallback();
    }
}
