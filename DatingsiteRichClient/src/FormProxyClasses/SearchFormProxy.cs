/*
 * Runs user searches and friend additions for a search form through the shared web service. Each
 * call starts asynchronously, and its reply is passed back to the form on the UI thread through
 * Invoke. AddFriend carries a tree index through the call so the form can tell which entry a reply
 * belongs to. A WebException goes to the form, a SoapException to Core, and an
 * InvalidOperationException is dropped.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Services.Protocols;
using DatingsiteRichClient.DatingSiteService;
using DatingsiteRichClient.Forms;

namespace DatingsiteRichClient.FormProxyClasses
{
    public class SearchFormProxy
    {
        /// <summary>
        /// The form whose completion methods receive the results.
        /// </summary>
        SearchForm mTargetForm;
        DatingSiteWebService mProxy;

        public SearchFormProxy(SearchForm aTargetForm)
        {
            mTargetForm = aTargetForm;
            mProxy = Core.service;
        }

        delegate void SearchUsersCompleteCallback(SearchUsersResult aSearchResults);
        delegate void AddFriendCompleteCallback(AddFriendResult aResults, int aTreeIndex);

        /// <summary>
        /// No values are checked here. The page index and size and the town, gender and age filters
        /// all go to the service unchanged.
        /// </summary>
        public void SearchUsers(Int32 aPageIndex, Int32 aPageSize, String aTown, String aGender, int aAgeFrom, int aAgeTo, string aSessionID)
        {
            mProxy.BeginSearchUsers(aPageIndex, aPageSize, aTown, aGender, aAgeFrom, aAgeTo, aSessionID, new AsyncCallback(SearchUsersCallback), null);
        }

        void SearchUsersCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                SearchUsersResult lResult = mProxy.EndSearchUsers(aAsyncResult);
                mTargetForm.Invoke(new SearchUsersCompleteCallback(mTargetForm.SearchUsersComplete), lResult);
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

        public void AddFriend(Int32 aUserID, Int32 aCategoryID, string aSessionID, int aTreeIndex)
        {
            // aTreeIndex is boxed as the async state and comes back with the reply, which is how
            // the form matches a reply to its entry.
            mProxy.BeginAddFriend(aUserID, aCategoryID, aSessionID, new AsyncCallback(AddFriendCallback), aTreeIndex);
        }
        void AddFriendCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                // Unboxing only succeeds because AddFriend stored an int. Any other state type
                // would throw InvalidCastException, which none of the catch blocks handles.
                int lTreeIndex = (int)aAsyncResult.AsyncState;
                AddFriendResult lResult = mProxy.EndAddFriend(aAsyncResult);
                mTargetForm.Invoke(new AddFriendCompleteCallback(mTargetForm.AddFriendComplete), lResult, lTreeIndex);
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
