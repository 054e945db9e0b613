/*
 * A text box, an Add button, the allow list box and a Remove button. The buttons only raise
 * AddClick and RemoveClick; the host reads TextBoxSite and ListBoxAllow and changes their
 * contents.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises AddClick and RemoveClick for the host, which keeps the allow list.
	/// </summary>
	public class PanelAllowSites : System.Windows.Forms.UserControl
	{
		public event System.EventHandler AddClick;
		public event System.EventHandler RemoveClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox textBoxSite;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.ListBox listBoxAllow;
		private System.Windows.Forms.Button buttonRemove;

		public PanelAllowSites()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.textBoxSite = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.listBoxAllow = new System.Windows.Forms.ListBox();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Allow Sites";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxSite
			// 
			this.textBoxSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSite.Location = new System.Drawing.Point(7, 28);
			this.textBoxSite.Name = "textBoxSite";
			this.textBoxSite.Size = new System.Drawing.Size(357, 20);
			this.textBoxSite.TabIndex = 0;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdd.Location = new System.Drawing.Point(370, 26);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// listBoxAllow
			// 
			this.listBoxAllow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxAllow.Location = new System.Drawing.Point(7, 55);
			this.listBoxAllow.Name = "listBoxAllow";
			this.listBoxAllow.Size = new System.Drawing.Size(438, 251);
			this.listBoxAllow.TabIndex = 2;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemove.Location = new System.Drawing.Point(370, 312);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// PanelAllowSites
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.listBoxAllow);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.textBoxSite);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelAllowSites";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Module1 inserts a new site at the count of non-empty native entries and removes by
		/// SelectedIndex. So the box's order has to match the native lists entry for entry.
		/// </summary>
		public System.Windows.Forms.ListBox ListBoxAllow
		{
			get { return listBoxAllow; }
		}

		/// <summary>
		/// The site the host adds on AddClick.
		/// </summary>
		public System.Windows.Forms.TextBox TextBoxSite
		{
			get { return textBoxSite; }
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Copying the event to a local first means that if the last subscriber is removed
			// between the check and the call, the call still has a delegate to use rather than
			// null.
			System.EventHandler handler = AddClick;
			if (null != handler)
				handler(sender, e);
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = RemoveClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
