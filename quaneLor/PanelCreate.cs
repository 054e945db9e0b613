/*
 * Lays out the fields for a new alert, hands each to the host through a read-only property, and
 * passes the Test Alert and Create clicks on as events. While the keywords box has the focus, a
 * borderless tips window sits just below it: Enter sets its owner and position and shows it, Leave
 * hides it, and AlignSuggestionsBox moves it again. The tips window lasts as long as the panel and
 * is disposed with it.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises TestAlertClick and CreateButtonClick for the host, which fills the language and country lists.
	/// </summary>
	public class PanelCreate : System.Windows.Forms.UserControl
	{
		public event System.EventHandler TestAlertClick;
		public event System.EventHandler CreateButtonClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelAlertName;
		private System.Windows.Forms.TextBox textBoxAlertName;
		private System.Windows.Forms.Label labelLanguage;
		/// <summary>
		/// Set to DropDownList below, so the user can only pick items the host has put in the list
		/// and cannot type a value.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxLanguage;
		private System.Windows.Forms.Label labelKeywords;
		private System.Windows.Forms.TextBox textBoxKeywords;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.Label labelDisplayUrl;
		private System.Windows.Forms.TextBox textBoxDisplayUrl;
		private System.Windows.Forms.Label labelDestinationUrl;
		private System.Windows.Forms.TextBox textBoxDestinationUrl;
		private System.Windows.Forms.Label labelCountry;
		private System.Windows.Forms.ComboBox comboBoxCountry;
		private System.Windows.Forms.Label labelMaxClicks;
		private System.Windows.Forms.TextBox textBoxMaxClicks;
		private System.Windows.Forms.Label labelStartDate;
		private System.Windows.Forms.DateTimePicker dateTimeStartDate;
		private System.Windows.Forms.Button buttonTestAlert;
		private System.Windows.Forms.Button buttonCreate;
		/// <summary>
		/// Created with the panel, before InitializeComponent runs, and kept out of Controls as its
		/// own top-level window, so Dispose below has to free it.
		/// </summary>
		private SuggestionsBox suggestionsBox = new SuggestionsBox();

		public PanelCreate()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelAlertName = new System.Windows.Forms.Label();
			this.textBoxAlertName = new System.Windows.Forms.TextBox();
			this.labelLanguage = new System.Windows.Forms.Label();
			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.labelKeywords = new System.Windows.Forms.Label();
			this.textBoxKeywords = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.labelDisplayUrl = new System.Windows.Forms.Label();
			this.textBoxDisplayUrl = new System.Windows.Forms.TextBox();
			this.labelDestinationUrl = new System.Windows.Forms.Label();
			this.textBoxDestinationUrl = new System.Windows.Forms.TextBox();
			this.labelCountry = new System.Windows.Forms.Label();
			this.comboBoxCountry = new System.Windows.Forms.ComboBox();
			this.labelMaxClicks = new System.Windows.Forms.Label();
			this.textBoxMaxClicks = new System.Windows.Forms.TextBox();
			this.labelStartDate = new System.Windows.Forms.Label();
			this.dateTimeStartDate = new System.Windows.Forms.DateTimePicker();
			this.buttonTestAlert = new System.Windows.Forms.Button();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Create an Alert";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelAlertName
			// 
			this.labelAlertName.Location = new System.Drawing.Point(7, 30);
			this.labelAlertName.Name = "labelAlertName";
			this.labelAlertName.Size = new System.Drawing.Size(110, 17);
			this.labelAlertName.Text = "Alert name:";
			// 
			// textBoxAlertName
			// 
			this.textBoxAlertName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxAlertName.Location = new System.Drawing.Point(120, 28);
			this.textBoxAlertName.Name = "textBoxAlertName";
			this.textBoxAlertName.Size = new System.Drawing.Size(325, 20);
			this.textBoxAlertName.TabIndex = 0;
			// 
			// labelLanguage
			// 
			this.labelLanguage.Location = new System.Drawing.Point(7, 56);
			this.labelLanguage.Name = "labelLanguage";
			this.labelLanguage.Size = new System.Drawing.Size(110, 17);
			this.labelLanguage.Text = "Language:";
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLanguage.Location = new System.Drawing.Point(120, 54);
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			this.comboBoxLanguage.Size = new System.Drawing.Size(160, 21);
			this.comboBoxLanguage.TabIndex = 1;
			// 
			// labelKeywords
			// 
			this.labelKeywords.Location = new System.Drawing.Point(7, 82);
			this.labelKeywords.Name = "labelKeywords";
			this.labelKeywords.Size = new System.Drawing.Size(110, 17);
			this.labelKeywords.Text = "Keywords:";
			// 
			// textBoxKeywords
			// 
			this.textBoxKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxKeywords.Location = new System.Drawing.Point(120, 80);
			this.textBoxKeywords.Name = "textBoxKeywords";
			this.textBoxKeywords.Size = new System.Drawing.Size(325, 20);
			this.textBoxKeywords.TabIndex = 2;
			this.textBoxKeywords.Enter += new System.EventHandler(this.textBoxKeywords_Enter);
			this.textBoxKeywords.Leave += new System.EventHandler(this.textBoxKeywords_Leave);
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(7, 108);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(110, 17);
			this.labelMessage.Text = "Message:";
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Location = new System.Drawing.Point(120, 106);
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.Size = new System.Drawing.Size(325, 46);
			this.textBoxMessage.TabIndex = 3;
			// 
			// labelDisplayUrl
			// 
			this.labelDisplayUrl.Location = new System.Drawing.Point(7, 160);
			this.labelDisplayUrl.Name = "labelDisplayUrl";
			this.labelDisplayUrl.Size = new System.Drawing.Size(110, 17);
			this.labelDisplayUrl.Text = "Display URL:";
			// 
			// textBoxDisplayUrl
			// 
			this.textBoxDisplayUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxDisplayUrl.Location = new System.Drawing.Point(120, 158);
			this.textBoxDisplayUrl.Name = "textBoxDisplayUrl";
			this.textBoxDisplayUrl.Size = new System.Drawing.Size(325, 20);
			this.textBoxDisplayUrl.TabIndex = 4;
			// 
			// labelDestinationUrl
			// 
			this.labelDestinationUrl.Location = new System.Drawing.Point(7, 186);
			this.labelDestinationUrl.Name = "labelDestinationUrl";
			this.labelDestinationUrl.Size = new System.Drawing.Size(110, 17);
			this.labelDestinationUrl.Text = "Destination URL:";
			// 
			// textBoxDestinationUrl
			// 
			this.textBoxDestinationUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxDestinationUrl.Location = new System.Drawing.Point(120, 184);
			this.textBoxDestinationUrl.Name = "textBoxDestinationUrl";
			this.textBoxDestinationUrl.Size = new System.Drawing.Size(325, 20);
			this.textBoxDestinationUrl.TabIndex = 5;
			// 
			// labelCountry
			// 
			this.labelCountry.Location = new System.Drawing.Point(7, 212);
			this.labelCountry.Name = "labelCountry";
			this.labelCountry.Size = new System.Drawing.Size(110, 17);
			this.labelCountry.Text = "Country:";
			// 
			// comboBoxCountry
			// 
			this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountry.Location = new System.Drawing.Point(120, 210);
			this.comboBoxCountry.Name = "comboBoxCountry";
			this.comboBoxCountry.Size = new System.Drawing.Size(160, 21);
			this.comboBoxCountry.TabIndex = 6;
			// 
			// labelMaxClicks
			// 
			this.labelMaxClicks.Location = new System.Drawing.Point(7, 238);
			this.labelMaxClicks.Name = "labelMaxClicks";
			this.labelMaxClicks.Size = new System.Drawing.Size(110, 17);
			this.labelMaxClicks.Text = "Maximum clicks:";
			// 
			// textBoxMaxClicks
			// 
			this.textBoxMaxClicks.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.textBoxMaxClicks.Location = new System.Drawing.Point(120, 236);
			this.textBoxMaxClicks.Name = "textBoxMaxClicks";
			this.textBoxMaxClicks.Size = new System.Drawing.Size(80, 20);
			this.textBoxMaxClicks.TabIndex = 7;
			// 
			// labelStartDate
			// 
			this.labelStartDate.Location = new System.Drawing.Point(7, 264);
			this.labelStartDate.Name = "labelStartDate";
			this.labelStartDate.Size = new System.Drawing.Size(110, 17);
			this.labelStartDate.Text = "Start date:";
			// 
			// dateTimeStartDate
			// 
			this.dateTimeStartDate.Location = new System.Drawing.Point(120, 262);
			this.dateTimeStartDate.Name = "dateTimeStartDate";
			this.dateTimeStartDate.Size = new System.Drawing.Size(200, 20);
			this.dateTimeStartDate.TabIndex = 8;
			// 
			// buttonTestAlert
			// 
			this.buttonTestAlert.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonTestAlert.Location = new System.Drawing.Point(289, 312);
			this.buttonTestAlert.Name = "buttonTestAlert";
			this.buttonTestAlert.Size = new System.Drawing.Size(75, 23);
			this.buttonTestAlert.TabIndex = 9;
			this.buttonTestAlert.Text = "Test Alert";
			this.buttonTestAlert.Click += new System.EventHandler(this.buttonTestAlert_Click);
			// 
			// buttonCreate
			// 
			this.buttonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonCreate.Location = new System.Drawing.Point(370, 312);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(75, 23);
			this.buttonCreate.TabIndex = 10;
			this.buttonCreate.Text = "Create";
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// PanelCreate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.buttonTestAlert);
			this.Controls.Add(this.dateTimeStartDate);
			this.Controls.Add(this.labelStartDate);
			this.Controls.Add(this.textBoxMaxClicks);
			this.Controls.Add(this.labelMaxClicks);
			this.Controls.Add(this.comboBoxCountry);
			this.Controls.Add(this.labelCountry);
			this.Controls.Add(this.textBoxDestinationUrl);
			this.Controls.Add(this.labelDestinationUrl);
			this.Controls.Add(this.textBoxDisplayUrl);
			this.Controls.Add(this.labelDisplayUrl);
			this.Controls.Add(this.textBoxMessage);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.textBoxKeywords);
			this.Controls.Add(this.labelKeywords);
			this.Controls.Add(this.comboBoxLanguage);
			this.Controls.Add(this.labelLanguage);
			this.Controls.Add(this.textBoxAlertName);
			this.Controls.Add(this.labelAlertName);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelCreate";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public System.Windows.Forms.TextBox TextBoxAlertName
		{
			get { return textBoxAlertName; }
		}

		public System.Windows.Forms.ComboBox ComboBoxLanguage
		{
			get { return comboBoxLanguage; }
		}

		public System.Windows.Forms.TextBox TextBoxKeywords
		{
			get { return textBoxKeywords; }
		}

		public System.Windows.Forms.TextBox TextBoxMessage
		{
			get { return textBoxMessage; }
		}

		public System.Windows.Forms.TextBox TextBoxDisplayUrl
		{
			get { return textBoxDisplayUrl; }
		}

		public System.Windows.Forms.TextBox TextBoxDestinationUrl
		{
			get { return textBoxDestinationUrl; }
		}

		public System.Windows.Forms.ComboBox ComboBoxCountry
		{
			get { return comboBoxCountry; }
		}

		public System.Windows.Forms.TextBox TextBoxMaxClicks
		{
			get { return textBoxMaxClicks; }
		}

		public System.Windows.Forms.Button ButtonCreate
		{
			get { return buttonCreate; }
		}

		public System.Windows.Forms.Button ButtonTestAlert
		{
			get { return buttonTestAlert; }
		}

		public System.Windows.Forms.DateTimePicker DateTimeStartDate
		{
			get { return dateTimeStartDate; }
		}

		/// <summary>
		/// Keeps the keyword suggestions box just under TextBoxKeywords; the host calls this when
		/// the window moves.
		/// </summary>
		public void AlignSuggestionsBox()
		{
			// The point (0, Height) in the keyword box's own coordinates is its lower-left corner;
			// for a box at screen (500, 300) that is 20 high, the window goes to (500, 320).
			suggestionsBox.Location = textBoxKeywords.PointToScreen(new System.Drawing.Point(0, textBoxKeywords.Height));
		}

		private void textBoxKeywords_Enter(object sender, System.EventArgs e)
		{
			// FindForm gives the form that holds the panel, or null if there is none; as owner it
			// keeps the tips above that form and hides them when it is minimized.
			suggestionsBox.Owner = FindForm();
			AlignSuggestionsBox();
			suggestionsBox.Show();
		}

		private void textBoxKeywords_Leave(object sender, System.EventArgs e)
		{
			// Hide rather than Close keeps the same window for the next Enter, since closing a
			// modeless form disposes it.
			suggestionsBox.Hide();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Freed only on an explicit dispose; it is not a child control, so the base call
				// does not reach it.
				suggestionsBox.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A small owned window with tips on writing keywords. It does not take the focus, so the
		/// keywords box keeps it while the tips are shown.
		/// </summary>
		private class SuggestionsBox : System.Windows.Forms.Form
		{
			public SuggestionsBox()
			{
				System.Windows.Forms.Label labelTips = new System.Windows.Forms.Label();
				labelTips.Dock = System.Windows.Forms.DockStyle.Fill;
				labelTips.Text = "Separate keywords with commas. Use words your customers search for, and put the most important first.";
				this.Controls.Add(labelTips);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.BackColor = System.Drawing.SystemColors.Info;
				this.ShowInTaskbar = false;
				// Manual lets the Location set by AlignSuggestionsBox take effect instead of a
				// default placement.
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Size = new System.Drawing.Size(325, 44);
			}

			protected override bool ShowWithoutActivation
			{
				get { return true; }
			}
		}

		private void buttonTestAlert_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = TestAlertClick;
			if (null != handler)
				handler(sender, e);
		}

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			// Handlers receive the Create button as sender; the panel checks none of the fields
			// before raising the event.
			System.EventHandler handler = CreateButtonClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
