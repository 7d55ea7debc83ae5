/*
 * A login dialog that takes a user name and password, hashes the password with MD5 and passes both
 * to a LogInProxy, which later calls back AuthenticateUserComplete or WSNotFound. The inputs are
 * disabled while a request is pending, and either callback enables them again. On success the form
 * stores the session ID, user ID and name for the caller through read-only properties, sets
 * Core.Connected, reports activity and closes with DialogResult.OK. The second constructor handles
 * login again after a session expires.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using DatingsiteRichClient.DatingSiteService;

namespace DatingsiteRichClient.Forms
{
	public class LogInForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonConnect;
		private System.Windows.Forms.Label LabelMain;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.TextBox TextBoxUserName;
		private System.Windows.Forms.TextBox TextBoxPass;
		private System.Windows.Forms.Label LabelName;
		private System.Windows.Forms.Label LabelPass;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constants
			private const string WELCOME_MESSAGE = "Добре дошли";
			private const string SESSION_EXPIRE  = "Вашата сесия изтече.";

			private const string WRONG_CREDENTAL = "Грешно име или парола.";
			private const string WEB_SERVICE_NOT_FOUND = "Няма връзка със сървъра. Възможни причини: \n" +
				" 1. Нямате връзка към сървъра \n" +
				" 2. Пътя до сървъра не е коректно въведен в конфигурационния файл.";
			private const string ERROR_CAPTION = "Грешка";

		#endregion

		#region Member Variables
			/// <summary>
			/// Created before InitializeComponent in both constructors and given this form, so it
			/// can call the public callbacks below.
			/// </summary>
			DatingsiteRichClient.FormProxyClasses.LogInProxy mFormProxy;
			private string mSessionID;
			private int mUserID;
			private string mUserName;	
		#endregion

		#region Constructors

			public LogInForm()
			{
				mFormProxy = new DatingsiteRichClient.FormProxyClasses.LogInProxy(this);
				InitializeComponent();

				// fill in the welcome message
				LabelMain.Text = WELCOME_MESSAGE;
			}

			/// <summary>
			/// Used after a session expires: the name is filled in and made read-only, so only the
			/// same user can log in again.
			/// </summary>
			public LogInForm(string aUserName)
			{
				mFormProxy = new DatingsiteRichClient.FormProxyClasses.LogInProxy(this);
				InitializeComponent();

				// fill in user name and lock it
				TextBoxUserName.Text = aUserName;
				TextBoxUserName.ReadOnly = true;

				// fill in user expiration message
				LabelMain.Text = SESSION_EXPIRE;
			}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LogInForm));
			this.TextBoxUserName = new System.Windows.Forms.TextBox();
			this.TextBoxPass = new System.Windows.Forms.TextBox();
			this.ButtonConnect = new System.Windows.Forms.Button();
			this.LabelName = new System.Windows.Forms.Label();
			this.LabelPass = new System.Windows.Forms.Label();
			this.LabelMain = new System.Windows.Forms.Label();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TextBoxUserName
			// 
			this.TextBoxUserName.Location = new System.Drawing.Point(112, 64);
			this.TextBoxUserName.Name = "TextBoxUserName";
			this.TextBoxUserName.Size = new System.Drawing.Size(176, 20);
			this.TextBoxUserName.TabIndex = 0;
			this.TextBoxUserName.Text = "demo_user";
			// 
			// TextBoxPass
			// 
			this.TextBoxPass.Location = new System.Drawing.Point(112, 96);
			this.TextBoxPass.Name = "TextBoxPass";
			this.TextBoxPass.PasswordChar = '*';
			this.TextBoxPass.Size = new System.Drawing.Size(176, 20);
			this.TextBoxPass.TabIndex = 1;
			this.TextBoxPass.Text = "PASSWORD_PLACEHOLDER";
			// 
			// ButtonConnect
			// 
			this.ButtonConnect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonConnect.Location = new System.Drawing.Point(144, 136);
			this.ButtonConnect.Name = "ButtonConnect";
			this.ButtonConnect.Size = new System.Drawing.Size(88, 23);
			this.ButtonConnect.TabIndex = 2;
			this.ButtonConnect.Text = "Свързване";
			this.ButtonConnect.Click += new System.EventHandler(this.ButtonConnect_Click);
			// 
			// LabelName
			// 
			this.LabelName.ForeColor = System.Drawing.Color.Black;
			this.LabelName.Location = new System.Drawing.Point(48, 64);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(64, 23);
			this.LabelName.TabIndex = 4;
			this.LabelName.Text = "Име:";
			// 
			// LabelPass
			// 
			this.LabelPass.ForeColor = System.Drawing.Color.Black;
			this.LabelPass.Location = new System.Drawing.Point(48, 96);
			this.LabelPass.Name = "LabelPass";
			this.LabelPass.Size = new System.Drawing.Size(64, 23);
			this.LabelPass.TabIndex = 5;
			this.LabelPass.Text = "Парола:";
			// 
			// LabelMain
			// 
			this.LabelMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelMain.Location = new System.Drawing.Point(24, 24);
			this.LabelMain.Name = "LabelMain";
			this.LabelMain.Size = new System.Drawing.Size(288, 23);
			this.LabelMain.TabIndex = 6;
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonCancel.Location = new System.Drawing.Point(240, 136);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(48, 24);
			this.ButtonCancel.TabIndex = 8;
			this.ButtonCancel.Text = "Изход";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// LogInForm
			// 
			this.AcceptButton = this.ButtonConnect;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(344, 168);
			this.Controls.Add(this.TextBoxPass);
			this.Controls.Add(this.TextBoxUserName);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.LabelMain);
			this.Controls.Add(this.LabelPass);
			this.Controls.Add(this.LabelName);
			this.Controls.Add(this.ButtonConnect);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogInForm";
			this.Text = "Въведете име и парола";
			this.ResumeLayout(false);

		}
		#endregion	
		#region Button Handlers
			/// <summary>
			/// Disabling the inputs stops a second click from starting another request before a
			/// callback enables them again. Only the MD5 hash of the password reaches the proxy.
			/// </summary>
			private void ButtonConnect_Click(object sender, System.EventArgs e)
			{
				// disable UI
				ButtonConnect.Enabled  = false;
				TextBoxPass.Enabled    = false;
				TextBoxUserName.Enabled= false;

				// query the database for authentication
				string md5Pass = API.Utils.GetMd5Hash(TextBoxPass.Text);
				mFormProxy.AuthenticateUser( TextBoxUserName.Text, md5Pass );
			}

			/// <summary>
			/// Enabling the controls first leaves the form usable after a failed attempt. Setting
			/// DialogResult to OK lets the code that showed the dialog tell success from Cancel.
			/// </summary>
			public void AuthenticateUserComplete( AuthenticateUserResult aResult )
			{
				ButtonConnect.Enabled   = true;
				TextBoxPass.Enabled     = true;
				TextBoxUserName.Enabled = true;

				// If authentication is succesful proced
				if( aResult.Status == AuthenticateUserStatus.Success )
				{
					DialogResult = DialogResult.OK;
					mSessionID   = aResult.SessionID;
					mUserID      = aResult.UserID;
					// The name comes from the text box, not from the result.
					mUserName    = TextBoxUserName.Text;

					Core.Connected = true;

					mFormProxy.UpdateLastActivity( mUserID, mSessionID );

					Close();
				}
				else
				{
					// Every status other than Success gets this same message.
					MessageBox.Show(WRONG_CREDENTAL);
				}
			}

			private void ButtonCancel_Click(object sender, System.EventArgs e)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			/// <summary>
			/// Runs when the service cannot be reached. It enables the inputs again so the user can
			/// retry.
			/// </summary>
			public void WSNotFound()
			{
				ButtonConnect.Enabled   = true;
				TextBoxPass.Enabled     = true;
				TextBoxUserName.Enabled = true;

				MessageBox.Show( WEB_SERVICE_NOT_FOUND, ERROR_CAPTION );
			}
		#endregion

		#region Properties
			/// <summary>
			/// These stay null or zero unless authentication succeeded.
			/// </summary>
			public string SessionID
			{
				get { return mSessionID; }
			}

			public int UserID
			{
				get { return mUserID; }
			}

			public string UserName
			{
				get { return mUserName; }
			}
		#endregion
	}
}
