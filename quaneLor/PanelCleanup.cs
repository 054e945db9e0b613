/*
 * Hosts a user control for choosing Internet Explorer and/or Firefox/Navigator cleanup, with a
 * three-column list of found items and a progress bar. It does no scanning or deleting itself: the
 * Scan Only and Clean buttons only raise ScanOnlyClick and CleanClick. The host reads the
 * checkboxes, fills the list and drives the progress bar through the public properties. Both
 * buttons start disabled, and DisableButtons and EnableButtons let the host lock and restore them
 * around a run.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class PanelCleanup : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised by the Clean button with the button as sender; nothing is raised if no handler is
		/// attached.
		/// </summary>
		public event System.EventHandler CleanClick;
		public event System.EventHandler ScanOnlyClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.CheckBox checkBoxIE;
		private System.Windows.Forms.CheckBox checkBoxMozilla;
		private System.Windows.Forms.ListView listViewCleanup;
		private System.Windows.Forms.Button buttonClean;
		private System.Windows.Forms.Button buttonScanOnly;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.ColumnHeader columnHeaderObjectType;
		private System.Windows.Forms.ColumnHeader columnHeaderUrl;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public PanelCleanup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelTitle = new System.Windows.Forms.Label();
            this.checkBoxIE = new System.Windows.Forms.CheckBox();
            this.checkBoxMozilla = new System.Windows.Forms.CheckBox();
            this.listViewCleanup = new System.Windows.Forms.ListView();
            this.columnHeaderObjectType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUrl = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.buttonClean = new System.Windows.Forms.Button();
            this.buttonScanOnly = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(442, 23);
            this.labelTitle.TabIndex = 5;
            this.labelTitle.Text = "Cookie and Cache Cleanup";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxIE
            // 
            this.checkBoxIE.AutoSize = true;
            this.checkBoxIE.Location = new System.Drawing.Point(7, 26);
            this.checkBoxIE.Name = "checkBoxIE";
            this.checkBoxIE.Size = new System.Drawing.Size(103, 17);
            this.checkBoxIE.TabIndex = 0;
            this.checkBoxIE.Text = "Internet Explorer";
            this.toolTip1.SetToolTip(this.checkBoxIE, "Check here for Internet Explorer cookies and cache.");
            this.checkBoxIE.UseVisualStyleBackColor = true;
            this.checkBoxIE.CheckedChanged += new System.EventHandler(this.checkBoxIE_CheckedChanged);
            // 
            // checkBoxMozilla
            // 
            this.checkBoxMozilla.AutoSize = true;
            this.checkBoxMozilla.Location = new System.Drawing.Point(133, 26);
            this.checkBoxMozilla.Name = "checkBoxMozilla";
            this.checkBoxMozilla.Size = new System.Drawing.Size(127, 17);
            this.checkBoxMozilla.TabIndex = 1;
            this.checkBoxMozilla.Text = "Firefox and Navigator";
            this.toolTip1.SetToolTip(this.checkBoxMozilla, "Check here for Firefox and Navigator cookies");
            this.checkBoxMozilla.UseVisualStyleBackColor = true;
            this.checkBoxMozilla.CheckedChanged += new System.EventHandler(this.checkBoxMozilla_CheckedChanged);
            // 
            // listViewCleanup
            // 
            this.listViewCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCleanup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderObjectType,
            this.columnHeaderUrl,
            this.columnHeaderSize});
            this.listViewCleanup.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCleanup.Location = new System.Drawing.Point(7, 49);
            this.listViewCleanup.Name = "listViewCleanup";
            this.listViewCleanup.Size = new System.Drawing.Size(438, 254);
            this.listViewCleanup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewCleanup.TabIndex = 2;
            this.toolTip1.SetToolTip(this.listViewCleanup, "This list shows the items that will be removed by the Clean.");
            this.listViewCleanup.UseCompatibleStateImageBehavior = false;
            this.listViewCleanup.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderObjectType
            // 
            this.columnHeaderObjectType.Text = "Object Type";
            this.columnHeaderObjectType.Width = 76;
            // 
            // columnHeaderUrl
            // 
            this.columnHeaderUrl.Text = "URL";
            this.columnHeaderUrl.Width = 284;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 72;
            // 
            // buttonClean
            // 
            this.buttonClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClean.Enabled = false;
            this.buttonClean.Location = new System.Drawing.Point(370, 309);
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.Size = new System.Drawing.Size(75, 23);
            this.buttonClean.TabIndex = 4;
            this.buttonClean.Text = "Clean";
            this.toolTip1.SetToolTip(this.buttonClean, "Click here to immediately clean cookies and cache.");
            this.buttonClean.UseVisualStyleBackColor = true;
            this.buttonClean.Click += new System.EventHandler(this.buttonClean_Click);
            // 
            // buttonScanOnly
            // 
            this.buttonScanOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonScanOnly.Enabled = false;
            this.buttonScanOnly.Location = new System.Drawing.Point(289, 309);
            this.buttonScanOnly.Name = "buttonScanOnly";
            this.buttonScanOnly.Size = new System.Drawing.Size(75, 23);
            this.buttonScanOnly.TabIndex = 3;
            this.buttonScanOnly.Text = "Scan Only";
            this.toolTip1.SetToolTip(this.buttonScanOnly, "Click here to create a list of items to be cleaned.");
            this.buttonScanOnly.UseVisualStyleBackColor = true;
            this.buttonScanOnly.Click += new System.EventHandler(this.buttonScanOnly_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(7, 309);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(253, 23);
            this.progressBar.TabIndex = 11;
            // 
            // PanelCleanup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonScanOnly);
            this.Controls.Add(this.buttonClean);
            this.Controls.Add(this.listViewCleanup);
            this.Controls.Add(this.checkBoxMozilla);
            this.Controls.Add(this.checkBoxIE);
            this.Controls.Add(this.labelTitle);
            this.Name = "PanelCleanup";
            this.Size = new System.Drawing.Size(450, 354);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returns the control itself, not a copy, so the host reads Checked directly and can
		/// change it.
		/// </summary>
		public System.Windows.Forms.CheckBox CheckBoxIE
		{
			get { return checkBoxIE; }
		}

		public System.Windows.Forms.CheckBox CheckBoxMozilla
		{
			get { return checkBoxMozilla; }
		}

		public System.Windows.Forms.ListView ListViewCleanup
		{
			get { return listViewCleanup; }
		}

		public System.Windows.Forms.ProgressBar ProgressBarClean
		{
			get { return progressBar; }
		}

		public void DisableButtons()
		{
			buttonClean.Enabled = false;
			buttonScanOnly.Enabled = false;
		}

		/// <summary>
		/// Recomputes both buttons from the checkboxes rather than simply re-enabling them.
		/// </summary>
		public void EnableButtons()
		{
			// If both checkboxes are unchecked, both buttons are disabled; with either one
			// checked, both are enabled.
			if (	checkBoxIE.Checked == false
					&&
					checkBoxMozilla.Checked == false)
				buttonClean.Enabled = false;
			else
				buttonClean.Enabled = true;


            if (checkBoxIE.Checked == false
                    &&
                    checkBoxMozilla.Checked == false)
                buttonScanOnly.Enabled = false;
            else
                buttonScanOnly.Enabled = true;

		}

		/// <summary>
		/// Each toggle calls EnableButtons, so ticking a box while buttons are disabled by
		/// DisableButtons turns them back on.
		/// </summary>
		private void checkBoxIE_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void checkBoxMozilla_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void buttonScanOnly_Click(object sender, System.EventArgs e)
		{
			// The delegate is copied to a local first so that a handler removed between the null
			// check and the call cannot cause a null invocation.
			System.EventHandler handler = ScanOnlyClick;
			if (null != handler) 
				handler(sender, e);
		}

		private void buttonClean_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = CleanClick;
			if (null != handler) 
				handler(sender, e);
		}
	}
}
