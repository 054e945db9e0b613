/*
 * A fixed tool window, centred on screen, with three labels and a Close button. The form never
 * sets any label text itself; the host fills it through the read-only label properties.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows one alert: its name, message and display URL.
	/// </summary>
	public class AlertWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelAlertName;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelDisplayUrl;
		private System.Windows.Forms.Button buttonClose;

		public AlertWindow()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelAlertName = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelDisplayUrl = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelAlertName
			// 
			this.labelAlertName.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold);
			this.labelAlertName.Location = new System.Drawing.Point(12, 9);
			this.labelAlertName.Name = "labelAlertName";
			this.labelAlertName.Size = new System.Drawing.Size(276, 18);
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 31);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(276, 60);
			// 
			// labelDisplayUrl
			// 
			this.labelDisplayUrl.ForeColor = System.Drawing.Color.Blue;
			this.labelDisplayUrl.Location = new System.Drawing.Point(12, 95);
			this.labelDisplayUrl.Name = "labelDisplayUrl";
			this.labelDisplayUrl.Size = new System.Drawing.Size(276, 18);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(213, 125);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// AlertWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "briroTor Alert";
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelDisplayUrl);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.labelAlertName);
			this.Name = "AlertWindow";
			this.ClientSize = new System.Drawing.Size(300, 160);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Like the two properties below, this returns the label itself, so the host writes its
		/// Text directly.
		/// </summary>
		public System.Windows.Forms.Label LabelAlertName
		{
			get { return labelAlertName; }
		}

		public System.Windows.Forms.Label LabelMessage
		{
			get { return labelMessage; }
		}

		public System.Windows.Forms.Label LabelDisplayUrl
		{
			get { return labelDisplayUrl; }
		}

		/// <summary>
		/// Only this button closes the form from inside; nothing else in the form calls Close.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
