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
        MainForm mTargetForm;

        DatingSiteWebService mProxy;

        public MainFormProxy(MainForm aTargetForm)
        {
            mTargetForm = aTargetForm;
            mProxy = Core.service;
        }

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
                AddCategoryResult mResult = mProxy.EndAddCategory(aAsyncResult);
                mTargetForm.Invoke(new AddCategoryCompleteCallback(mTargetForm.AddCategoryComplete), mResult);
            }
            catch (WebException)
            {
                Core.ConnectionLost();
            }
            catch (SoapException)
            {
                Core.WebServiceException();
            }
        }
        public void RenameCategory(int aCategotyID, string aNewName, string aSessionID, TreeNode aCategoryNode)
        {
            mProxy.BeginRenameCategory(aCategotyID, aNewName, aSessionID, new AsyncCallback(RenameCategoryComplete), new object[] { aCategoryNode, aNewName });
        }
        void RenameCategoryComplete(IAsyncResult aAsyncResult)
        {
            try
            {
                object[] param = (object[])aAsyncResult.AsyncState;
                AddCategoryStatus mResult = mProxy.EndRenameCategory(aAsyncResult);
                mTargetForm.Invoke(new RenameCategoryCompleteCallback(mTargetForm.RenameCategoryComplete), mResult, param[0], param[1]);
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
            mProxy.BeginDeleteCategory(aCategoryID, aSessionID, new AsyncCallback(DeleteCategoryComplete), aCategoryNode);
        }

        void DeleteCategoryComplete(IAsyncResult aAsyncResult)
        {
            try
            {
                TreeNode categoryNode = (TreeNode)aAsyncResult.AsyncState;
                MethodStatus mResult = mProxy.EndDeleteCategory(aAsyncResult);
                mTargetForm.Invoke(new DeleteCategoryCompleteCallback(mTargetForm.DeleteCategoryComplete), mResult, categoryNode);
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
                GetNewFriendsCategoryResult mResult = mProxy.EndGetNewFriendsCategory(aAsyncResult);
                mTargetForm.Invoke(new GetNewFriendsCategoryCompleteCallback(mTargetForm.GetNewFriendsCategoryComplete), mResult);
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
            mProxy.BeginGetCategorizedFriendsList(aUserID, aSessionID, new AsyncCallback(GetCategorizedFriendsCallback), null);
        }
        void GetCategorizedFriendsCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                GetCategorizedFriendsResult mResult = mProxy.EndGetCategorizedFriendsList(aAsyncResult);
                mTargetForm.Invoke(new GetCategorizedFriendsCompleteCallback(mTargetForm.GetCategorizedFriendsComplete), mResult);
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
            mProxy.BeginMoveFriend(aUserID, aCategoryID, aSessionID, new AsyncCallback(MoveFriendCallback),
                new object[] { aFriendNode, aCategoryNode });
        }
        void MoveFriendCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                object[] param = (object[])aAsyncResult.AsyncState;
                MethodStatus mResult = mProxy.EndMoveFriend(aAsyncResult);

                object[] invokeParams = new object[] {mResult, param[0], param[1] };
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
            mProxy.BeginDeleteFriend(aFriendID, aSessionID, new AsyncCallback(DeleteFriendCallback), aFriendNode);
        }

        void DeleteFriendCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                object param = aAsyncResult.AsyncState;
                MethodStatus mResult = mProxy.EndDeleteFriend(aAsyncResult);
                mTargetForm.Invoke(new DeleteFriendCompleteCallback(mTargetForm.DeleteFriendComplete), mResult, param);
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
            mProxy.BeginGetNewMessagesCounts(aUserID, aSessionID, new AsyncCallback(GetNewMessagesCountCallback), null);
        }

        void GetNewMessagesCountCallback(IAsyncResult aAsyncResult)
        {
            try
            {
                GetNewMessagesCountsResult mResult = mProxy.EndGetNewMessagesCounts(aAsyncResult);
                mTargetForm.Invoke(new GetNewMessagesCountCompleteCallback(mTargetForm.GetNewMessagesCountComplete), mResult);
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
