namespace DatingsiteRichClient.Forms {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class MainForm : System.Windows.Forms.Form {
		/// <summary>
		/// These four values are indexes into ImageListIcons, so they must match the order of the
		/// images in its stream.
		/// </summary>
		private const int CATEGORY_CLOSED = 0;
		private const int CATEGORY_OPEN = 1;
		private const int FRIEND = 2;
		private const int MESSAGE = 3;
		private const string NEW_FOLDER_NAME = "Нова папка";
		private const string CATEGORY_NAME_EXISTS = "Вече съществува папка с това име";
		private const string CANT_DELETE_NEW_FRIENDS_CATEGORY = " Това е служебна категория. Изтриването и е невъзможно";
		private const string MOVE_MENU_TEXT = "Премести";
		private const string CONFIRM_DELETE = "Потвърдете изтриването";
		private const string CAPTION_DELETE = "Изтриване";

		private DatingsiteRichClient.FormProxyClasses.MainFormProxy mFormProxy;

		private System.Windows.Forms.ContextMenu ContextMenuFriend;
		private System.Windows.Forms.ContextMenu ContextMenuCategory;
		private System.Windows.Forms.MenuItem FriendsSeparator;
		private System.Windows.Forms.MenuItem CategoryRename;
		private System.Windows.Forms.MenuItem CategoryAdd;
		private System.Windows.Forms.MenuItem CategoryDelete;
		private System.Windows.Forms.MenuItem FriendsShowProfile;
		private System.Windows.Forms.MenuItem FriendsSendMessage;
		private System.Windows.Forms.MenuItem FriendsMoveMenu;
		private System.Windows.Forms.Timer TimerGetNewMessages;
		private System.Windows.Forms.Button ButtonSearch;
		private System.Windows.Forms.Button ButtonExit;
		public System.Windows.Forms.TreeView TreeViewFriends;
		private System.Windows.Forms.MenuItem CategorySeparator;
		private System.Windows.Forms.MenuItem CategoryColapseAll;
		private System.Windows.Forms.MenuItem CategoryExpandAll;
		private System.Windows.Forms.MenuItem FriendsColapseAll;
		private System.Windows.Forms.ImageList ImageListIcons;
		private System.Windows.Forms.MenuItem FriendsDelete;
      private System.Windows.Forms.SaveFileDialog SaveFileDialog;
		private System.Windows.Forms.MenuItem FriendsExpandAll;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This starts as a detached placeholder, so the new-friends handler has a node to scan if
		/// its result arrives before GetCategorizedFriendsComplete assigns the real category node.
		/// </summary>
		private TreeNode mNewFriendCategoryNode = new TreeNode();
		public Hashtable mOpenMessageWindows = new Hashtable();
		private Hashtable mNewMessages = new Hashtable();

		public MainForm()	{
			InitializeComponent();
			mFormProxy = new DatingsiteRichClient.FormProxyClasses.MainFormProxy(this);
			this.Text = Core.UserName;
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {if (components != null) {components.Dispose();}}
			base.Dispose(disposing);
		}

		#region Methods

		/// <summary>
		/// Categories are requested first so that the new-friends node and the friend nodes can
		/// exist when the other two results are applied.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e) {
			GetCategorizedFriends();
			GetNewFriendsCategory();
			GetNewMessagesCount();
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.TreeViewFriends = new System.Windows.Forms.TreeView();
			this.ContextMenuCategory = new System.Windows.Forms.ContextMenu();
			this.CategoryColapseAll = new System.Windows.Forms.MenuItem();
			this.CategoryExpandAll = new System.Windows.Forms.MenuItem();
			this.CategorySeparator = new System.Windows.Forms.MenuItem();
			this.CategoryRename = new System.Windows.Forms.MenuItem();
			this.CategoryAdd = new System.Windows.Forms.MenuItem();
			this.CategoryDelete = new System.Windows.Forms.MenuItem();
			this.ImageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.ButtonSearch = new System.Windows.Forms.Button();
			this.ButtonExit = new System.Windows.Forms.Button();
			this.ContextMenuFriend = new System.Windows.Forms.ContextMenu();
			this.FriendsColapseAll = new System.Windows.Forms.MenuItem();
			this.FriendsExpandAll = new System.Windows.Forms.MenuItem();
			this.FriendsSeparator = new System.Windows.Forms.MenuItem();
			this.FriendsShowProfile = new System.Windows.Forms.MenuItem();
			this.FriendsSendMessage = new System.Windows.Forms.MenuItem();
			this.FriendsMoveMenu = new System.Windows.Forms.MenuItem();
			this.FriendsDelete = new System.Windows.Forms.MenuItem();
			this.TimerGetNewMessages = new System.Windows.Forms.Timer(this.components);
			this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// TreeViewFriends
			// 
			this.TreeViewFriends.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TreeViewFriends.BackColor = System.Drawing.Color.White;
			this.TreeViewFriends.ContextMenu = this.ContextMenuCategory;
			this.TreeViewFriends.FullRowSelect = true;
			this.TreeViewFriends.HotTracking = true;
			this.TreeViewFriends.ImageList = this.ImageListIcons;
			this.TreeViewFriends.ImeMode = System.Windows.Forms.ImeMode.AlphaFull;
			this.TreeViewFriends.LabelEdit = true;
			this.TreeViewFriends.Location = new System.Drawing.Point(0, 0);
			this.TreeViewFriends.Name = "TreeViewFriends";
			this.TreeViewFriends.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TreeViewFriends.Size = new System.Drawing.Size(160, 416);
			this.TreeViewFriends.TabIndex = 0;
			this.TreeViewFriends.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeViewFriends_MouseDown);
			this.TreeViewFriends.DoubleClick += new System.EventHandler(this.TreeViewFriends_DoubleClick);
			this.TreeViewFriends.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeViewFriends_AfterLabelEdit);
			this.TreeViewFriends.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeViewFriends_BeforeCollapse);
			this.TreeViewFriends.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeViewFriends_BeforeExpand);
			this.TreeViewFriends.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeViewFriends_BeforeLabelEdit);
			// 
			// ContextMenuCategory
			// 
			this.ContextMenuCategory.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.CategoryColapseAll,
																								this.CategoryExpandAll,
																								this.CategorySeparator,
																								this.CategoryRename,
																								this.CategoryAdd,
																								this.CategoryDelete});
			// 
			// CategoryColapseAll
			// 
			this.CategoryColapseAll.Index = 0;
			this.CategoryColapseAll.Text = "Затвори всички категории";
			this.CategoryColapseAll.Click += new System.EventHandler(this.ColapseAll_Click);
			// 
			// CategoryExpandAll
			// 
			this.CategoryExpandAll.Index = 1;
			this.CategoryExpandAll.Text = "Отвори всички категории";
			this.CategoryExpandAll.Click += new System.EventHandler(this.ExpandAll_Click);
			// 
			// CategorySeparator
			// 
			this.CategorySeparator.Index = 2;
			this.CategorySeparator.Text = "-";
			// 
			// CategoryRename
			// 
			this.CategoryRename.Index = 3;
			this.CategoryRename.Text = "Смени името";
			this.CategoryRename.Click += new System.EventHandler(this.CategoryRename_Click);
			// 
			// CategoryAdd
			// 
			this.CategoryAdd.Index = 4;
			this.CategoryAdd.Text = "Добави категория";
			this.CategoryAdd.Click += new System.EventHandler(this.CategoryAdd_Click);
			// 
			// CategoryDelete
			// 
			this.CategoryDelete.Index = 5;
			this.CategoryDelete.Text = "Изтрий";
			this.CategoryDelete.Click += new System.EventHandler(this.CategoryDelete_Click);
			// 
			// ImageListIcons
			// 
			this.ImageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListIcons.ImageStream")));
			this.ImageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ButtonSearch
			// 
			this.ButtonSearch.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ButtonSearch.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.ButtonSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonSearch.Location = new System.Drawing.Point(40, 424);
			this.ButtonSearch.Name = "ButtonSearch";
			this.ButtonSearch.Size = new System.Drawing.Size(56, 23);
			this.ButtonSearch.TabIndex = 1;
			this.ButtonSearch.Text = "Търсене";
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// ButtonExit
			// 
			this.ButtonExit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ButtonExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonExit.Location = new System.Drawing.Point(104, 424);
			this.ButtonExit.Name = "ButtonExit";
			this.ButtonExit.Size = new System.Drawing.Size(48, 23);
			this.ButtonExit.TabIndex = 2;
			this.ButtonExit.Text = "Изход";
			this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
			// 
			// ContextMenuFriend
			// 
			this.ContextMenuFriend.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.FriendsColapseAll,
																							  this.FriendsExpandAll,
																							  this.FriendsSeparator,
																							  this.FriendsShowProfile,
																							  this.FriendsSendMessage,
																							  this.FriendsMoveMenu,
																							  this.FriendsDelete});
			this.ContextMenuFriend.Popup += new System.EventHandler(this.ContextMenuFriend_Popup);
			// 
			// FriendsColapseAll
			// 
			this.FriendsColapseAll.Index = 0;
			this.FriendsColapseAll.Text = "Затвори всички категории";
			this.FriendsColapseAll.Click += new System.EventHandler(this.ColapseAll_Click);
			// 
			// FriendsExpandAll
			// 
			this.FriendsExpandAll.Index = 1;
			this.FriendsExpandAll.Text = "Отвори всички категории";
			this.FriendsExpandAll.Click += new System.EventHandler(this.ExpandAll_Click);
			// 
			// FriendsSeparator
			// 
			this.FriendsSeparator.Index = 2;
			this.FriendsSeparator.Text = "-";
			// 
			// FriendsShowProfile
			// 
			this.FriendsShowProfile.Index = 3;
			this.FriendsShowProfile.Text = "Покажи профила";
			this.FriendsShowProfile.Click += new System.EventHandler(this.FriendsShowProfile_Click);
			// 
			// FriendsSendMessage
			// 
			this.FriendsSendMessage.Index = 4;
			this.FriendsSendMessage.Text = "&Съобщение";
			this.FriendsSendMessage.Click += new System.EventHandler(this.FriendsSendMessage_Click);
			// 
			// FriendsMoveMenu
			// 
			this.FriendsMoveMenu.Index = 5;
			this.FriendsMoveMenu.Text = MOVE_MENU_TEXT;
			// 
			// FriendsDelete
			// 
			this.FriendsDelete.Index = 6;
			this.FriendsDelete.Text = "Изтрий";
			this.FriendsDelete.Click += new System.EventHandler(this.FriendsDelete_Click);
			// 
			// TimerGetNewMessages
			// 
			this.TimerGetNewMessages.Enabled = true;
			this.TimerGetNewMessages.Interval = 10000;
			this.TimerGetNewMessages.Tick += new System.EventHandler(this.TimerGetNewMessages_Tick);
			// 
			// SaveFileDialog
			// 
			this.SaveFileDialog.CheckFileExists = true;
			this.SaveFileDialog.Filter = "(*.xls)|*.xls";
			this.SaveFileDialog.Title = "Save to Excel";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(160, 454);
			this.Controls.Add(this.ButtonExit);
			this.Controls.Add(this.ButtonSearch);
			this.Controls.Add(this.TreeViewFriends);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(1, 1);
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "Приятели";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region FriendsTree members

		/// <summary>
		/// This fires every 10000 ms. It refreshes only the new-friends category and the unread
		/// counts, and does nothing while disconnected.
		/// </summary>
		private void TimerGetNewMessages_Tick(System.Object sender, System.EventArgs e) {
			if(Core.Connected) {
				GetNewFriendsCategory();
				GetNewMessagesCount();
			}
		}

		/// <summary>
		/// The node under the cursor is selected first because every menu handler acts on
		/// TreeViewFriends.SelectedNode. The menu is chosen by the type of the node's Tag.
		/// </summary>
		private void TreeViewFriends_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				System.Windows.Forms.TreeView thisTreeView = (System.Windows.Forms.TreeView)sender;
				System.Windows.Forms.TreeNode thisNode = thisTreeView.GetNodeAt(e.X, e.Y);
				if (thisNode != null) {
					thisTreeView.SelectedNode = thisNode;
					if (thisNode.Tag is DatingsiteRichClient.DatingSiteService.FriendDTO) {
						ContextMenuFriend.Show(thisTreeView, new Point(e.X, e.Y));
					} else {
						if (thisNode.Tag is DatingsiteRichClient.DatingSiteService.CategoryDTO) {
							ContextMenuCategory.Show(thisTreeView, new Point(e.X, e.Y));
						}
					}
					
				}
			}
		}
		private void AddCategoryFriends(DatingsiteRichClient.DatingSiteService.FriendDTO[] aFriends, System.Windows.Forms.TreeNode aCategoryNode) {
			System.Windows.Forms.TreeNode addedNode;
			foreach(DatingsiteRichClient.DatingSiteService.FriendDTO aFriend in aFriends) {
				addedNode = new System.Windows.Forms.TreeNode(aFriend.Name);
				addedNode.Tag = aFriend;
				addedNode.ImageIndex = FRIEND;
				addedNode.SelectedImageIndex = FRIEND;
				aCategoryNode.Nodes.Add(addedNode);
			}
		}
		private void GetCategorizedFriends() {
			mFormProxy.GetCategorizedFriends(Core.UserID, Core.SessionID);
		}
		/// <summary>
		/// This builds the tree's invariant: every top-level node is tagged with a CategoryDTO and
		/// every child with a FriendDTO. The casts in the rename, move, menu and message-count code
		/// rely on it. A category's position among the top-level nodes is also used as its key by
		/// the move, delete and search paths.
		/// </summary>
		public void GetCategorizedFriendsComplete(DatingsiteRichClient.DatingSiteService.GetCategorizedFriendsResult aResult) {
			Core.ProceedMethodStatus(aResult.Status);
			DatingsiteRichClient.DatingSiteService.CategoryDTO aCategory;
			TreeNode aCategoryNode;
			foreach(DatingsiteRichClient.DatingSiteService.CategorizedFriendsDTO aCategorizedFriend in aResult.CategorizedFriends) {
				aCategory = aCategorizedFriend.Category; 
				aCategoryNode = new System.Windows.Forms.TreeNode(aCategory.Name);
				aCategoryNode.ImageIndex = CATEGORY_CLOSED;
				aCategoryNode.SelectedImageIndex = CATEGORY_CLOSED;
				aCategoryNode.Tag = aCategory;
				AddCategoryFriends(aCategorizedFriend.Friends, aCategoryNode);
				TreeViewFriends.Nodes.Add(aCategoryNode);
				// If more than one category is flagged, the last one wins.
				if(aCategory.IsNewFriendsCategory) mNewFriendCategoryNode = aCategoryNode;
			}
		}

		private void GetNewFriendsCategory() {
			mFormProxy.GetNewFriendsCategory(Core.UserID, Core.SessionID);
		}
		/// <summary>
		/// This merges by FriendDTO.ID and only ever adds nodes. A friend already under the node is
		/// left untouched, and a newly seen one gets the MESSAGE icon.
		/// </summary>
		public void GetNewFriendsCategoryComplete(DatingsiteRichClient.DatingSiteService.GetNewFriendsCategoryResult aResult) {
			Core.ProceedMethodStatus(aResult.Status);
			bool isFound;
			DatingsiteRichClient.DatingSiteService.FriendDTO aCategoryFriend;
			TreeNode aFriendNode;
			foreach(DatingsiteRichClient.DatingSiteService.FriendDTO aFriend in aResult.CategorizedFriends.Friends) {
				isFound = false;
				foreach(TreeNode aNode in mNewFriendCategoryNode.Nodes) {
					aCategoryFriend = (DatingsiteRichClient.DatingSiteService.FriendDTO)aNode.Tag;
					if(aCategoryFriend.ID == aFriend.ID) {
						isFound = true;
						break;
					}
				}
				if(!isFound) {
					aFriendNode = new System.Windows.Forms.TreeNode(aFriend.Name);
					aFriendNode.Tag = aFriend;
					aFriendNode.ImageIndex = MESSAGE;
					aFriendNode.SelectedImageIndex = MESSAGE;
					mNewFriendCategoryNode.Nodes.Add(aFriendNode);
				}
			}
		}
		private void GetNewMessagesCount() {
			mFormProxy.GetNewMessagesCount(Core.UserID, Core.SessionID);
		}
		/// <summary>
		/// The table is rebuilt from each result, so the icons follow the latest counts. A repeated
		/// UserID in the result makes Hashtable.Add throw.
		/// </summary>
		public void GetNewMessagesCountComplete(DatingsiteRichClient.DatingSiteService.GetNewMessagesCountsResult aResult) {
			Core.ProceedMethodStatus(aResult.Status);
			mNewMessages.Clear();
			foreach(DatingsiteRichClient.DatingSiteService.NewMessagesCountDTO aNewMessCount in aResult.NewMessagesCounts)
				mNewMessages.Add(aNewMessCount.UserID, aNewMessCount.NewMessagesCount);
			// Only the presence of a key matters here, not the count. A friend with no entry gets
			// FRIEND, which also replaces the MESSAGE icon given to new friends.
			foreach(TreeNode aCategoryNode in TreeViewFriends.Nodes) { 
				foreach(TreeNode aFriendNode in aCategoryNode.Nodes){
					DatingsiteRichClient.DatingSiteService.FriendDTO aFriendTag = (DatingsiteRichClient.DatingSiteService.FriendDTO)aFriendNode.Tag;
					if (mNewMessages.Contains(aFriendTag.UserID)) {		
						aFriendNode.ImageIndex = MESSAGE;
						aFriendNode.SelectedImageIndex = MESSAGE;
					} else {
						aFriendNode.ImageIndex = FRIEND;
						aFriendNode.SelectedImageIndex = FRIEND;
					}
				}
			}
		}

		#endregion

		#region Search methods

		/// <summary>
		/// The search dialog is modal and receives this form so that it can call AddSearchedFriend.
		/// </summary>
		private void ButtonSearch_Click(object sender, System.EventArgs e) {
			SearchForm aForm = new SearchForm(this);
			aForm.ShowDialog();
			aForm.Dispose();
		}

		/// <summary>
		/// aTreeIndex is the top-level index of the target category. An out-of-range value throws.
		/// </summary>
		public void AddSearchedFriend(DatingsiteRichClient.DatingSiteService.FriendDTO aAddedFriend, int aTreeIndex) {
			System.Windows.Forms.TreeNode aFriendNode = new System.Windows.Forms.TreeNode(aAddedFriend.Name);
			aFriendNode.Tag = aAddedFriend;
			aFriendNode.ImageIndex = FRIEND;
			aFriendNode.SelectedImageIndex = FRIEND;
			TreeViewFriends.Nodes[aTreeIndex].Nodes.Add(aFriendNode);
		}
		#endregion
		
		private void ButtonExit_Click(object sender, System.EventArgs e) {
			Application.Exit();
		}

		private bool ContainsFolder(string aFolderName) {
			foreach(TreeNode aNode in TreeViewFriends.Nodes)
				if(aNode.Text == aFolderName)
					return true;
			return false;
		}
		/// <summary>
		/// This takes the first free suffix. For example, if "Нова папка" and "Нова папка (1)" both
		/// exist, it returns "Нова папка (2)". Matching is exact and case-sensitive.
		/// </summary>
		private string GetNewFolderName() {
			if(ContainsFolder(NEW_FOLDER_NAME)) {
				int aNameIndex = 1;
				while(ContainsFolder(String.Format("{0} ({1})", NEW_FOLDER_NAME, aNameIndex)))
					aNameIndex++;
				return String.Format("{0} ({1})", NEW_FOLDER_NAME, aNameIndex);
			} else {
				return NEW_FOLDER_NAME;				
			}
		}
		private void CategoryAdd_Click(object sender, System.EventArgs e) {
			string aFolderName = GetNewFolderName();
			mFormProxy.AddCategory(Core.UserID, aFolderName, Core.SessionID);
		}
		/// <summary>
		/// The node goes into edit mode at once, so finishing the edit sends a rename through
		/// TreeViewFriends_AfterLabelEdit.
		/// </summary>
		private void AddCategorySuccess(DatingsiteRichClient.DatingSiteService.CategoryDTO aAddedCategory) {
			TreeNode aNode = new TreeNode(aAddedCategory.Name);				
			aNode.Tag = aAddedCategory;
			int aIndex = TreeViewFriends.Nodes.Add(aNode);
			TreeViewFriends.Nodes[aIndex].BeginEdit();
		}
		public void AddCategoryComplete(DatingsiteRichClient.DatingSiteService.AddCategoryResult aResult) {
			switch (aResult.Status) {
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.Success:
					AddCategorySuccess(aResult.AddedCategory);
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.CategoryNameExist:
					MessageBox.Show(CATEGORY_NAME_EXISTS);
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.InternalServerError:
					Core.StatusInternalServerError();
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.InvalidParameters:
					Core.StatusInvalidParameters();
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.InvalidSession:
					Core.StatusInvalidSession();
					break;
			}
		}
		/// <summary>
		/// Only category nodes may be renamed.
		/// </summary>
		private void TreeViewFriends_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
			if(!(e.Node.Tag is DatingsiteRichClient.DatingSiteService.CategoryDTO))
				e.CancelEdit = true;
		}
		/// <summary>
		/// Label is null when the edit ends without a change, and empty text is rejected. The
		/// duplicate check compares against every top-level CategoryDTO name.
		/// </summary>
		private void TreeViewFriends_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
			if((e.Label != "") && (e.Label != null)) {
				bool isFound = false;
				DatingsiteRichClient.DatingSiteService.CategoryDTO cat;
				foreach(TreeNode aNode in TreeViewFriends.Nodes) {
					cat = (DatingsiteRichClient.DatingSiteService.CategoryDTO)aNode.Tag;
					if(e.Label == cat.Name) {
						isFound = true;
						break;
					}
				}
				if (!isFound){
					DatingsiteRichClient.DatingSiteService.CategoryDTO category = (DatingsiteRichClient.DatingSiteService.CategoryDTO)e.Node.Tag;
					mFormProxy.RenameCategory(category.ID, e.Label, Core.SessionID, e.Node);
				} else {
					MessageBox.Show(CATEGORY_NAME_EXISTS);
					e.CancelEdit = true;
				}
			} else {
				e.CancelEdit = true;
			}
		}
		/// <summary>
		/// The node's label already shows the edited text. The tag's Name is updated only on
		/// Success; otherwise the label goes back to it.
		/// </summary>
		public void RenameCategoryComplete(DatingsiteRichClient.DatingSiteService.AddCategoryStatus aStatus, TreeNode aCategoryNode, string aNewName) {
			switch (aStatus) {
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.Success:
					((DatingsiteRichClient.DatingSiteService.CategoryDTO)aCategoryNode.Tag).Name = aNewName;
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.CategoryNameExist:
					MessageBox.Show(CATEGORY_NAME_EXISTS);
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.InternalServerError:
					Core.StatusInternalServerError();
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.InvalidParameters:
					Core.StatusInvalidParameters();
					break;
				case DatingsiteRichClient.DatingSiteService.AddCategoryStatus.InvalidSession:
					Core.StatusInvalidSession();
					break;
			}
			aCategoryNode.Text = ((DatingsiteRichClient.DatingSiteService.CategoryDTO)aCategoryNode.Tag).Name;
		}

		private void CategoryRename_Click(object sender, System.EventArgs e) {
			if(TreeViewFriends.SelectedNode != null)
				TreeViewFriends.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// The service category flagged IsNewFriendsCategory cannot be deleted. The tree's own menu
		/// also opens over empty space, where the selected node may be a friend or none.
		/// </summary>
		private void CategoryDelete_Click(object sender, System.EventArgs e) {
			DialogResult aDialogResult;
			if((TreeViewFriends.SelectedNode == null) || !(TreeViewFriends.SelectedNode.Tag is DatingsiteRichClient.DatingSiteService.CategoryDTO))
				return;
			DatingsiteRichClient.DatingSiteService.CategoryDTO aCategory = ((DatingsiteRichClient.DatingSiteService.CategoryDTO)TreeViewFriends.SelectedNode.Tag);
			if(aCategory.IsNewFriendsCategory) {
				MessageBox.Show(CANT_DELETE_NEW_FRIENDS_CATEGORY);
			} else {
				aDialogResult = MessageBox.Show(CONFIRM_DELETE, CAPTION_DELETE, MessageBoxButtons.YesNo);
				if(aDialogResult == DialogResult.Yes) {
					int aCategoryID = aCategory.ID;
					// The node captured here is what DeleteCategoryComplete removes when the reply
					// arrives.
					TreeNode aCategoryNode = TreeViewFriends.SelectedNode;
					mFormProxy.DeleteCategory(aCategoryID, aCategoryNode, Core.SessionID);
				}
			}
		}
		public void DeleteCategoryComplete(DatingsiteRichClient.DatingSiteService.MethodStatus aStatus, TreeNode aCategoryNode) {
			Core.ProceedMethodStatus(aStatus);
			if(aStatus == DatingsiteRichClient.DatingSiteService.MethodStatus.Success)
				aCategoryNode.Remove();
		}

		/// <summary>
		/// The sender's Tag holds the top-level index of the target category, set in
		/// CreateDynamicMenu.
		/// </summary>
		private void MoveFriend(object sender, System.EventArgs e) {
			DatingsiteRichClient.API.CustomMenuItem aMenuItem = (DatingsiteRichClient.API.CustomMenuItem)sender;
			int aTagValue = (int)aMenuItem.Tag;
			TreeNode aCategoryNode = TreeViewFriends.Nodes[aTagValue];
			DatingsiteRichClient.DatingSiteService.CategoryDTO aNewCategory = (DatingsiteRichClient.DatingSiteService.CategoryDTO)aCategoryNode.Tag;
			TreeNode aFriendNode = TreeViewFriends.SelectedNode;
			DatingsiteRichClient.DatingSiteService.FriendDTO aMoveFriend = (DatingsiteRichClient.DatingSiteService.FriendDTO)aFriendNode.Tag;
			mFormProxy.MoveFriend(aMoveFriend.ID, aNewCategory.ID, Core.SessionID, aFriendNode, aCategoryNode);
		}
		public void MoveFriendComplete(DatingsiteRichClient.DatingSiteService.MethodStatus aStatus, TreeNode aFriendNode, TreeNode aCategoryNode) {
			Core.ProceedMethodStatus(aStatus);
			if(aStatus != DatingsiteRichClient.DatingSiteService.MethodStatus.Success)
				return;
			// The same node instance is re-parented, so it keeps its Tag and icon.
			aFriendNode.Remove();	
			aCategoryNode.Nodes.Add(aFriendNode);
		}

		/// <summary>
		/// This switches the icon to the open folder. Only categories have children, so only they
		/// expand.
		/// </summary>
		private void TreeViewFriends_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
			e.Node.ImageIndex = CATEGORY_OPEN;
			e.Node.SelectedImageIndex = CATEGORY_OPEN;
		}

		private void ExpandAll_Click(object sender, System.EventArgs e) {
			foreach(TreeNode aNode in TreeViewFriends.Nodes)
				aNode.Expand();
		}

		/// <summary>
		/// This switches the icon back to the closed folder.
		/// </summary>
		private void TreeViewFriends_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
			e.Node.ImageIndex = CATEGORY_CLOSED;
			e.Node.SelectedImageIndex = CATEGORY_CLOSED;
		}

		private void ColapseAll_Click(object sender, System.EventArgs e) {
			foreach(TreeNode aNode in TreeViewFriends.Nodes)
				aNode.Collapse();
		}

		private void FriendsSendMessage_Click(object sender, System.EventArgs e) {
			OpenMessageForm();
		}
		/// <summary>
		/// At most one MessageForm is kept per friend UserID. An existing window is brought forward
		/// and restored instead of opening a second one.
		/// </summary>
		private void OpenMessageForm() {
			string aFriendName = TreeViewFriends.SelectedNode.Text;
			DatingsiteRichClient.DatingSiteService.FriendDTO aFriend = (DatingsiteRichClient.DatingSiteService.FriendDTO)TreeViewFriends.SelectedNode.Tag;
			int aFriendID = aFriend.UserID;
			if(mOpenMessageWindows.Contains(aFriendID)) {
				MessageForm aMessForm = (MessageForm)mOpenMessageWindows[aFriendID];
				aMessForm.Activate();
				aMessForm.WindowState = FormWindowState.Normal;
			} else {
				MessageForm aMessForm = new MessageForm(aFriendName, aFriendID, this);
				mOpenMessageWindows.Add(aFriendID, aMessForm);
				aMessForm.Show();
			}
		}
		/// <summary>
		/// An unknown aUserID yields null from the Hashtable, and Dispose then throws.
		/// </summary>
		public void CloseMessageBox(int aUserID) {
			MessageForm aMessageForm = (MessageForm)mOpenMessageWindows[aUserID];
			aMessageForm.Dispose();
			mOpenMessageWindows.Remove(aUserID);
		}

		private void TreeViewFriends_DoubleClick(object sender, System.EventArgs e) {
			if((TreeViewFriends.SelectedNode != null) && (TreeViewFriends.SelectedNode.Tag is DatingsiteRichClient.DatingSiteService.FriendDTO)) {
				OpenMessageForm();
			}
		}

		private void FriendsDelete_Click(object sender, System.EventArgs e) {
			DialogResult aDialogResult = MessageBox.Show(CONFIRM_DELETE, CAPTION_DELETE, MessageBoxButtons.YesNo);
			if(aDialogResult == DialogResult.Yes) {
				DatingsiteRichClient.DatingSiteService.FriendDTO aFriend = (DatingsiteRichClient.DatingSiteService.FriendDTO)TreeViewFriends.SelectedNode.Tag;
				mFormProxy.DeleteFriend(aFriend.ID, Core.SessionID, TreeViewFriends.SelectedNode);
			}
		}
		public void DeleteFriendComplete(DatingsiteRichClient.DatingSiteService.MethodStatus aStatus, TreeNode aFriendNode) {
			Core.ProceedMethodStatus(aStatus);
			if(aStatus == DatingsiteRichClient.DatingSiteService.MethodStatus.Success)
				aFriendNode.Remove();
		}

		private void FriendsShowProfile_Click(object sender, System.EventArgs e) {
			DatingsiteRichClient.DatingSiteService.FriendDTO aFriend = (DatingsiteRichClient.DatingSiteService.FriendDTO)TreeViewFriends.SelectedNode.Tag;
			UserProfileForm aForm = new UserProfileForm(aFriend.UserID, aFriend.Name);
			aForm.ShowDialog();
			aForm.Dispose();
		}

		private void ContextMenuFriend_Popup(object sender, System.EventArgs e) {
			CreateDynamicMenu();
		}
		/// <summary>
		/// The submenu is rebuilt on every popup so that its entries and their stored indexes match
		/// the categories as they are now.
		/// </summary>
		private void CreateDynamicMenu() {
			FriendsMoveMenu.MenuItems.Clear();
			ContextMenuFriend.MenuItems.Remove(FriendsMoveMenu);
			FriendsMoveMenu = new System.Windows.Forms.MenuItem();			
			FriendsMoveMenu.Text = MOVE_MENU_TEXT;
			foreach(TreeNode aNode in TreeViewFriends.Nodes) {
				DatingsiteRichClient.API.CustomMenuItem aMenuItem = new DatingsiteRichClient.API.CustomMenuItem();
				DatingsiteRichClient.DatingSiteService.CategoryDTO cat = (DatingsiteRichClient.DatingSiteService.CategoryDTO)aNode.Tag;
				aMenuItem.Text = cat.Name;

				// This index is a snapshot of the category's position and is read back in
				// MoveFriend.
				aMenuItem.Tag = aNode.Index;
				aMenuItem.Click += new EventHandler(MoveFriend);
				FriendsMoveMenu.MenuItems.Add(aMenuItem);
			}	
			ContextMenuFriend.MenuItems.Add(FriendsDelete.Index, FriendsMoveMenu);
		}

		public void ConnectionLost() {
			Core.ConnectionLost();
		}
	}
}
