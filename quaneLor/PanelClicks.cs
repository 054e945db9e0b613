/*
 * Shows a click balance and a Refresh button whose click is passed on as RefreshClick. The panel
 * does not work out the balance itself; LabelBalance starts empty and shows whatever text the host
 * writes into it.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises RefreshClick for the host, which shows the balance in LabelBalance.
	/// </summary>
	public class PanelClicks : System.Windows.Forms.UserControl
	{
		public event System.EventHandler RefreshClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelBalanceCaption;
		private System.Windows.Forms.Label labelBalance;
		private System.Windows.Forms.Button buttonRefresh;

		public PanelClicks()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelBalanceCaption = new System.Windows.Forms.Label();
			this.labelBalance = new System.Windows.Forms.Label();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Click Balance";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelBalanceCaption
			// 
			this.labelBalanceCaption.Location = new System.Drawing.Point(7, 39);
			this.labelBalanceCaption.Name = "labelBalanceCaption";
			this.labelBalanceCaption.Size = new System.Drawing.Size(110, 17);
			this.labelBalanceCaption.Text = "Clicks remaining:";
			// 
			// labelBalance
			// 
			this.labelBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.labelBalance.Location = new System.Drawing.Point(120, 40);
			this.labelBalance.Name = "labelBalance";
			this.labelBalance.Size = new System.Drawing.Size(325, 17);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonRefresh.Location = new System.Drawing.Point(370, 312);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonRefresh.TabIndex = 0;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// PanelClicks
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonRefresh);
			this.Controls.Add(this.labelBalance);
			this.Controls.Add(this.labelBalanceCaption);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelClicks";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public System.Windows.Forms.Label LabelBalance
		{
			get { return labelBalance; }
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			// The handler receives the Refresh button, not the panel, as sender.
			System.EventHandler handler = RefreshClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
