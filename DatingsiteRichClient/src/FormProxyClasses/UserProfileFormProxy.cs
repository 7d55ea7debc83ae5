/*
 * Loads a user's profile for a profile form through the shared web service. GetUserProfile starts
 * the call asynchronously, and the callback, running on a worker thread, ends it and passes the
 * result to the form's GetUserProfileComplete through Invoke. A WebException goes to the form, a
 * SoapException to Core, and an InvalidOperationException is dropped.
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
    public class UserProfileFormProxy
    {
        UserProfileForm mTargetForm;

        DatingSiteWebService mProxy;

        /// <summary>
        /// Must match GetUserProfileComplete's signature, because Invoke binds the argument at run
        /// time.
        /// </summary>
        delegate void GetUserProfileCompleteCallback(GetUserProfileResult aResult);

        public UserProfileFormProxy(UserProfileForm aTargetForm)
        {
            mTargetForm = aTargetForm;
            mProxy = Core.service;
        }

        public void GetUserProfile(int aUserID, string aSessionID)
        {
            // No state is passed, since the completion needs only the service's result.
            mProxy.BeginGetUserProfile(aUserID, aSessionID, new AsyncCallback(GetUserProfileCallback), null);
        }
        
        void GetUserProfileCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                GetUserProfileResult lResult = mProxy.EndGetUserProfile(aAsyncResult);
                mTargetForm.Invoke(new GetUserProfileCompleteCallback(mTargetForm.GetUserProfileComplete), lResult);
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
