/*
 * Connects the main form to the shared web service. Each public method starts an asynchronous
 * Begin call, and a matching private callback ends it on a worker thread. The callback then passes
 * the result to the form's completion method through Invoke, so tree and UI changes run on the UI
 * thread. Any tree nodes or names a completion needs are carried in the call's async state and
 * read back in the callback. A WebException is treated as a lost connection and a SoapException
 * goes to Core. No other exception is caught.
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
    public class MainFormProxy
    {
        /// <summary>
        /// The form that receives the results; completion methods are called on it through Invoke.
        /// </summary>
        MainForm mTargetForm;

        /// <summary>
        /// Taken from Core.service, so this proxy uses the same service object as the other form
        /// proxies.
        /// </summary>
        DatingSiteWebService mProxy;

        public MainFormProxy(MainForm aTargetForm)
        {
            mTargetForm = aTargetForm;
            mProxy = Core.service;
        }

        /// <summary>
        /// These signatures must match the form's completion methods exactly. Invoke binds its
        /// argument array to them at run time, so a wrong count or type fails only when a reply
        /// arrives.
        /// </summary>
        delegate void AddCategoryCompleteCallback(AddCategoryResult aResult);

        delegate void RenameCategoryCompleteCallback(AddCategoryStatus aStatus, TreeNode aCategoryNode, String aNewName);
        delegate void GetNewFriendsCategoryCompleteCallback(GetNewFriendsCategoryResult aResult);
        delegate void GetCategorizedFriendsCompleteCallback(GetCategorizedFriendsResult aResult);
        delegate void MoveFriendCompleteCallback(MethodStatus aStatus, TreeNode aFriendNode, TreeNode aCategoryNode);
        delegate void DeleteFriendCompleteCallback(MethodStatus aStatus, TreeNode aFriendNode);
        delegate void DeleteCategoryCompleteCallback(MethodStatus aStatus, TreeNode aCategoryNode);
        delegate void GetNewMessagesCountCompleteCallback(GetNewMessagesCountsResult aResult);

        public void UpdateLastActivity(int aUserID, string aSessionID)
        {
            // It has no callback and no state, so nothing ends this call or reads its reply.
            mProxy.BeginUpdateLastActivity(aUserID, aSessionID, null, null);
        }

        public void AddCategory(int aUserID, string aCategoryName, string aSessionID)
        {
            mProxy.BeginAddCategory(aUserID, aCategoryName, aSessionID, new AsyncCallback(AddCategoryCallback), null);
        }

        void AddCategoryCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                AddCategoryResult lResult = mProxy.EndAddCategory(aAsyncResult);
                mTargetForm.Invoke(new AddCategoryCompleteCallback(mTargetForm.AddCategoryComplete), lResult);
            }
            catch (WebException)
            {
                // Here a lost connection is reported through Core, while the other callbacks in
                // this class call the form's ConnectionLost.
                Core.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }
        public void RenameCategory(int aCategoryID, string aNewName, string aSessionID, TreeNode aCategoryNode)
        {
            // The node and the new name travel in the async state as a two-element array, index 0
            // the node and index 1 the name. This lets the form relabel the right node once the
            // service answers.
            mProxy.BeginRenameCategory(aCategoryID, aNewName, aSessionID, new AsyncCallback(RenameCategoryComplete), new object[] { aCategoryNode, aNewName });
        }
        void RenameCategoryComplete(IAsyncResult aAsyncResult)
        {
            try
            {
                // The cast expects exactly the array built in RenameCategory. Any other state
                // shape throws InvalidCastException, which neither catch block handles.
                object[] param = (object[])aAsyncResult.AsyncState;
                AddCategoryStatus lResult = mProxy.EndRenameCategory(aAsyncResult);
                // Invoke's params array spreads these three values over the delegate's status,
                // node and name parameters, in that order.
                mTargetForm.Invoke(new RenameCategoryCompleteCallback(mTargetForm.RenameCategoryComplete), lResult, param[0], param[1]);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }
        public void DeleteCategory(int aCategoryID, TreeNode aCategoryNode, string aSessionID)
        {
            // The category node alone is the async state and comes back unchanged in
            // DeleteCategoryComplete.
            mProxy.BeginDeleteCategory(aCategoryID, aSessionID, new AsyncCallback(DeleteCategoryComplete), aCategoryNode);
        }

        void DeleteCategoryComplete(IAsyncResult aAsyncResult)
        {
            try
            {
                // The node is read from the state so the form can remove it from the tree once it
                // has the status.
                TreeNode categoryNode = (TreeNode)aAsyncResult.AsyncState;
                MethodStatus lResult = mProxy.EndDeleteCategory(aAsyncResult);
                mTargetForm.Invoke(new DeleteCategoryCompleteCallback(mTargetForm.DeleteCategoryComplete), lResult, categoryNode);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }
        public void GetNewFriendsCategory(int aUserID, string aSessionID)
        {
            mProxy.BeginGetNewFriendsCategory(aUserID, aSessionID, new AsyncCallback(GetNewFriendsCategoryCallback), null);
        }
        void GetNewFriendsCategoryCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                GetNewFriendsCategoryResult lResult = mProxy.EndGetNewFriendsCategory(aAsyncResult);
                mTargetForm.Invoke(new GetNewFriendsCategoryCompleteCallback(mTargetForm.GetNewFriendsCategoryComplete), lResult);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }
        public void GetCategorizedFriends(int aUserID, string aSessionID)
        {
            // The service method is called GetCategorizedFriendsList, although the public wrapper
            // and the form's completion method leave out "List".
            mProxy.BeginGetCategorizedFriendsList(aUserID, aSessionID, new AsyncCallback(GetCategorizedFriendsCallback), null);
        }
        void GetCategorizedFriendsCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                GetCategorizedFriendsResult lResult = mProxy.EndGetCategorizedFriendsList(aAsyncResult);
                mTargetForm.Invoke(new GetCategorizedFriendsCompleteCallback(mTargetForm.GetCategorizedFriendsComplete), lResult);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }

        public void MoveFriend(int aUserID, int aCategoryID, string aSessionID, TreeNode aFriendNode, TreeNode aCategoryNode)
        {
            // The friend node and the target category node go into a two-element state array. This
            // lets the form move the node in the tree after the service replies.
            mProxy.BeginMoveFriend(aUserID, aCategoryID, aSessionID, new AsyncCallback(MoveFriendCallback),
                new object[] { aFriendNode, aCategoryNode });
        }
        void MoveFriendCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                object[] param = (object[])aAsyncResult.AsyncState;
                MethodStatus lResult = mProxy.EndMoveFriend(aAsyncResult);

                // The array is passed as Invoke's whole argument list: status first, then the
                // friend node, then the category node, matching MoveFriendCompleteCallback.
                object[] invokeParams = new object[] {lResult, param[0], param[1] };
                mTargetForm.Invoke(new MoveFriendCompleteCallback(mTargetForm.MoveFriendComplete), invokeParams);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }

        public void DeleteFriend(int aFriendID, string aSessionID, TreeNode aFriendNode)
        {
            // The friend node is the async state and is passed back untyped.
            mProxy.BeginDeleteFriend(aFriendID, aSessionID, new AsyncCallback(DeleteFriendCallback), aFriendNode);
        }

        void DeleteFriendCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                object param = aAsyncResult.AsyncState;
                MethodStatus lResult = mProxy.EndDeleteFriend(aAsyncResult);
                // The state stays an object here. Invoke checks it against the delegate's TreeNode
                // parameter when it binds the arguments.
                mTargetForm.Invoke(new DeleteFriendCompleteCallback(mTargetForm.DeleteFriendComplete), lResult, param);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }

        public void GetNewMessagesCount(int aUserID, string aSessionID)
        {
            // The service method is plural (GetNewMessagesCounts) and returns
            // GetNewMessagesCountsResult, while the wrapper and delegate names are singular.
            mProxy.BeginGetNewMessagesCounts(aUserID, aSessionID, new AsyncCallback(GetNewMessagesCountCallback), null);
        }

        void GetNewMessagesCountCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                GetNewMessagesCountsResult lResult = mProxy.EndGetNewMessagesCounts(aAsyncResult);
                mTargetForm.Invoke(new GetNewMessagesCountCompleteCallback(mTargetForm.GetNewMessagesCountComplete), lResult);
            }
            catch (WebException)
            {
                mTargetForm.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }
    }
}
