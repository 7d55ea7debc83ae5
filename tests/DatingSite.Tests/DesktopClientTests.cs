/*
 * Drives the desktop client's forms in-process. Each test makes a fresh member through
 * ServiceTests, logs in through LogInForm, copies the login's results into Core's private statics
 * and opens MainForm. It then invokes private event handlers by reflection and waits for
 * asynchronous answers by pumping messages. A Windows Forms timer in the constructor closes
 * message boxes with mAnswer and records their text, and closes the modal dialogs that
 * mDialogHandler accepts, keeping them in mDialogs. Tests then check tree nodes, controls,
 * recorded messages and the service's own answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DatingsiteRichClient;
using DatingsiteRichClient.API;
using DatingsiteRichClient.DatingSiteService;
using DatingsiteRichClient.Forms;
using Xunit;

// One test at a time: the desktop tests share Core's statics and swap the configuration system.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DatingSite.Tests
{
	/// <summary>
	/// The desktop client's forms and proxies, joined as Core joins them, against the running
	/// service (start.sh) on the X display of test.sh. Message boxes and dialogs are answered from
	/// a timer, as a user would answer them.
	/// </summary>
		public class DesktopClientTests : IDisposable
	{
		/// <summary>
		/// Lets Get and Call reach private fields and handlers, whether instance or static.
		/// </summary>
		private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		/// <summary>
		/// Text of every message box, in the order answered; tests read Last() for the newest.
		/// </summary>
		private readonly List<string> mMessages = new List<string>();
		private readonly List<Form> mDialogs = new List<Form>();
		/// <summary>
		/// When each modal form was first seen, so one the handler keeps refusing can be closed
		/// after 20 seconds.
		/// </summary>
		private readonly Dictionary<Form, DateTime> mSeen = new Dictionary<Form, DateTime>();
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, and only while messages are pumped: in
		/// WaitFor's DoEvents or inside a modal dialog's own loop.
		/// </summary>
		private readonly System.Windows.Forms.Timer mAnswerer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Decides per modal form: true records the form and closes it, false leaves it open for
		/// the next tick. The default accepts any form.
		/// </summary>
		private Func<Form, bool> mDialogHandler = f => true;
		private DialogResult mAnswer = DialogResult.Yes;

		public DesktopClientTests()
		{
			TestConfiguration.Keep();
			// Core's statics outlive each test, so every test starts with a new proxy, the
			// configured settings and a connected state.
			Core.service = new DatingsiteRichClient.DatingSiteService.DatingSiteWebService();
			Core.LoadConfiguration();
			Core.Connected = true;
			// The client makes every call asynchronously and finishes it on the form's thread; the
			// tests also call the service directly from that thread, so they need more than the
			// two connections that a callback waiting for the thread may hold.
			System.Net.ServicePointManager.DefaultConnectionLimit = 20;
			mAnswerer.Interval = 100;
			mAnswerer.Tick += delegate
			{
				// Copied to an array because closing forms changes Application.OpenForms during
				// the loop.
				foreach (Form lForm in Application.OpenForms.Cast<Form>().ToArray())
				{
					// The message box form is found by type name and read by reflection. Setting
					// DialogResult on the modal form closes it with that answer.
					if (lForm.GetType().Name == "MessageBoxForm")
					{
						mMessages.Add((string)Get(lForm, "msgbox_text"));
						lForm.DialogResult = mAnswer;
					}
					else if (lForm.Modal && !mDialogs.Contains(lForm))
					{
						if (!mSeen.ContainsKey(lForm)) mSeen[lForm] = DateTime.Now;
						if (mDialogHandler(lForm))
						{
							mDialogs.Add(lForm);
							lForm.Close();
						}
						else if (DateTime.Now - mSeen[lForm] > TimeSpan.FromSeconds(20))
							lForm.Close(); // never as expected: the test fails instead of hanging
					}
				}
			};
			mAnswerer.Start();
		}

		public void Dispose()
		{
			// Disposes whatever forms a failing test left open, so they don't reach the next test.
			foreach (Form lForm in Application.OpenForms.Cast<Form>().ToArray())
				lForm.Dispose();
			mAnswerer.Dispose();
		}

		private static object Get(object aTarget, string aName)
		{
			// A Type as target reads a static field, which is why the instance passed is null
			// then.
			Type lType = aTarget as Type ?? aTarget.GetType();
			return lType.GetField(aName, ALL).GetValue(aTarget is Type ? null : aTarget);
		}

		private static object Call(object aTarget, string aName, params object[] aArguments)
		{
			return aTarget.GetType().GetMethod(aName, ALL).Invoke(aTarget, aArguments);
		}

		/// <summary>
		/// The picture a UserProfileForm shows, once it has loaded.
		/// </summary>
		private static System.Drawing.Image Picture(Form aProfile)
		{
			// Null until the profile's asynchronous picture load has finished.
			return ((PictureBox)Get(aProfile, "PictureBoxUserImage")).Image;
		}

		private static void WaitFor(Func<bool> aCondition)
		{
			// Pumps messages every 20 ms so async callbacks and the answerer run on this thread,
			// and fails the test after 20 seconds.
			DateTime lUntil = DateTime.Now.AddSeconds(20);
			while (!aCondition())
			{
				Assert.True(DateTime.Now < lUntil, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		private LogInForm LogIn(string aUserName, string aPassword)
		{
			LogInForm lForm = new LogInForm();
			lForm.Show();
			((TextBox)Get(lForm, "TextBoxUserName")).Text = aUserName;
			((TextBox)Get(lForm, "TextBoxPass")).Text = aPassword;
			// Counted before the click so that a new message box, such as a refusal or a
			// connection error, ends the wait as well as a successful login.
			int lMessages = mMessages.Count;
			((Button)Get(lForm, "ButtonConnect")).PerformClick();
			WaitFor(() => lForm.DialogResult == DialogResult.OK || mMessages.Count > lMessages);
			return lForm;
		}

		/// <summary>
		/// Logs in through the login form and opens the main window, as Core.Main does.
		/// </summary>
		private MainForm Start(string aUserName)
		{
			LogInForm lLogIn = LogIn(aUserName, "secret");
			Assert.Equal(DialogResult.OK, lLogIn.DialogResult);
			// These fields are private, so the login form's session, ID and name are copied in by
			// reflection.
			typeof(Core).GetField("mSessionID", ALL).SetValue(null, lLogIn.SessionID);
			typeof(Core).GetField("mUserID", ALL).SetValue(null, lLogIn.UserID);
			typeof(Core).GetField("mUserName", ALL).SetValue(null, lLogIn.UserName);
			MainForm lMain = new MainForm();
			lMain.Show();
			// The tree fills asynchronously; at least one category node means the first answer has
			// arrived.
			WaitFor(() => lMain.TreeViewFriends.Nodes.Count > 0);
			return lMain;
		}

		private static TreeNode Node(TreeNodeCollection aNodes, string aText)
		{
			// Null when no node has that text.
			return aNodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == aText);
		}

		/// <summary>
		/// Another member, logged in to the service through the client's proxy.
		/// </summary>
		private static string OtherMember(out int aUserID, out string aUserName, string aTown = "Varna")
		{
			// Password "secret", MD5-hashed as the client sends it; returns the session of that
			// second member.
			aUserID = ServiceTests.NewMember(out aUserName, aTown);
			return Core.service.AuthenticateUser(aUserName, global::API.Common.Utils.GetMd5Hash("secret")).SessionID;
		}

		[Fact]
		public void LogInRefusedThenAcceptedAndAgainAfterSessionExpired()
		{
			string lName;
			ServiceTests.NewMember(out lName);

			// A wrong password gives a message box and leaves the form open.
			LogInForm lWrong = LogIn(lName, "wrong");
			Assert.Equal("Грешно име или парола.", mMessages.Last());
			Assert.True(lWrong.Visible);
			lWrong.Close();

			// Port 9 on the local host, where the service does not run, makes the login fail to
			// connect; LoadConfiguration below puts the configured URL back.
			Core.Url = "http://127.0.0.1:9/DatingSiteWebService.asmx";
			LogIn(lName, "secret").Close();
			Core.LoadConfiguration();
			Assert.StartsWith("Няма връзка със сървъра.", mMessages.Last());

			MainForm lMain = Start(lName);
			string lFirstSession = Core.SessionID;
			// Ending the session on the server makes the next tick find it invalid. The client
			// then shows a modal LogInForm, which the handler fills in and submits. The handler
			// returns false so the form closes itself on success.
			Core.service.LogOut(lFirstSession);
			mDialogHandler = f =>
			{
				LogInForm lAgain = f as LogInForm;
				if (lAgain == null) return false;
				((TextBox)Get(lAgain, "TextBoxPass")).Text = "secret";
				Call(lAgain, "ButtonConnect_Click", null, EventArgs.Empty);
				return false;
			};
			Call(lMain, "TimerGetNewMessages_Tick", null, EventArgs.Empty);
			// Done once a new session exists and no login form is left open; the service then
			// accepts that new session.
			WaitFor(() => Core.SessionID != lFirstSession && !Application.OpenForms.OfType<LogInForm>().Any());
			Assert.Equal(MethodStatus.Success, Core.service.UpdateLastActivity(Core.UserID, Core.SessionID));
			lMain.Close();
		}

		[Fact]
		public void NewFriendWithUnreadIconIsMovedShownAndDeleted()
		{
			string lName, lOtherName;
			int lOtherID;
			ServiceTests.NewMember(out lName);
			MainForm lMain = Start(lName);
			TreeNode lNewFriends = Node(lMain.TreeViewFriends.Nodes, "Нови контакти");
			string lOtherSession = OtherMember(out lOtherID, out lOtherName);
			Core.service.SendMessage(lOtherID, Core.UserID, "Здравей", lOtherSession);

			Call(lMain, "TimerGetNewMessages_Tick", null, EventArgs.Empty);
			WaitFor(() => Node(lNewFriends.Nodes, lOtherName) != null && Node(lNewFriends.Nodes, lOtherName).ImageIndex == 3);

			// The category is added behind the client's back, so MainForm is restarted to load it.
			int lCategoryID = Core.service.AddCategory(Core.UserID, "Приятели", Core.SessionID).AddedCategory.ID;
			lMain.Close();
			lMain = Start(lName);
			TreeNode lFriends = Node(lMain.TreeViewFriends.Nodes, "Приятели");
			lMain.TreeViewFriends.SelectedNode = Node(Node(lMain.TreeViewFriends.Nodes, "Нови контакти").Nodes, lOtherName);
			// MoveFriend takes the target category as the tree index in the menu item's Tag.
			Call(lMain, "MoveFriend", new CustomMenuItem { Tag = lFriends.Index }, EventArgs.Empty);
			WaitFor(() => Node(lFriends.Nodes, lOtherName) != null);
			Assert.Single(Core.service.GetFriendsInCategory(Core.UserID, lCategoryID, Core.SessionID).Friends);

			// Without a picture of their own, get_picture.aspx sends the no-picture file (120 x 150).
			mDialogHandler = f => f is UserProfileForm && Picture(f) != null && Picture(f).Height > Picture(f).Width;
			lMain.TreeViewFriends.SelectedNode = Node(lFriends.Nodes, lOtherName);
			Call(lMain, "FriendsShowProfile_Click", null, EventArgs.Empty);
			// The click returns only when the modal profile has closed, so by then exactly one
			// accepted profile is in mDialogs.
			Assert.IsType<UserProfileForm>(mDialogs.Single());

			// A profile closed before its answer arrives drops the answer.
			mDialogHandler = f => f is UserProfileForm;
			object lVisits = ServiceTests.Sql("SELECT \"VisitorsCount\" FROM \"Users\" WHERE \"ID\" = @p0", lOtherID);
			// The row lock keeps the service's visitor-count update waiting, so the handler closes
			// the profile before any answer. Disposing the lock lets the call finish and the count
			// change. The sleep then gives the late answer time to reach the closed form.
			using (ServiceTests.Lock("Users", lOtherID))
				Call(lMain, "FriendsShowProfile_Click", null, EventArgs.Empty);
			WaitFor(() => !lVisits.Equals(ServiceTests.Sql("SELECT \"VisitorsCount\" FROM \"Users\" WHERE \"ID\" = @p0", lOtherID)));
			Thread.Sleep(500);

			// A picture that is not one is reported (here on the test's thread, where the message box
			// is answered).
			Assert.Equal(MethodStatus.Success, Core.service.UploadUserPicture(lOtherID, new byte[] { 1, 2, 3 }, lOtherSession));
			using (UserProfileForm lProfile = new UserProfileForm(lOtherID, lOtherName))
				Call(lProfile, "GetAsyncPicture");
			Assert.Equal("Има проблем с извличането на снимката", mMessages.Last());

			// Deletes the node selected for the profile above; any confirmation box gets mAnswer,
			// Yes.
			Call(lMain, "FriendsDelete_Click", null, EventArgs.Empty);
			WaitFor(() => lFriends.Nodes.Count == 0);
			Assert.Empty(Core.service.GetFriendsInCategory(Core.UserID, lCategoryID, Core.SessionID).Friends);
			lMain.Close();
		}

		[Fact]
		public void CategoryAddedRenamedAndDeletedButNotTheNewFriendsOne()
		{
			string lName;
			ServiceTests.NewMember(out lName);
			MainForm lMain = Start(lName);

			Call(lMain, "CategoryAdd_Click", null, EventArgs.Empty);
			// The new category's node is second, after the new-contacts one.
			WaitFor(() => lMain.TreeViewFriends.Nodes.Count == 2);
			TreeNode lAdded = lMain.TreeViewFriends.Nodes[1];
			Assert.Equal("Нова папка", lAdded.Text);
			// Ends any label edit on the new node, cancelling it, so the rename comes only from
			// the handler call below.
			lAdded.EndEdit(true);

			Call(lMain, "TreeViewFriends_AfterLabelEdit", lMain.TreeViewFriends, new NodeLabelEditEventArgs(lAdded, "Работа"));
			WaitFor(() => ((CategoryDTO)lAdded.Tag).Name == "Работа");
			Assert.Contains("Работа", Core.service.GetCategories(Core.UserID, Core.SessionID).Categories.Select(c => c.Name));

			lMain.TreeViewFriends.SelectedNode = lMain.TreeViewFriends.Nodes[0];
			Call(lMain, "CategoryDelete_Click", null, EventArgs.Empty);
			// Index 0 is the new-contacts category, which the client refuses to delete.
			Assert.Equal(" Това е служебна категория. Изтриването и е невъзможно", mMessages.Last());

			lMain.TreeViewFriends.SelectedNode = lAdded;
			Call(lMain, "CategoryDelete_Click", null, EventArgs.Empty);
			WaitFor(() => lMain.TreeViewFriends.Nodes.Count == 1);
			Assert.Single(Core.service.GetCategories(Core.UserID, Core.SessionID).Categories);

			// The tree's menu also opens over empty space, with no category selected.
			lMain.TreeViewFriends.SelectedNode = null;
			// Must return without error and without deleting anything.
			Call(lMain, "CategoryDelete_Click", null, EventArgs.Empty);

			// Two categories deleted before the first answer arrives: each answer removes its own.
			foreach (string lCategory in new[] { "Първа", "Втора", "Трета" })
				Core.service.AddCategory(Core.UserID, lCategory, Core.SessionID);
			lMain.Close();
			lMain = Start(lName);
			TreeNode[] lCategories = lMain.TreeViewFriends.Nodes.Cast<TreeNode>().Where(n => !((CategoryDTO)n.Tag).IsNewFriendsCategory).ToArray();
			// Both deletes wait on the locked rows, so both requests are out before either answer;
			// after the lock is released, each answer must remove its own node and leave the
			// third.
			using (ServiceTests.Lock("Categories", lCategories.Select(c => ((CategoryDTO)c.Tag).ID).ToArray()))
				foreach (TreeNode lCategory in lCategories.Take(2))
				{
					lMain.TreeViewFriends.SelectedNode = lCategory;
					Call(lMain, "CategoryDelete_Click", null, EventArgs.Empty);
				}
			WaitFor(() => lMain.TreeViewFriends.Nodes.Count == 2);
			Assert.Contains(lCategories[2], lMain.TreeViewFriends.Nodes.Cast<TreeNode>());
			lMain.Close();
		}

		[Fact]
		public void MessageWindowSendsAndRefreshes()
		{
			string lName, lOtherName;
			int lOtherID;
			int lUserID = ServiceTests.NewMember(out lName);
			MainForm lMain = Start(lName);
			string lOtherSession = OtherMember(out lOtherID, out lOtherName);

			MessageForm lMessages = new MessageForm(lOtherName, lOtherID, lMain);
			lMessages.Show();
			TextBox lSend = (TextBox)Get(lMessages, "TextBoxSend");
			TextBox lConversation = (TextBox)Get(lMessages, "TextBoxMessages");
			lSend.Text = "Първо";
			((Button)Get(lMessages, "ButtonSend")).PerformClick();
			WaitFor(() => lConversation.Text.Contains("<" + lName + "> Първо"));
			lSend.Text = "Второ";
			// Enter in the send box sends like the button.
			Call(lMessages, "TextBoxSend_KeyPress", lSend, new KeyPressEventArgs('\r'));
			WaitFor(() => lConversation.Text.Contains("<" + lName + "> Второ"));

			Core.service.SendMessage(lOtherID, lUserID, "Отговор", lOtherSession);
			// One tick fetches the conversation, including the other member's reply.
			Call(lMessages, "TimerGetConversation_Tick", null, EventArgs.Empty);
			WaitFor(() => lConversation.Text.Contains("<" + lOtherName + "> Отговор"));
			lMain.Close();
		}

		[Fact]
		public void SearchAddsAFoundMemberButNotYourself()
		{
			// A fresh unique town, so the search finds exactly these two members.
			string lTown = ServiceTests.NewName(), lName, lOtherName;
			int lOtherID;
			ServiceTests.NewMember(out lName, lTown);
			string lOtherSession = OtherMember(out lOtherID, out lOtherName, lTown);
			System.IO.MemoryStream lJpeg = new System.IO.MemoryStream();
			// A blank 200 x 100 JPEG, twice as wide as high, as checked on the profile below.
			new System.Drawing.Bitmap(200, 100).Save(lJpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
			Assert.Equal(MethodStatus.Success, Core.service.UploadUserPicture(lOtherID, lJpeg.ToArray(), lOtherSession));
			MainForm lMain = Start(lName);

			SearchForm lSearch = new SearchForm(lMain);
			lSearch.Show();
			((CheckBox)Get(lSearch, "CheckBoxTown")).Checked = true;
			((TextBox)Get(lSearch, "TextBoxTown")).Text = lTown;
			((Button)Get(lSearch, "ButtonSearch")).PerformClick();
			ListView lResults = (ListView)Get(lSearch, "ListViewResults");
			WaitFor(() => lResults.Items.Count == 2);

			ListViewItem lSelf = lResults.Items.Cast<ListViewItem>().Single(i => ((UserProfileDTO)i.Tag).ID == Core.UserID);
			lSelf.Selected = true;
			// Tag 0 is the first category in the tree, new contacts; adding yourself is refused
			// with a message.
			Call(lSearch, "AddToCategory_Click", new CustomMenuItem { Tag = 0 }, EventArgs.Empty);
			Assert.Equal("Не е позволено да добавите себе си към списъка с приятели", mMessages.Last());
			lSelf.Selected = false;

			lResults.Items.Cast<ListViewItem>().Single(i => i != lSelf).Selected = true;
			Call(lSearch, "AddToCategory_Click", new CustomMenuItem { Tag = 0 }, EventArgs.Empty);
			WaitFor(() => Node(lMain.TreeViewFriends.Nodes[0].Nodes, lOtherName) != null);

			// The uploaded 200 x 100 picture, shrunk to the form's width.
			mDialogHandler = f => f is UserProfileForm && Picture(f) != null && Picture(f).Width == 2 * Picture(f).Height;
			Call(lSearch, "ShowProfile_Click", null, EventArgs.Empty);
			Assert.IsType<UserProfileForm>(mDialogs.Single());
			lSearch.Close();
			lMain.Close();
		}

		[Fact]
		public void ConnectionLostDialogWhenTheServiceIsGone()
		{
			string lName;
			ServiceTests.NewMember(out lName);
			MainForm lMain = Start(lName);
			bool lConnectedDuringDialog = true;
			mDialogHandler = f =>
			{
				// Recorded on every tick while a modal form is open, so it shows Core's state
				// during the dialog.
				lConnectedDuringDialog = Core.Connected;
				return f is ConnectionLostForm;
			};

			Core.Url = "http://127.0.0.1:9/DatingSiteWebService.asmx";
			try
			{
				Call(lMain, "TimerGetNewMessages_Tick", null, EventArgs.Empty);
				WaitFor(() => mDialogs.Count > 0);
			}
			finally
			{
				// In finally, so a failure still leaves Core pointed at the configured service for
				// the next test.
				Core.LoadConfiguration();
			}
			Assert.IsType<ConnectionLostForm>(mDialogs[0]);
			Assert.False(lConnectedDuringDialog);
			// Once the URL works again, the client turns Connected back on by itself.
			WaitFor(() => Core.Connected);
			lMain.Close();
		}
	}
}
