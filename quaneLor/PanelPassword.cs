/*
 * Shows three masked text boxes for the current, new and confirmed password, plus a Save button
 * that raises SaveClick. The panel never compares the new password with the confirmation. That
 * check, and reading the values through the three properties, are left to the SaveClick handler.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises SaveClick for the host, which sends the new password.
	/// </summary>
	public class PanelPassword : System.Windows.Forms.UserControl
	{
		public event System.EventHandler SaveClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelCurrent;
		private System.Windows.Forms.TextBox textBoxCurrent;
		private System.Windows.Forms.Label labelNew;
		private System.Windows.Forms.TextBox textBoxNew;
		private System.Windows.Forms.Label labelConfirm;
		private System.Windows.Forms.TextBox textBoxConfirm;
		private System.Windows.Forms.Button buttonSave;

		public PanelPassword()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// UseSystemPasswordChar masks all three boxes with the system's password character.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelCurrent = new System.Windows.Forms.Label();
			this.textBoxCurrent = new System.Windows.Forms.TextBox();
			this.labelNew = new System.Windows.Forms.Label();
			this.textBoxNew = new System.Windows.Forms.TextBox();
			this.labelConfirm = new System.Windows.Forms.Label();
			this.textBoxConfirm = new System.Windows.Forms.TextBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Password";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCurrent
			// 
			this.labelCurrent.Location = new System.Drawing.Point(7, 30);
			this.labelCurrent.Name = "labelCurrent";
			this.labelCurrent.Size = new System.Drawing.Size(110, 17);
			this.labelCurrent.Text = "Current password:";
			// 
			// textBoxCurrent
			// 
			this.textBoxCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxCurrent.UseSystemPasswordChar = true;
			this.textBoxCurrent.Location = new System.Drawing.Point(120, 28);
			this.textBoxCurrent.Name = "textBoxCurrent";
			this.textBoxCurrent.Size = new System.Drawing.Size(325, 20);
			this.textBoxCurrent.TabIndex = 0;
			// 
			// labelNew
			// 
			this.labelNew.Location = new System.Drawing.Point(7, 56);
			this.labelNew.Name = "labelNew";
			this.labelNew.Size = new System.Drawing.Size(110, 17);
			this.labelNew.Text = "New password:";
			// 
			// textBoxNew
			// 
			this.textBoxNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxNew.UseSystemPasswordChar = true;
			this.textBoxNew.Location = new System.Drawing.Point(120, 54);
			this.textBoxNew.Name = "textBoxNew";
			this.textBoxNew.Size = new System.Drawing.Size(325, 20);
			this.textBoxNew.TabIndex = 1;
			// 
			// labelConfirm
			// 
			this.labelConfirm.Location = new System.Drawing.Point(7, 82);
			this.labelConfirm.Name = "labelConfirm";
			this.labelConfirm.Size = new System.Drawing.Size(110, 17);
			this.labelConfirm.Text = "Confirm:";
			// 
			// textBoxConfirm
			// 
			this.textBoxConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxConfirm.UseSystemPasswordChar = true;
			this.textBoxConfirm.Location = new System.Drawing.Point(120, 80);
			this.textBoxConfirm.Name = "textBoxConfirm";
			this.textBoxConfirm.Size = new System.Drawing.Size(325, 20);
			this.textBoxConfirm.TabIndex = 2;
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
			// PanelPassword
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.textBoxConfirm);
			this.Controls.Add(this.labelConfirm);
			this.Controls.Add(this.textBoxNew);
			this.Controls.Add(this.labelNew);
			this.Controls.Add(this.textBoxCurrent);
			this.Controls.Add(this.labelCurrent);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelPassword";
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

		public System.Windows.Forms.TextBox TextBoxConfirm
		{
			get { return textBoxConfirm; }
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The local copy keeps the null check and the call on the same delegate instance.
			System.EventHandler handler = SaveClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
