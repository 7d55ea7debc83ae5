/*
 * Runs a chat window with a single friend, whose user ID is fixed at construction and sent with
 * every request along with Core.UserID and Core.SessionID. The conversation is fetched once on
 * load, again every timer tick while Core reports a connection, and again after each send
 * completes. Sending disables the input until SendMessageComplete runs. GetConversationComplete
 * replaces the whole message box with the latest result. Closing the window tells the parent form
 * to drop its entry for this friend.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using DatingsiteRichClient.DatingSiteService;
using DatingsiteRichClient.FormProxyClasses;

namespace DatingsiteRichClient.Forms
{
	///<summary>
	/// DatingSite MessageForm class.
	///</summary>
	public class MessageForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound on messages requested per refresh; the box shows only what the service
		/// returns for this count.
		/// </summary>
		private const int MAX_MESSAGES = 50;

		/// <summary>
		/// Used only when the form closes, to tell the parent to release this friend's window.
		/// </summary>
		private MainForm mParent;
		/// <summary>
		/// Sent as the other party in every request and used as the parent's key when closing.
		/// </summary>
		private int mFriendUserID;
		private MessageFormProxy mFormProxy;
		private System.Windows.Forms.TextBox TextBoxSend;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonSend;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer TimerGetConversation;
		private System.Windows.Forms.TextBox TextBoxMessages;
		
		#region Constructors

		/// <summary>
		/// The window title is the friend's name; the proxy gets this form so its completion
		/// callbacks come back here.
		/// </summary>
		public MessageForm(string aFriendName, int aFriendUserID, MainForm aParent)
		{
			InitializeComponent();
			mParent = aParent;
			this.Text = aFriendName;
			mFriendUserID = aFriendUserID;
			mFormProxy = new MessageFormProxy(this);
		}
		
		#endregion Constructors
		
		#region Dispose Method

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#endregion Dispose Method

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageForm));
			this.TimerGetConversation = new System.Windows.Forms.Timer(this.components);
			this.TextBoxSend = new System.Windows.Forms.TextBox();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonSend = new System.Windows.Forms.Button();
			this.TextBoxMessages = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// TextBoxSend
			// 
			this.TextBoxSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TextBoxSend.Location = new System.Drawing.Point(0, 208);
			this.TextBoxSend.Multiline = true;
			this.TextBoxSend.Name = "TextBoxSend";
			this.TextBoxSend.Size = new System.Drawing.Size(448, 88);
			this.TextBoxSend.TabIndex = 1;
			this.TextBoxSend.Text = "";
			this.TextBoxSend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxSend_KeyPress);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = FlatStyle.Popup;
			this.ButtonCancel.Location = new System.Drawing.Point(272, 312);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 3;
			this.ButtonCancel.Text = "Откажи";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonSend
			// 
			this.ButtonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonSend.FlatStyle = FlatStyle.Popup;
			this.ButtonSend.Location = new System.Drawing.Point(360, 312);
			this.ButtonSend.Name = "ButtonSend";
			this.ButtonSend.TabIndex = 4;
			this.ButtonSend.Text = "Изпрати";
			this.ButtonSend.Click += new System.EventHandler(this.SendButton_Click);
			// 
			// TimerGetConversation
			// 
			this.TimerGetConversation.Enabled = true;
			this.TimerGetConversation.Interval = 10000;
			this.TimerGetConversation.Tick += new System.EventHandler(this.TimerGetConversation_Tick);
			// 
			// TextBoxMessages
			// 
			this.TextBoxMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TextBoxMessages.Location = new System.Drawing.Point(0, 0);
			this.TextBoxMessages.Multiline = true;
			this.TextBoxMessages.Name = "TextBoxMessages";
			this.TextBoxMessages.ReadOnly = true;
			this.TextBoxMessages.ScrollBars = ScrollBars.Vertical;
			this.TextBoxMessages.Size = new System.Drawing.Size(448, 202);
			this.TextBoxMessages.TabIndex = 5;
			this.TextBoxMessages.Text = "";
			// 
			// MessageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(448, 342);
			this.Controls.Add(this.TextBoxMessages);
			this.Controls.Add(this.TextBoxSend);
			this.Controls.Add(this.ButtonSend);
			this.Controls.Add(this.ButtonCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MessageForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MessageForm_Closing);
			this.Load += new System.EventHandler(this.MessageForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers

		private void MessageForm_Load(object sender, System.EventArgs e)
		{
			// Fetches right away instead of waiting for the first 10-second tick.
			GetConversation();
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void SendMessage()
		{
			string msgText = TextBoxSend.Text;
			// Typing, Enter and the button stay blocked until SendMessageComplete re-enables them.
			TextBoxSend.Enabled = false;
			ButtonSend.Enabled = false;
			// The text is sent exactly as typed, so an empty box still makes a request.
			this.mFormProxy.SendMessage(Core.UserID, mFriendUserID, msgText, Core.SessionID);
		}

		private void SendButton_Click(object sender, System.EventArgs e)
		{				
			SendMessage();
		}

		public void SendMessageComplete(MethodStatus aStatus)
		{
			// The status goes to Core first; the box is then cleared and re-enabled whatever the
			// status was.
			Core.ProceedMethodStatus(aStatus);
			TextBoxSend.Text = "";
			TextBoxSend.Enabled = true;
			ButtonSend.Enabled = true;
			// Refetches at once so the sent message appears without waiting for the next timer
			// tick.
			GetConversation();
			TextBoxSend.Focus();
		}

		private void GetConversation()
		{
			this.mFormProxy.GetConversation(Core.UserID, mFriendUserID, MAX_MESSAGES, Core.SessionID);
		}

		public void GetConversationComplete(GetConversationResult aResults)
		{
			// Core handles the status before the messages are read; they are listed in the order
			// the service returns them.
			Core.ProceedMethodStatus(aResults.Status);
			StringBuilder stb = new System.Text.StringBuilder();
			// The whole box is rebuilt on each result. A line reads like " 12:05 <name> hello "
			// followed by a newline.
			foreach(MessageDTO msg in aResults.Messages)
			{
				string tempStr = string.Format(" {0} <{1}> {2} {3}", msg.TimeSent, msg.UserNameFrom, msg.MessageText, System.Environment.NewLine);
				// Inserting at the current length appends, so the lines keep the service's order.
				stb.Insert(stb.Length, tempStr);
			}
			TextBoxMessages.Text = stb.ToString();
		}

		private void TextBoxSend_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter goes through the same path as the send button.
			if (e.KeyChar == '\r')
			{
				SendMessage();
			}
		}

		private void TimerGetConversation_Tick(object sender, System.EventArgs e)
		{
			// Polls every 10 seconds (Interval 10000) and skips the call while not connected.
			if (Core.Connected)
			{
				GetConversation();
			}
		}

		private void MessageForm_Closing(object sender, CancelEventArgs e)
		{
			// Lets the parent forget this friend's window by user ID.
			mParent.CloseMessageBox(mFriendUserID);
		}

		public void ConnectionLost()
		{
			// Only forwards to Core; the form itself stays open.
			Core.ConnectionLost();
			
		}
		#endregion Event Handlers
	}
}
