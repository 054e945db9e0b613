/*
 * Collects a friend's email, name and a message and passes the Send and Reset clicks to the host
 * as events. Neither button changes the fields here, so clearing them on ResetClick is up to the
 * host, which reaches the boxes through the three properties.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises SendClick and ResetClick for the host, which sends the invitation.
	/// </summary>
	public class PanelInvite : System.Windows.Forms.UserControl
	{
		public event System.EventHandler SendClick;
		public event System.EventHandler ResetClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelFriendEmail;
		private System.Windows.Forms.TextBox textBoxFriendEmail;
		private System.Windows.Forms.Label labelFriendName;
		private System.Windows.Forms.TextBox textBoxFriendName;
		private System.Windows.Forms.Label labelMessage;
		/// <summary>
		/// Multiline and 120 high so a longer message fits; its top at 80 plus 120 ends at 200,
		/// above the buttons at 312.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonSend;

		public PanelInvite()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelFriendEmail = new System.Windows.Forms.Label();
			this.textBoxFriendEmail = new System.Windows.Forms.TextBox();
			this.labelFriendName = new System.Windows.Forms.Label();
			this.textBoxFriendName = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonSend = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Invite a Friend";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelFriendEmail
			// 
			this.labelFriendEmail.Location = new System.Drawing.Point(7, 30);
			this.labelFriendEmail.Name = "labelFriendEmail";
			this.labelFriendEmail.Size = new System.Drawing.Size(110, 17);
			this.labelFriendEmail.Text = "Friend's email:";
			// 
			// textBoxFriendEmail
			// 
			this.textBoxFriendEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxFriendEmail.Location = new System.Drawing.Point(120, 28);
			this.textBoxFriendEmail.Name = "textBoxFriendEmail";
			this.textBoxFriendEmail.Size = new System.Drawing.Size(325, 20);
			this.textBoxFriendEmail.TabIndex = 0;
			// 
			// labelFriendName
			// 
			this.labelFriendName.Location = new System.Drawing.Point(7, 56);
			this.labelFriendName.Name = "labelFriendName";
			this.labelFriendName.Size = new System.Drawing.Size(110, 17);
			this.labelFriendName.Text = "Friend's name:";
			// 
			// textBoxFriendName
			// 
			this.textBoxFriendName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxFriendName.Location = new System.Drawing.Point(120, 54);
			this.textBoxFriendName.Name = "textBoxFriendName";
			this.textBoxFriendName.Size = new System.Drawing.Size(325, 20);
			this.textBoxFriendName.TabIndex = 1;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(7, 82);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(110, 17);
			this.labelMessage.Text = "Message:";
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Location = new System.Drawing.Point(120, 80);
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.Size = new System.Drawing.Size(325, 120);
			this.textBoxMessage.TabIndex = 2;
			// 
			// buttonReset
			// 
			this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonReset.Location = new System.Drawing.Point(289, 312);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.TabIndex = 3;
			this.buttonReset.Text = "Reset";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// buttonSend
			// 
			this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonSend.Location = new System.Drawing.Point(370, 312);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(75, 23);
			this.buttonSend.TabIndex = 4;
			this.buttonSend.Text = "Send";
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// PanelInvite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.textBoxMessage);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.textBoxFriendName);
			this.Controls.Add(this.labelFriendName);
			this.Controls.Add(this.textBoxFriendEmail);
			this.Controls.Add(this.labelFriendEmail);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelInvite";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public System.Windows.Forms.TextBox TextBoxFriendEmail
		{
			get { return textBoxFriendEmail; }
		}

		public System.Windows.Forms.TextBox TextBoxFriendName
		{
			get { return textBoxFriendName; }
		}

		public System.Windows.Forms.TextBox TextBoxMessage
		{
			get { return textBoxMessage; }
		}

		private void buttonSend_Click(object sender, System.EventArgs e)
		{
			// With no subscriber a click does nothing; handlers get the clicked button, not the
			// panel, as sender.
			System.EventHandler handler = SendClick;
			if (null != handler)
				handler(sender, e);
		}

		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = ResetClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
