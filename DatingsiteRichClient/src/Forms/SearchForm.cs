/*
 * Searches users by optional town, age and gender filters, lists the results and lets the user add
 * a listed user to a friend category or open their profile. A search sends the chosen filters
 * through the proxy, and SearchUsersComplete fills the list, storing each result's DTO in its
 * row's Tag. On load, the add-to-category submenu is built from the main form's friend tree, one
 * item per top-level node. Picking a category sends the user ID, the category ID and the tree
 * index through the proxy. AddFriendComplete then handles the returned status and passes a
 * successful result to the main form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DatingsiteRichClient.DatingSiteService;
using DatingsiteRichClient.FormProxyClasses;
using DatingsiteRichClient.API;

namespace DatingsiteRichClient.Forms
{
	///<summary>
	/// DatingSite SearchForm class.
	///</summary>
	public class SearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Searches always start at offset 0, so at most this many users are listed.
		/// </summary>
		private const int MAX_LISTED_USERS = 200;
		/// <summary>
		/// Text shown when the service reports the friend already exists.
		/// </summary>
		private const string USER_ALREADY_ADDED = "Потребитебителя вече е добавен в списъка с приятели";
		/// <summary>
		/// Text shown when the selected user's ID equals Core.UserID.
		/// </summary>
		private const string CANT_ADD_YOURSELF = "Не е позволено да добавите себе си към списъка с приятели";
		/// <summary>
		/// Gender codes passed to SearchUsers; an empty string means no gender filter.
		/// </summary>
		private const string FEMALE = "F";
		private const string MALE = "M";
		/// <summary>
		/// Text shown when a search returns zero users.
		/// </summary>
		private const string NO_RESULTS_FOUND = " Не са намерени резултати ";

		/// <summary>
		/// Gives access to the friends tree for the category menu and receives each friend that is
		/// added.
		/// </summary>
		private MainForm mMainForm;
		private SearchFormProxy mFormProxy;
		private System.Windows.Forms.Label LabelTown;
		private System.Windows.Forms.TextBox TextBoxTown;
		private System.Windows.Forms.CheckBox CheckBoxTown;
		private System.Windows.Forms.CheckBox CheckBoxAge;
		private System.Windows.Forms.GroupBox GroupBoxTown;
		private System.Windows.Forms.GroupBox GroupBoxAge;
		private System.Windows.Forms.GroupBox GroupBoxGender;
		private System.Windows.Forms.CheckBox CheckBoxGender;
		private System.Windows.Forms.RadioButton RadioButtonMale;
		private System.Windows.Forms.RadioButton RadioButtonFemale;
		private System.Windows.Forms.Button ButtonSearch;
		private System.Windows.Forms.ContextMenu ContextMenuUser;
		private System.Windows.Forms.ListView ListViewResults;
		private System.Windows.Forms.ColumnHeader ColumnHeaderGender;
		private System.Windows.Forms.ColumnHeader ColumnHeaderTown;
		private System.Windows.Forms.ColumnHeader ColumnHeaderHits;
		private System.Windows.Forms.ColumnHeader ColumnHeaderUserName;
		private System.Windows.Forms.MenuItem ShowProfile;
		private System.Windows.Forms.MenuItem AddToCategory;
		private System.Windows.Forms.Label LablelAge;
		/// <summary>
		/// Both age inputs run from 0 to 122. The end input starts at 122, so checking the age box
		/// without edits sends a range of 0 to 122.
		/// </summary>
		private System.Windows.Forms.NumericUpDown NumericStartAge;
		private System.Windows.Forms.NumericUpDown NumericEndAge;
		private System.ComponentModel.Container components = null;
		
		#region Constructors

		public SearchForm(MainForm aMainForm)
		{
			InitializeComponent();
			// The proxy gets this form so its results reach SearchUsersComplete and
			// AddFriendComplete.
			mFormProxy = new SearchFormProxy(this);
			mMainForm = aMainForm;
		}
		
		#endregion Constructors
		
		#region Dispose Method

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		
		#endregion Dispose Method

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchForm));
			this.RadioButtonMale = new System.Windows.Forms.RadioButton();
			this.GroupBoxGender = new System.Windows.Forms.GroupBox();
			this.RadioButtonFemale = new System.Windows.Forms.RadioButton();
			this.CheckBoxGender = new System.Windows.Forms.CheckBox();
			this.LablelAge = new System.Windows.Forms.Label();
			this.ListViewResults = new System.Windows.Forms.ListView();
			this.ColumnHeaderUserName = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeaderGender = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeaderTown = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeaderHits = new System.Windows.Forms.ColumnHeader();
			this.NumericStartAge = new System.Windows.Forms.NumericUpDown();
			this.ButtonSearch = new System.Windows.Forms.Button();
			this.NumericEndAge = new System.Windows.Forms.NumericUpDown();
			this.TextBoxTown = new System.Windows.Forms.TextBox();
			this.LabelTown = new System.Windows.Forms.Label();
			this.CheckBoxTown = new System.Windows.Forms.CheckBox();
			this.CheckBoxAge = new System.Windows.Forms.CheckBox();
			this.GroupBoxTown = new System.Windows.Forms.GroupBox();
			this.GroupBoxAge = new System.Windows.Forms.GroupBox();
			this.ContextMenuUser = new System.Windows.Forms.ContextMenu();
			this.AddToCategory = new System.Windows.Forms.MenuItem();
			this.ShowProfile = new System.Windows.Forms.MenuItem();
			this.GroupBoxGender.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericStartAge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericEndAge)).BeginInit();
			this.GroupBoxTown.SuspendLayout();
			this.GroupBoxAge.SuspendLayout();
			this.SuspendLayout();
			// 
			// RadioButtonMale
			// 
			this.RadioButtonMale.Location = new System.Drawing.Point(8, 48);
			this.RadioButtonMale.Name = "RadioButtonMale";
			this.RadioButtonMale.TabIndex = 2;
			this.RadioButtonMale.Text = "Мъж";
			// 
			// GroupBoxGender
			// 
			this.GroupBoxGender.Controls.Add(this.RadioButtonMale);
			this.GroupBoxGender.Controls.Add(this.RadioButtonFemale);
			this.GroupBoxGender.Controls.Add(this.CheckBoxGender);
			this.GroupBoxGender.Location = new System.Drawing.Point(8, 248);
			this.GroupBoxGender.Name = "GroupBoxGender";
			this.GroupBoxGender.Size = new System.Drawing.Size(152, 112);
			this.GroupBoxGender.TabIndex = 3;
			this.GroupBoxGender.TabStop = false;
			this.GroupBoxGender.Text = "Пол";
			// 
			// RadioButtonFemale
			// 
			this.RadioButtonFemale.Location = new System.Drawing.Point(8, 72);
			this.RadioButtonFemale.Name = "RadioButtonFemale";
			this.RadioButtonFemale.TabIndex = 4;
			this.RadioButtonFemale.Text = "Жена";
			// 
			// CheckBoxGender
			// 
			this.CheckBoxGender.Location = new System.Drawing.Point(8, 24);
			this.CheckBoxGender.Name = "CheckBoxGender";
			this.CheckBoxGender.Size = new System.Drawing.Size(128, 16);
			this.CheckBoxGender.TabIndex = 18;
			this.CheckBoxGender.Text = "Търсене по пол";
			this.CheckBoxGender.CheckedChanged += new System.EventHandler(this.CheckBoxGender_CheckedChanged);
			// 
			// LablelAge
			// 
			this.LablelAge.Location = new System.Drawing.Point(8, 48);
			this.LablelAge.Name = "LablelAge";
			this.LablelAge.Size = new System.Drawing.Size(100, 16);
			this.LablelAge.TabIndex = 6;
			this.LablelAge.Text = "Години:";
			// 
			// ListViewResults
			// 
			this.ListViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ListViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.ColumnHeaderUserName,
																							  this.ColumnHeaderGender,
																							  this.ColumnHeaderTown,
																							  this.ColumnHeaderHits});
			this.ListViewResults.FullRowSelect = true;
			this.ListViewResults.GridLines = true;
			this.ListViewResults.Location = new System.Drawing.Point(176, 8);
			this.ListViewResults.MultiSelect = false;
			this.ListViewResults.Name = "ListViewResults";
			this.ListViewResults.Size = new System.Drawing.Size(488, 392);
			this.ListViewResults.TabIndex = 7;
			this.ListViewResults.View = System.Windows.Forms.View.Details;
			this.ListViewResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListViewResults_MouseDown);
			// 
			// ColumnHeaderUserName
			// 
			this.ColumnHeaderUserName.Text = "Прякор";
			this.ColumnHeaderUserName.Width = 150;
			// 
			// ColumnHeaderGender
			// 
			this.ColumnHeaderGender.Text = "Пол";
			this.ColumnHeaderGender.Width = 52;
			// 
			// ColumnHeaderTown
			// 
			this.ColumnHeaderTown.Text = "Град";
			this.ColumnHeaderTown.Width = 176;
			// 
			// ColumnHeaderHits
			// 
			this.ColumnHeaderHits.Text = "Разглеждания";
			this.ColumnHeaderHits.Width = 102;
			// 
			// NumericStartAge
			// 
			this.NumericStartAge.Location = new System.Drawing.Point(8, 72);
			this.NumericStartAge.Maximum = new System.Decimal(new int[] {
                                                                                122,
                                                                                0,
                                                                                0,
                                                                                0});
			this.NumericStartAge.Name = "NumericStartAge";
			this.NumericStartAge.Size = new System.Drawing.Size(48, 20);
			this.NumericStartAge.TabIndex = 9;
			// 
			// ButtonSearch
			// 
			this.ButtonSearch.FlatStyle = FlatStyle.Popup;
			this.ButtonSearch.Location = new System.Drawing.Point(32, 376);
			this.ButtonSearch.Name = "ButtonSearch";
			this.ButtonSearch.Size = new System.Drawing.Size(96, 24);
			this.ButtonSearch.TabIndex = 10;
			this.ButtonSearch.Text = "Търсене";
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// NumericEndAge
			// 
			this.NumericEndAge.Location = new System.Drawing.Point(72, 72);
			this.NumericEndAge.Maximum = new System.Decimal(new int[] {
                                                                              122,
                                                                              0,
                                                                              0,
                                                                              0});
			this.NumericEndAge.Name = "NumericEndAge";
			this.NumericEndAge.Size = new System.Drawing.Size(48, 20);
			this.NumericEndAge.TabIndex = 11;
			this.NumericEndAge.Value = new System.Decimal(new int[] {
                                                                         122,
                                                                         0,
                                                                         0,
                                                                         0});
			// 
			// TextBoxTown
			// 
			this.TextBoxTown.Location = new System.Drawing.Point(8, 72);
			this.TextBoxTown.Name = "TextBoxTown";
			this.TextBoxTown.Size = new System.Drawing.Size(136, 20);
			this.TextBoxTown.TabIndex = 12;
			this.TextBoxTown.Text = "";
			// 
			// LabelTown
			// 
			this.LabelTown.Location = new System.Drawing.Point(8, 48);
			this.LabelTown.Name = "LabelTown";
			this.LabelTown.Size = new System.Drawing.Size(136, 16);
			this.LabelTown.TabIndex = 13;
			this.LabelTown.Text = "Град:";
			// 
			// CheckBoxTown
			// 
			this.CheckBoxTown.Location = new System.Drawing.Point(8, 24);
			this.CheckBoxTown.Name = "CheckBoxTown";
			this.CheckBoxTown.Size = new System.Drawing.Size(128, 16);
			this.CheckBoxTown.TabIndex = 14;
			this.CheckBoxTown.Text = "Търсене по град";
			this.CheckBoxTown.CheckStateChanged += new System.EventHandler(this.CheckBoxTown_CheckStateChanged);
			// 
			// CheckBoxAge
			// 
			this.CheckBoxAge.Location = new System.Drawing.Point(8, 24);
			this.CheckBoxAge.Name = "CheckBoxAge";
			this.CheckBoxAge.Size = new System.Drawing.Size(128, 16);
			this.CheckBoxAge.TabIndex = 15;
			this.CheckBoxAge.Text = "Търсене по години";
			this.CheckBoxAge.CheckedChanged += new System.EventHandler(this.CheckBoxAge_CheckedChanged);
			// 
			// GroupBoxTown
			// 
			this.GroupBoxTown.Controls.Add(this.CheckBoxTown);
			this.GroupBoxTown.Controls.Add(this.LabelTown);
			this.GroupBoxTown.Controls.Add(this.TextBoxTown);
			this.GroupBoxTown.Location = new System.Drawing.Point(8, 8);
			this.GroupBoxTown.Name = "GroupBoxTown";
			this.GroupBoxTown.Size = new System.Drawing.Size(152, 112);
			this.GroupBoxTown.TabIndex = 16;
			this.GroupBoxTown.TabStop = false;
			this.GroupBoxTown.Text = "Град";
			// 
			// GroupBoxAge
			// 
			this.GroupBoxAge.Controls.Add(this.NumericEndAge);
			this.GroupBoxAge.Controls.Add(this.LablelAge);
			this.GroupBoxAge.Controls.Add(this.CheckBoxAge);
			this.GroupBoxAge.Controls.Add(this.NumericStartAge);
			this.GroupBoxAge.Location = new System.Drawing.Point(8, 136);
			this.GroupBoxAge.Name = "GroupBoxAge";
			this.GroupBoxAge.Size = new System.Drawing.Size(152, 104);
			this.GroupBoxAge.TabIndex = 17;
			this.GroupBoxAge.TabStop = false;
			this.GroupBoxAge.Text = "Години";
			// 
			// AddToCategory
			// 
			this.ContextMenuUser.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {		
                                                                                             this.AddToCategory,
                                                                                             this.ShowProfile});
			this.AddToCategory.Index = 0;
			this.AddToCategory.Text = "Добави в приятели";
			// 
			// ShowProfile
			// 
			this.ShowProfile.Index = 1;
			this.ShowProfile.Text = "Покажи профила";
			this.ShowProfile.Click += new System.EventHandler(this.ShowProfile_Click);
			// 
			// SearchForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(672, 414);
			this.Controls.Add(this.GroupBoxAge);
			this.Controls.Add(this.GroupBoxTown);
			this.Controls.Add(this.ListViewResults);
			this.Controls.Add(this.GroupBoxGender);
			this.Controls.Add(this.ButtonSearch);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(680,448);
			this.Name = "SearchForm";
			this.Text = "Търсене";
			this.Load += new System.EventHandler(this.SearchForm_Load);
			this.GroupBoxGender.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumericStartAge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericEndAge)).EndInit();
			this.GroupBoxTown.ResumeLayout(false);
			this.GroupBoxAge.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void ButtonSearch_Click(object sender, System.EventArgs e)
		{
			// Re-enabled in SearchUsersComplete, so a second search cannot start before the first
			// returns.
			ButtonSearch.Enabled = false;
			// When a filter is unchecked, its empty string or zero age is what goes to the
			// service.
			string town = "";
			int ageFrom = 0;
			int ageTo = 0;
			string gender = "";

			if (CheckBoxTown.Checked)
			{
				town = TextBoxTown.Text;
			}

			if (CheckBoxAge.Checked)
			{
				// The decimal values are cast to int with no check on their order, so a start of
				// 40 and an end of 20 go to the service as they are.
				ageFrom = (int)NumericStartAge.Value;
				ageTo = (int)NumericEndAge.Value;
			}

			if (CheckBoxGender.Checked)
			{
				// With the gender box checked but neither option picked, gender stays empty, as if
				// unchecked.
				if (RadioButtonFemale.Checked)
				{
					gender = FEMALE;
				}

				if (RadioButtonMale.Checked)
				{
					gender = MALE;
				}
			}	

			// Offset 0 and count 200 are passed, so there is no paging beyond the first 200
			// results.
			mFormProxy.SearchUsers(0, MAX_LISTED_USERS, town, gender, ageFrom, ageTo, Core.SessionID);
			// Cleared after the request is sent; SearchUsersComplete fills in the results.
			ListViewResults.Items.Clear();
		}

		public void SearchUsersComplete(SearchUsersResult aSearchResults)
		{
			Core.ProceedMethodStatus(aSearchResults.Status);
			// Re-enabled before the empty check, so the button comes back whether or not any users
			// were found.
			ButtonSearch.Enabled = true;
			// On an empty result the list, already cleared when the search was sent, stays empty.
			if (aSearchResults.Users.Length == 0)
			{
				MessageBox.Show(NO_RESULTS_FOUND);
				return;
			}

			ListViewItem lvi;

			foreach (UserProfileDTO user in aSearchResults.Users)
			{
				// The first cell and the three sub-items follow the column order: name, gender,
				// town, visits.
				lvi = new ListViewItem (user.UserName);
				// The DTO kept in Tag is what AddToCategory_Click and ShowProfile_Click read back.
				lvi.Tag = user;
				lvi.SubItems.Add(user.Gender);
				lvi.SubItems.Add(user.Town);
				lvi.SubItems.Add(user.VisitoursCount.ToString());
				ListViewResults.Items.Add(lvi);
			}
		}

		private void SearchForm_Load(object sender, System.EventArgs e)
		{
			// Inputs start disabled to match the unchecked boxes; the checkbox handlers toggle
			// them.
			this.TextBoxTown.Enabled = false;
			this.NumericStartAge.Enabled = false;
			this.NumericEndAge.Enabled = false;
			this.RadioButtonFemale.Enabled = false;
			this.RadioButtonMale.Enabled= false;

			// Built once on load, with one item per top-level category node. Tag holds the node
			// index, which is looked up again at click time, so categories changed later are not
			// reflected in this menu.
			foreach (TreeNode node in mMainForm.TreeViewFriends.Nodes)
			{
				CustomMenuItem newMenuItem = new CustomMenuItem();
				newMenuItem.Text = node.Text;
				newMenuItem.Tag = node.Index;	
				newMenuItem.Click += new EventHandler(AddToCategory_Click);
				this.AddToCategory.MenuItems.Add(newMenuItem);
			}
		}



		private void AddToCategory_Click(object sender, System.EventArgs e)
		{
			CustomMenuItem currentMenuItem = (CustomMenuItem)sender;
			// Unboxes the node index stored in the Tag in SearchForm_Load; the node's own Tag must
			// hold a CategoryDTO.
			int treeIndex = (int)currentMenuItem.Tag;
			CategoryDTO category = (CategoryDTO)mMainForm.TreeViewFriends.Nodes[treeIndex].Tag;
			// Needs a selected row; the menu only opens over an item.
			UserProfileDTO addedUser = (UserProfileDTO)ListViewResults.SelectedItems[0].Tag;
			// Adding yourself is refused here without calling the service.
			if (addedUser.ID == Core.UserID)
			{
				MessageBox.Show(CANT_ADD_YOURSELF);
				return;
			}
			
			
			// The tree index travels through the proxy so AddFriendComplete knows which category
			// node to update.
			mFormProxy.AddFriend(addedUser.ID, category.ID, Core.SessionID, treeIndex);
			
		}
		
		private void AddFriendSuccess (FriendDTO aAddedFriend, int aTreeIndex)
		{
			// The main form places the new friend under the tree node at this index.
			mMainForm.AddSearchedFriend(aAddedFriend, aTreeIndex);
		}

		public void AddFriendComplete(AddFriendResult aResult, int aTreeIndex)
		{
			// Any status not listed falls through with no action.
			switch (aResult.Status)
			{
				case AddFriendStatus.Success:
					AddFriendSuccess(aResult.AddedFriend, aTreeIndex);
					// Reported only after the main form has added the friend.
					Core.StatusSuccess();
					break;
				
				case AddFriendStatus.FriendAlreadyExist:
					MessageBox.Show(USER_ALREADY_ADDED);
					break;

				case AddFriendStatus.InternalServerError:
					Core.StatusInternalServerError();
					break;

				case AddFriendStatus.InvalidParameters:
					Core.StatusInvalidParameters();
					break;

				case AddFriendStatus.InvalidSession:
					Core.StatusInvalidSession();
					break;
			}
		}
		
		private void CheckBoxTown_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The town box is enabled exactly when the box is checked, so an unchecked filter
			// cannot be edited.
			if (((CheckBox)sender).Checked)
			{
				this.TextBoxTown.Enabled = true;
			}
			else
			{
				this.TextBoxTown.Enabled = false;
			}
		}

		private void CheckBoxAge_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((CheckBox)sender).Checked)
			{
				this.NumericStartAge.Enabled = true;
				this.NumericEndAge.Enabled = true;
			}
			else
			{
				this.NumericStartAge.Enabled = false;
				this.NumericEndAge.Enabled = false;
			}
		}

		private void CheckBoxGender_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((CheckBox)sender).Checked)
			{
				this.RadioButtonMale.Enabled = true;
				this.RadioButtonFemale.Enabled = true;
			}
			else
			{
				this.RadioButtonMale.Enabled = false;
				this.RadioButtonFemale.Enabled = false;
			}
		}

		private void ListViewResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				 ListView lv = (ListView)sender;
				 // GetItemAt returns null over empty space below the rows.
				 ListViewItem lvi = lv.GetItemAt (e.X, e.Y);
				if (lvi != null)
				{
					// The menu opens only when the right-click lands on a row.
					this.ContextMenuUser.Show(lv, new Point (e.X, e.Y));
				}
			}
		}

		private void ShowProfile_Click(object sender, System.EventArgs e)
		{
			// Reads the DTO that SearchUsersComplete stored in the selected row.
			UserProfileDTO profile = (UserProfileDTO)ListViewResults.SelectedItems[0].Tag;
			// The profile form gets the user's ID and name and opens modally, blocking this form
			// until it closes.
			UserProfileForm showProfileForm = new UserProfileForm(profile.ID, profile.UserName);
            showProfileForm.ShowDialog();
			// A form shown with ShowDialog is not disposed on close, so it is released here.
			showProfileForm.Dispose();
		}

		public void ConnectionLost()
		{
			// Only forwards to Core; the search form stays open.
			Core.ConnectionLost();
			
		}
		#endregion Event Handlers
	}
}
