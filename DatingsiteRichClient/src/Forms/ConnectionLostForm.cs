using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DatingsiteRichClient.Forms
{
	///<summary>
	/// DatingSite ConnectionLostForm class: tells the user that the connection to the server was
	/// lost; Core shows it as a dialog whenever a call to the service fails.
	///</summary>
	public class ConnectionLostForm : System.Windows.Forms.Form
	{
		private const string CONNECTION_LOST_MESSAGE = "Връзката със сървъра беше загубена.";

		private System.Windows.Forms.Label LabelMessage;
		private System.Windows.Forms.Button ButtonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors

		public ConnectionLostForm()
		{
			InitializeComponent();
			LabelMessage.Text = CONNECTION_LOST_MESSAGE;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionLostForm));
			this.LabelMessage = new System.Windows.Forms.Label();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LabelMessage
			// 
			this.LabelMessage.Location = new System.Drawing.Point(16, 16);
			this.LabelMessage.Name = "LabelMessage";
			this.LabelMessage.Size = new System.Drawing.Size(264, 40);
			this.LabelMessage.TabIndex = 0;
			this.LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.FlatStyle = FlatStyle.Popup;
			this.ButtonOK.Location = new System.Drawing.Point(112, 64);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "OK";
			// 
			// ConnectionLostForm
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.CancelButton = this.ButtonOK;
			this.ClientSize = new System.Drawing.Size(296, 102);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.LabelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionLostForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Грешка";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
