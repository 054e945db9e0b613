/*
 * A bordered, fixed-layout panel with a title, the product name and an empty version label. The
 * host fills the version label through LabelVersion.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the product and the version that the host writes into LabelVersion.
	/// </summary>
	public class PanelAbout : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelVersion;

		public PanelAbout()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "About briroTor";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelProduct
			// 
			this.labelProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.labelProduct.Location = new System.Drawing.Point(7, 40);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(438, 20);
			this.labelProduct.Text = "briroTor Tracking Plus";
			// 
			// labelVersion
			// 
			this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.labelVersion.Location = new System.Drawing.Point(7, 64);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(438, 20);
			// 
			// PanelAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelAbout";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Nothing in this class sets this label's text, so it stays empty until the host writes
		/// it.
		/// </summary>
		public System.Windows.Forms.Label LabelVersion
		{
			get { return labelVersion; }
		}
	}
}
