/*
 * Lays out a fixed form for a name, address, city, region, postal code and phone, with three radio
 * buttons for the country. It keeps no data and holds no logic of its own. A click on any of the
 * three radio buttons or on Save is passed on through one public event each, with the original
 * sender and arguments. The host reads and fills the fields through read-only properties that hand
 * out the controls themselves.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Raises SaveClick and, for the country of the address, IntClick, CanadaClick and UsaClick for the host.
	/// </summary>
	public class PanelOptional : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised only by a click on buttonSave, so the sender passed on is the button, not this
		/// panel.
		/// </summary>
		public event System.EventHandler SaveClick;
		/// <summary>
		/// These three are wired to Click, not CheckedChanged, so setting Checked from code raises
		/// none of them.
		/// </summary>
		public event System.EventHandler UsaClick;
		public event System.EventHandler CanadaClick;
		public event System.EventHandler IntClick;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.RadioButton radioButtonUsa;
		private System.Windows.Forms.RadioButton radioButtonCanada;
		private System.Windows.Forms.RadioButton radioButtonInt;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.Label labelCity;
		private System.Windows.Forms.TextBox textBoxCity;
		private System.Windows.Forms.Label labelRegion;
		/// <summary>
		/// No items are added in this class, so the list stays empty until the host fills it
		/// through ComboBoxRegion.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxRegion;
		private System.Windows.Forms.Label labelPostalCode;
		private System.Windows.Forms.TextBox textBoxPostalCode;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.TextBox textBoxPhone;
		private System.Windows.Forms.Button buttonSave;

		public PanelOptional()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// The text boxes anchored Left and Right widen with the panel, while the postal code and
		/// phone boxes keep fixed widths; Save stays pinned to the bottom-right corner.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.radioButtonUsa = new System.Windows.Forms.RadioButton();
			this.radioButtonCanada = new System.Windows.Forms.RadioButton();
			this.radioButtonInt = new System.Windows.Forms.RadioButton();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelAddress = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.labelCity = new System.Windows.Forms.Label();
			this.textBoxCity = new System.Windows.Forms.TextBox();
			this.labelRegion = new System.Windows.Forms.Label();
			this.comboBoxRegion = new System.Windows.Forms.ComboBox();
			this.labelPostalCode = new System.Windows.Forms.Label();
			this.textBoxPostalCode = new System.Windows.Forms.TextBox();
			this.labelPhone = new System.Windows.Forms.Label();
			this.textBoxPhone = new System.Windows.Forms.TextBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(442, 23);
			this.labelTitle.Text = "Optional Data";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radioButtonUsa
			// 
			this.radioButtonUsa.Location = new System.Drawing.Point(120, 28);
			this.radioButtonUsa.Name = "radioButtonUsa";
			this.radioButtonUsa.Size = new System.Drawing.Size(90, 17);
			this.radioButtonUsa.TabIndex = 0;
			this.radioButtonUsa.Text = "USA";
			this.radioButtonUsa.Click += new System.EventHandler(this.radioButtonUsa_Click);
			// 
			// radioButtonCanada
			// 
			this.radioButtonCanada.Location = new System.Drawing.Point(215, 28);
			this.radioButtonCanada.Name = "radioButtonCanada";
			this.radioButtonCanada.Size = new System.Drawing.Size(90, 17);
			this.radioButtonCanada.TabIndex = 1;
			this.radioButtonCanada.Text = "Canada";
			this.radioButtonCanada.Click += new System.EventHandler(this.radioButtonCanada_Click);
			// 
			// radioButtonInt
			// 
			this.radioButtonInt.Location = new System.Drawing.Point(310, 28);
			this.radioButtonInt.Name = "radioButtonInt";
			this.radioButtonInt.Size = new System.Drawing.Size(90, 17);
			this.radioButtonInt.TabIndex = 2;
			this.radioButtonInt.Text = "International";
			this.radioButtonInt.Click += new System.EventHandler(this.radioButtonInt_Click);
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(7, 56);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(110, 17);
			this.labelName.Text = "Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxName.Location = new System.Drawing.Point(120, 54);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(325, 20);
			this.textBoxName.TabIndex = 3;
			// 
			// labelAddress
			// 
			this.labelAddress.Location = new System.Drawing.Point(7, 82);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(110, 17);
			this.labelAddress.Text = "Address:";
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxAddress.Location = new System.Drawing.Point(120, 80);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(325, 20);
			this.textBoxAddress.TabIndex = 4;
			// 
			// labelCity
			// 
			this.labelCity.Location = new System.Drawing.Point(7, 108);
			this.labelCity.Name = "labelCity";
			this.labelCity.Size = new System.Drawing.Size(110, 17);
			this.labelCity.Text = "City:";
			// 
			// textBoxCity
			// 
			this.textBoxCity.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxCity.Location = new System.Drawing.Point(120, 106);
			this.textBoxCity.Name = "textBoxCity";
			this.textBoxCity.Size = new System.Drawing.Size(325, 20);
			this.textBoxCity.TabIndex = 5;
			// 
			// labelRegion
			// 
			this.labelRegion.Location = new System.Drawing.Point(7, 134);
			this.labelRegion.Name = "labelRegion";
			this.labelRegion.Size = new System.Drawing.Size(110, 17);
			this.labelRegion.Text = "Region:";
			// 
			// comboBoxRegion
			// 
			this.comboBoxRegion.Location = new System.Drawing.Point(120, 132);
			this.comboBoxRegion.Name = "comboBoxRegion";
			this.comboBoxRegion.Size = new System.Drawing.Size(200, 21);
			this.comboBoxRegion.TabIndex = 6;
			// 
			// labelPostalCode
			// 
			this.labelPostalCode.Location = new System.Drawing.Point(7, 160);
			this.labelPostalCode.Name = "labelPostalCode";
			this.labelPostalCode.Size = new System.Drawing.Size(110, 17);
			this.labelPostalCode.Text = "Postal code:";
			// 
			// textBoxPostalCode
			// 
			this.textBoxPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.textBoxPostalCode.Location = new System.Drawing.Point(120, 158);
			this.textBoxPostalCode.Name = "textBoxPostalCode";
			this.textBoxPostalCode.Size = new System.Drawing.Size(100, 20);
			this.textBoxPostalCode.TabIndex = 7;
			// 
			// labelPhone
			// 
			this.labelPhone.Location = new System.Drawing.Point(7, 186);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.Size = new System.Drawing.Size(110, 17);
			this.labelPhone.Text = "Phone:";
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.textBoxPhone.Location = new System.Drawing.Point(120, 184);
			this.textBoxPhone.Name = "textBoxPhone";
			this.textBoxPhone.Size = new System.Drawing.Size(160, 20);
			this.textBoxPhone.TabIndex = 8;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonSave.Location = new System.Drawing.Point(370, 312);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 9;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// PanelOptional
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.textBoxPhone);
			this.Controls.Add(this.labelPhone);
			this.Controls.Add(this.textBoxPostalCode);
			this.Controls.Add(this.labelPostalCode);
			this.Controls.Add(this.comboBoxRegion);
			this.Controls.Add(this.labelRegion);
			this.Controls.Add(this.textBoxCity);
			this.Controls.Add(this.labelCity);
			this.Controls.Add(this.textBoxAddress);
			this.Controls.Add(this.labelAddress);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.radioButtonInt);
			this.Controls.Add(this.radioButtonCanada);
			this.Controls.Add(this.radioButtonUsa);
			this.Controls.Add(this.labelTitle);
			this.Name = "PanelOptional";
			this.Size = new System.Drawing.Size(450, 354);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Each property returns the live control, so the host can read and also change its
		/// Checked, Text or Items directly.
		/// </summary>
		public System.Windows.Forms.RadioButton RadioButtonUsa
		{
			get { return radioButtonUsa; }
		}

		public System.Windows.Forms.RadioButton RadioButtonCanada
		{
			get { return radioButtonCanada; }
		}

		public System.Windows.Forms.RadioButton RadioButtonInt
		{
			get { return radioButtonInt; }
		}

		public System.Windows.Forms.TextBox TextBoxName
		{
			get { return textBoxName; }
		}

		public System.Windows.Forms.TextBox TextBoxAddress
		{
			get { return textBoxAddress; }
		}

		public System.Windows.Forms.TextBox TextBoxCity
		{
			get { return textBoxCity; }
		}

		/// <summary>
		/// Region and Postal code are the only labels exposed, so only their captions can be
		/// changed from outside.
		/// </summary>
		public System.Windows.Forms.Label LabelRegion
		{
			get { return labelRegion; }
		}

		public System.Windows.Forms.ComboBox ComboBoxRegion
		{
			get { return comboBoxRegion; }
		}

		public System.Windows.Forms.Label LabelPostalCode
		{
			get { return labelPostalCode; }
		}

		public System.Windows.Forms.TextBox TextBoxPostalCode
		{
			get { return textBoxPostalCode; }
		}

		public System.Windows.Forms.TextBox TextBoxPhone
		{
			get { return textBoxPhone; }
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Copying the delegate to a local first means a handler removed between the null check
			// and the call cannot cause a null invocation.
			System.EventHandler handler = SaveClick;
			if (null != handler)
				handler(sender, e);
		}

		private void radioButtonUsa_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = UsaClick;
			if (null != handler)
				handler(sender, e);
		}

		private void radioButtonCanada_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = CanadaClick;
			if (null != handler)
				handler(sender, e);
		}

		private void radioButtonInt_Click(object sender, System.EventArgs e)
		{
			System.EventHandler handler = IntClick;
			if (null != handler)
				handler(sender, e);
		}
	}
}
