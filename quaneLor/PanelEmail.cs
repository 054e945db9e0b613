/*
 * Collects a new email address and password and passes the Save click to the host, which also
 * fills in the current address. That box is read-only, so the user can see the address but not
 * edit it, and the password box masks what is typed.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises SaveClick for the host, which sends the new address.
	/// </summary>
	public class PanelEmail : System.Windows.Forms.UserControl
	{
		public event System.EventHandler SaveClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelCurrent;
		private System.Windows.Forms.TextBox textBoxCurrent;
		private System.Windows.Forms.Label labelNew;
		private System.Windows.Forms.TextBox textBoxNew;
		private System.Windows.Forms.Label labelPassword;
		/// <summary>
		/// UseSystemPasswordChar masks the text on screen only; the host still reads it as typed
		/// through TextBoxPassword.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonSave;

		public PanelEmail()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelCurrent = new System.Windows.Forms.Label();
			this.textBoxCurrent = new System.Windows.Forms.TextBox();
			this.labelNew = new System.Windows.Forms.Label();
			this.textBoxNew = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Email Address";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCurrent
			// 
			this.labelCurrent.Location = new System.Drawing.Point(7, 30);
			this.labelCurrent.Name = "labelCurrent";
			this.labelCurrent.Size = new System.Drawing.Size(110, 17);
			this.labelCurrent.Text = "Current address:";
			// 
			// textBoxCurrent
			// 
			this.textBoxCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxCurrent.Location = new System.Drawing.Point(120, 28);
			this.textBoxCurrent.Name = "textBoxCurrent";
			this.textBoxCurrent.Size = new System.Drawing.Size(325, 20);
			this.textBoxCurrent.TabIndex = 0;
			this.textBoxCurrent.ReadOnly = true;
			// 
			// labelNew
			// 
			this.labelNew.Location = new System.Drawing.Point(7, 56);
			this.labelNew.Name = "labelNew";
			this.labelNew.Size = new System.Drawing.Size(110, 17);
			this.labelNew.Text = "New address:";
			// 
			// textBoxNew
			// 
			this.textBoxNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxNew.Location = new System.Drawing.Point(120, 54);
			this.textBoxNew.Name = "textBoxNew";
			this.textBoxNew.Size = new System.Drawing.Size(325, 20);
			this.textBoxNew.TabIndex = 1;
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(7, 82);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(110, 17);
			this.labelPassword.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxPassword.UseSystemPasswordChar = true;
			this.textBoxPassword.Location = new System.Drawing.Point(120, 80);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(325, 20);
			this.textBoxPassword.TabIndex = 2;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonSave.Location = new System.Drawing.Point(370, 312);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 3;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// PanelEmail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxNew);
			this.Controls.Add(this.labelNew);
			this.Controls.Add(this.textBoxCurrent);
			this.Controls.Add(this.labelCurrent);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelEmail";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public System.Windows.Forms.TextBox TextBoxCurrent
		{
			get { return textBoxCurrent; }
		}

		public System.Windows.Forms.TextBox TextBoxNew
		{
			get { return textBoxNew; }
		}

		public System.Windows.Forms.TextBox TextBoxPassword
		{
			get { return textBoxPassword; }
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Handlers receive the Save button, not the panel, as sender.
			System.EventHandler handler = SaveClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
