/*
 * Shows one user's profile in a fixed dialog: text fields in labels and a picture on the left. On
 * load it asks mFormProxy for the profile and starts a background thread that downloads the
 * picture over HTTP. The thread hands the image back to the UI thread through Invoke, where it is
 * scaled to a fixed width before display. GetUserProfileComplete fills the labels from a profile
 * result, and the exit button aborts a still-running download before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DatingsiteRichClient;
using DatingsiteRichClient.DatingSiteService;
using System.Threading;
using System.Net;
using System.Globalization;
using System.IO;
using DatingsiteRichClient.FormProxyClasses;
namespace DatingsiteRichClient.Forms
{
	/// <summary>
	/// Summary description for UserProfileForm.
	/// </summary>
	public class UserProfileForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Решихме че ще възпроизвеждаме снимките с една и съща ширина. С това което получихме 
		/// от сървиса е реалния размер. Иначе се получават различни снимки, като някои не се побират в 
		/// рамката и те се нагласяват сами без да запазват пропорционалностите.
		/// </summary>
		private const int PICTURE_FIXED_WIDTH = 100;
		/// <summary>
		/// Shown both when the download fails and when the response cannot be read as an image.
		/// </summary>
		private const string PICTURE_RETRIVAL_PROBLEM="Има проблем с извличането на снимката";
		UserProfileFormProxy mFormProxy;
		int mUserID;
		System.Windows.Forms.PictureBox PictureBoxUserImage;
		System.Windows.Forms.Label LabelCaptionUserName;
		System.Windows.Forms.Label LabelCaptionName;
		System.Windows.Forms.Label LabelCaptionBirthDate;
		System.Windows.Forms.Label LabelCaptionTown;
		System.Windows.Forms.Label LabelCaptionGender;
		System.Windows.Forms.Label LabelCaptionVisitorsCount;
		System.Windows.Forms.Label LabelCaptionLastActivity;
		System.Windows.Forms.Label LabelUserName;
		System.Windows.Forms.Label LabelName;
		System.Windows.Forms.Label LabelBirthDate;
		System.Windows.Forms.Label LabelTown;
		System.Windows.Forms.Label LabelGender;
		System.Windows.Forms.Label LabelVisitorsCount;
		System.Windows.Forms.Label LabelLastActivity;
		System.Windows.Forms.Button ButtonExit;
		/// <summary>
		/// Kept so the exit button can abort a picture download that is still running.
		/// </summary>
		Thread mThread;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Signature used to pass the downloaded image to the UI thread through Invoke.
		/// </summary>
		private delegate void getPictureCompleteCallback(Image aPicture);

		public UserProfileForm(int aUserID,string aUserName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mFormProxy=new UserProfileFormProxy(this);
			Text=aUserName;
			mUserID=aUserID;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserProfileForm));
			this.LabelCaptionUserName = new System.Windows.Forms.Label();
			this.LabelCaptionName = new System.Windows.Forms.Label();
			this.LabelCaptionBirthDate = new System.Windows.Forms.Label();
			this.LabelCaptionTown = new System.Windows.Forms.Label();
			this.LabelCaptionGender = new System.Windows.Forms.Label();
			this.LabelCaptionVisitorsCount = new System.Windows.Forms.Label();
			this.LabelCaptionLastActivity = new System.Windows.Forms.Label();
			this.LabelUserName = new System.Windows.Forms.Label();
			this.LabelName = new System.Windows.Forms.Label();
			this.LabelBirthDate = new System.Windows.Forms.Label();
			this.LabelTown = new System.Windows.Forms.Label();
			this.LabelGender = new System.Windows.Forms.Label();
			this.LabelVisitorsCount = new System.Windows.Forms.Label();
			this.LabelLastActivity = new System.Windows.Forms.Label();
			this.PictureBoxUserImage = new System.Windows.Forms.PictureBox();
			this.ButtonExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LabelCaptionUserName
			// 
			this.LabelCaptionUserName.Location = new System.Drawing.Point(168, 16);
			this.LabelCaptionUserName.Name = "LabelCaptionUserName";
			this.LabelCaptionUserName.Size = new System.Drawing.Size(96, 16);
			this.LabelCaptionUserName.TabIndex = 0;
			this.LabelCaptionUserName.Text = "Прякор:";
			// 
			// LabelCaptionName
			// 
			this.LabelCaptionName.Location = new System.Drawing.Point(168, 40);
			this.LabelCaptionName.Name = "LabelCaptionName";
			this.LabelCaptionName.Size = new System.Drawing.Size(96, 16);
			this.LabelCaptionName.TabIndex = 1;
			this.LabelCaptionName.Text = "Име:";
			// 
			// LabelCaptionBirthDate
			// 
			this.LabelCaptionBirthDate.Location = new System.Drawing.Point(168, 64);
			this.LabelCaptionBirthDate.Name = "LabelCaptionBirthDate";
			this.LabelCaptionBirthDate.Size = new System.Drawing.Size(96, 16);
			this.LabelCaptionBirthDate.TabIndex = 2;
			this.LabelCaptionBirthDate.Text = "Рожденна дата:";
			// 
			// LabelCaptionTown
			// 
			this.LabelCaptionTown.Location = new System.Drawing.Point(168, 88);
			this.LabelCaptionTown.Name = "LabelCaptionTown";
			this.LabelCaptionTown.Size = new System.Drawing.Size(96, 16);
			this.LabelCaptionTown.TabIndex = 3;
			this.LabelCaptionTown.Text = "Град:";
			// 
			// LabelCaptionGender
			// 
			this.LabelCaptionGender.Location = new System.Drawing.Point(168, 112);
			this.LabelCaptionGender.Name = "LabelCaptionGender";
			this.LabelCaptionGender.Size = new System.Drawing.Size(96, 16);
			this.LabelCaptionGender.TabIndex = 4;
			this.LabelCaptionGender.Text = "Пол:";
			// 
			// LabelCaptionVisitorsCount
			// 
			this.LabelCaptionVisitorsCount.Location = new System.Drawing.Point(168, 136);
			this.LabelCaptionVisitorsCount.Name = "LabelCaptionVisitorsCount";
			this.LabelCaptionVisitorsCount.Size = new System.Drawing.Size(120, 16);
			this.LabelCaptionVisitorsCount.TabIndex = 5;
			this.LabelCaptionVisitorsCount.Text = "Популярност:";
			// 
			// LabelCaptionLastActivity
			// 
			this.LabelCaptionLastActivity.Location = new System.Drawing.Point(168, 160);
			this.LabelCaptionLastActivity.Name = "LabelCaptionLastActivity";
			this.LabelCaptionLastActivity.Size = new System.Drawing.Size(120, 24);
			this.LabelCaptionLastActivity.TabIndex = 6;
			this.LabelCaptionLastActivity.Text = "Последна активност:";
			// 
			// LabelUserName
			// 
			this.LabelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelUserName.Location = new System.Drawing.Point(288, 16);
			this.LabelUserName.Name = "LabelUserName";
			this.LabelUserName.Size = new System.Drawing.Size(155, 16);
			this.LabelUserName.TabIndex = 7;
			// 
			// LabelName
			// 
			this.LabelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelName.Location = new System.Drawing.Point(288, 40);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(155, 16);
			this.LabelName.TabIndex = 8;
			// 
			// LabelBirthDate
			// 
			this.LabelBirthDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelBirthDate.Location = new System.Drawing.Point(288, 64);
			this.LabelBirthDate.Name = "LabelBirthDate";
			this.LabelBirthDate.Size = new System.Drawing.Size(155, 16);
			this.LabelBirthDate.TabIndex = 9;
			// 
			// LabelTown
			// 
			this.LabelTown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelTown.Location = new System.Drawing.Point(288, 88);
			this.LabelTown.Name = "LabelTown";
			this.LabelTown.Size = new System.Drawing.Size(155, 16);
			this.LabelTown.TabIndex = 10;
			// 
			// LabelGender
			// 
			this.LabelGender.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelGender.Location = new System.Drawing.Point(288, 112);
			this.LabelGender.Name = "LabelGender";
			this.LabelGender.Size = new System.Drawing.Size(155, 16);
			this.LabelGender.TabIndex = 11;
			// 
			// LabelVisitorsCount
			// 
			this.LabelVisitorsCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelVisitorsCount.Location = new System.Drawing.Point(288, 136);
			this.LabelVisitorsCount.Name = "LabelVisitorsCount";
			this.LabelVisitorsCount.Size = new System.Drawing.Size(155, 16);
			this.LabelVisitorsCount.TabIndex = 12;
			// 
			// LabelLastActivity
			// 
			this.LabelLastActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelLastActivity.Location = new System.Drawing.Point(288, 160);
			this.LabelLastActivity.Name = "LabelLastActivity";
			this.LabelLastActivity.Size = new System.Drawing.Size(155, 16);
			this.LabelLastActivity.TabIndex = 13;
			// 
			// PictureBoxUserImage
			// 
			this.PictureBoxUserImage.BackColor = System.Drawing.Color.Transparent;
			this.PictureBoxUserImage.Location = new System.Drawing.Point(8, 16);
			this.PictureBoxUserImage.Name = "PictureBoxUserImage";
			this.PictureBoxUserImage.Size = new System.Drawing.Size(144, 160);
			this.PictureBoxUserImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PictureBoxUserImage.TabIndex = 14;
			this.PictureBoxUserImage.TabStop = false;
			// 
			// ButtonExit
			// 
			this.ButtonExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonExit.Location = new System.Drawing.Point(368, 192);
			this.ButtonExit.Name = "ButtonExit";
			this.ButtonExit.TabIndex = 15;
			this.ButtonExit.Text = "Изход";
			this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
			// 
			// UserProfileForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(456, 229);
			this.ControlBox = false;
			this.Controls.Add(this.ButtonExit);
			this.Controls.Add(this.PictureBoxUserImage);
			this.Controls.Add(this.LabelLastActivity);
			this.Controls.Add(this.LabelVisitorsCount);
			this.Controls.Add(this.LabelGender);
			this.Controls.Add(this.LabelTown);
			this.Controls.Add(this.LabelBirthDate);
			this.Controls.Add(this.LabelName);
			this.Controls.Add(this.LabelUserName);
			this.Controls.Add(this.LabelCaptionLastActivity);
			this.Controls.Add(this.LabelCaptionVisitorsCount);
			this.Controls.Add(this.LabelCaptionGender);
			this.Controls.Add(this.LabelCaptionTown);
			this.Controls.Add(this.LabelCaptionBirthDate);
			this.Controls.Add(this.LabelCaptionName);
			this.Controls.Add(this.LabelCaptionUserName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UserProfileForm";
			this.Load += new System.EventHandler(this.UserProfileForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Runs on the worker thread. For user 7 the URL becomes picturePagePath +
		/// "?user_id=7&amp;session_id=" + the session ID. An InvalidOperationException, which
		/// Invoke can throw once the form is gone, is swallowed silently. On every path the stream
		/// and client are released.
		/// </summary>
		private void GetAsyncPicture()
		{
			string picturePath=string.Format("{0}?user_id={1}&session_id={2}",
				Core.picturePagePath,mUserID,Core.SessionID);

			Image picture=null;
			WebClient web=new WebClient();
			Stream snimka=null;

			try 
			{
				snimka=web.OpenRead(picturePath);
				picture=Image.FromStream(snimka);

				getPictureCompleteCallback getPictureCompleteCallback=
					new getPictureCompleteCallback(this.GetPictureComplete);
				
			
				// Invoke waits until GetPictureComplete has run on the UI thread, so controls are
				// never touched from this thread.
				this.Invoke(getPictureCompleteCallback,new object[]{picture});
			}
			catch(WebException)
			{
				MessageBox.Show(PICTURE_RETRIVAL_PROBLEM);
			}
			catch(ArgumentException)
			{
				// The answer is not a picture.
				MessageBox.Show(PICTURE_RETRIVAL_PROBLEM);
			}
			catch(InvalidOperationException)
			{
				// The form was closed before the picture arrived.
			}
			finally
			{
				if(snimka!=null)
					snimka.Close();
				web.Dispose();
			}
		}

		private void GetPicture()
		{
			mThread=new Thread(new ThreadStart(GetAsyncPicture));
			// A background thread does not keep the process alive after the last foreground thread
			// ends.
			mThread.IsBackground=true;
			mThread.Start();
		}

		//поставя снимката на формата
		private void GetPictureComplete(Image aPicture)
		{
			PictureBoxUserImage.Image=GetFixedWithPicture(aPicture);
			// The thumbnail is a separate Image, so the downloaded original can be released here.
			aPicture.Dispose();
		}

		/// <summary>
		/// Keeps the aspect ratio at a width of 100: a 400x300 image gives 0.75 and becomes 100x75.
		/// </summary>
		private Image GetFixedWithPicture(Image aRealSizeImage)
		{
			int imageWidth=aRealSizeImage.Width;
			int imageHeight=aRealSizeImage.Height;

			float imageProportion=(float)imageHeight/(float)imageWidth;
			// The cast truncates: for 333x500 the ratio is about 1.5015, giving a height of 150.
			int fixedHeight=(int)(PICTURE_FIXED_WIDTH*imageProportion);
			Image fixedWithImage=aRealSizeImage.GetThumbnailImage(PICTURE_FIXED_WIDTH,fixedHeight,null,IntPtr.Zero);
			return fixedWithImage;
		}
		/// <summary>
		/// Извлича информацията които трябва да се покаже на формата
		/// </summary>
		private void GetUserProfile()
		{
			mFormProxy.GetUserProfile(mUserID,Core.SessionID);
		}
		/// <summary>
		/// Callback метод. Работи в отделна нишка
		/// </summary>
		public void GetUserProfileComplete(GetUserProfileResult aResult)
		{
			// The status is handled before any profile field is read.
			Core.ProceedMethodStatus(aResult.Status);

			// The invariant short date pattern gives the same MM/dd/yyyy text whatever the
			// machine's culture.
			LabelBirthDate.Text=aResult.UserProfile.BirthDate.ToString("d",DateTimeFormatInfo.InvariantInfo);
			LabelName.Text=aResult.UserProfile.FullName;
			LabelGender.Text=aResult.UserProfile.Gender;
			LabelUserName.Text=aResult.UserProfile.UserName;
			LabelTown.Text=aResult.UserProfile.Town;
			LabelVisitorsCount.Text=aResult.UserProfile.VisitoursCount.ToString();
			LabelLastActivity.Text=aResult.UserProfile.LastActivity.ToString();
		}

		private void UserProfileForm_Load(object sender, System.EventArgs e)
		{
			GetUserProfile();
			// The profile request is made first, then the picture download starts on its own
			// thread.
			GetPicture();
		}

		private void ButtonExit_Click(object sender, System.EventArgs e)
		{
			// Stops the download first so it cannot try to deliver a picture to the closed form.
			if(mThread.IsAlive)
				mThread.Abort();
			this.Close();
		}

		/// <summary>
		/// Callback метод. Метод работи в отделна нишка
		/// </summary>
		public void ConnectionLost()
		{
			Core.ConnectionLost();
		}
	}
}
