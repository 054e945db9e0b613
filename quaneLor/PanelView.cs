/*
 * Shows a list with Alert, Status and Clicks columns and three buttons, each of which raises one
 * event. No rows are added in this class; the host fills ListViewAlerts and reads its selection
 * when an event arrives.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises RefreshClick, DeleteClick and PauseResumeClick for the host, which lists the alerts.
	/// </summary>
	public class PanelView : System.Windows.Forms.UserControl
	{
		public event System.EventHandler RefreshClick;
		public event System.EventHandler DeleteClick;
		public event System.EventHandler PauseResumeClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.ColumnHeader columnHeaderAlert;
		private System.Windows.Forms.ColumnHeader columnHeaderStatus;
		private System.Windows.Forms.ColumnHeader columnHeaderClicks;
		/// <summary>
		/// With MultiSelect off and FullRowSelect on, at most one whole row can be selected at a
		/// time. HideSelection is off so that row stays highlighted while focus moves to a button.
		/// </summary>
		private System.Windows.Forms.ListView listViewAlerts;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Button buttonPauseResume;
		private System.Windows.Forms.Button buttonDelete;

		public PanelView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// The three column widths add up to 430 pixels, within the list's 438-pixel width.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.columnHeaderAlert = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderClicks = new System.Windows.Forms.ColumnHeader();
			this.listViewAlerts = new System.Windows.Forms.ListView();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.buttonPauseResume = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Manage Alerts";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnHeaderAlert
			// 
			this.columnHeaderAlert.Text = "Alert";
			this.columnHeaderAlert.Width = 260;
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "Status";
			this.columnHeaderStatus.Width = 90;
			// 
			// columnHeaderClicks
			// 
			this.columnHeaderClicks.Text = "Clicks";
			this.columnHeaderClicks.Width = 80;
			// 
			// listViewAlerts
			// 
			this.listViewAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.listViewAlerts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderAlert,
			this.columnHeaderStatus,
			this.columnHeaderClicks});
			this.listViewAlerts.FullRowSelect = true;
			this.listViewAlerts.HideSelection = false;
			this.listViewAlerts.MultiSelect = false;
			this.listViewAlerts.View = System.Windows.Forms.View.Details;
			this.listViewAlerts.Location = new System.Drawing.Point(7, 28);
			this.listViewAlerts.Name = "listViewAlerts";
			this.listViewAlerts.Size = new System.Drawing.Size(438, 278);
			this.listViewAlerts.TabIndex = 0;
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonRefresh.Location = new System.Drawing.Point(188, 312);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonRefresh.TabIndex = 1;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// buttonPauseResume
			// 
			this.buttonPauseResume.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonPauseResume.Location = new System.Drawing.Point(269, 312);
			this.buttonPauseResume.Name = "buttonPauseResume";
			this.buttonPauseResume.Size = new System.Drawing.Size(95, 23);
			this.buttonPauseResume.TabIndex = 2;
			this.buttonPauseResume.Text = "Pause/Resume";
			this.buttonPauseResume.Click += new System.EventHandler(this.buttonPauseResume_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonDelete.Location = new System.Drawing.Point(370, 312);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// PanelView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonPauseResume);
			this.Controls.Add(this.buttonRefresh);
			this.Controls.Add(this.listViewAlerts);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelView";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public System.Windows.Forms.ListView ListViewAlerts
		{
			get { return listViewAlerts; }
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = RefreshClick;
			if (null != handler)
				handler(sender, e);
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// The event fires even when no row is selected, so the handler has to cope with an
			// empty SelectedItems.
			System.EventHandler handler = DeleteClick;
			if (null != handler)
				handler(sender, e);
		}

		private void buttonPauseResume_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = PauseResumeClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
