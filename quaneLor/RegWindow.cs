/*
 * Collects an email address and a password entered twice and checks them locally. It then calls
 * the web service once and records the outcome in DgResult before closing. When the form is shown
 * with ShowDialog, Close sets its own DialogResult to Cancel on every path, so callers must read
 * DgResult to tell the outcomes apart.
 */
namespace quaneLor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Registration form the launcher shows when no licence file exists. DgResult stays None when
	/// the user cancels or closes it, and is Abort when the service refuses the registration.
	/// </summary>
	public class RegWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public field that starts as None and is set to OK or Abort only after the service has
		/// answered.
		/// </summary>
		public System.Windows.Forms.DialogResult DgResult = System.Windows.Forms.DialogResult.None;

		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelConfirm;
		private System.Windows.Forms.TextBox textBoxConfirm;
		private System.Windows.Forms.Button buttonRegister;
		private System.Windows.Forms.Button buttonCancel;

		public RegWindow()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// AcceptButton and CancelButton map Enter to Register and Esc to Cancel; the buttons set
		/// no DialogResult, so their click handlers decide what happens.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelEmail = new System.Windows.Forms.Label();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelConfirm = new System.Windows.Forms.Label();
			this.textBoxConfirm = new System.Windows.Forms.TextBox();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelEmail
			// 
			this.labelEmail.Location = new System.Drawing.Point(12, 15);
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Size = new System.Drawing.Size(110, 20);
			this.labelEmail.Text = "Email:";
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(128, 12);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(200, 20);
			this.textBoxEmail.TabIndex = 0;
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(12, 45);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(110, 20);
			this.labelPassword.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(128, 42);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
			this.textBoxPassword.TabIndex = 1;
			// 
			// labelConfirm
			// 
			this.labelConfirm.Location = new System.Drawing.Point(12, 75);
			this.labelConfirm.Name = "labelConfirm";
			this.labelConfirm.Size = new System.Drawing.Size(110, 20);
			this.labelConfirm.Text = "Password again:";
			// 
			// textBoxConfirm
			// 
			this.textBoxConfirm.Location = new System.Drawing.Point(128, 72);
			this.textBoxConfirm.Name = "textBoxConfirm";
			this.textBoxConfirm.PasswordChar = '*';
			this.textBoxConfirm.Size = new System.Drawing.Size(200, 20);
			this.textBoxConfirm.TabIndex = 2;
			// 
			// buttonRegister
			// 
			this.buttonRegister.Location = new System.Drawing.Point(172, 108);
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = new System.Drawing.Size(75, 23);
			this.buttonRegister.TabIndex = 3;
			this.buttonRegister.Text = "Register";
			this.buttonRegister.UseVisualStyleBackColor = true;
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(253, 108);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// RegWindow
			// 
			this.AcceptButton = this.buttonRegister;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(340, 143);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonRegister);
			this.Controls.Add(this.textBoxConfirm);
			this.Controls.Add(this.labelConfirm);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxEmail);
			this.Controls.Add(this.labelEmail);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "briroTor Tracking Plus Registration";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			// A field left empty or passwords that differ are refused here; nothing is sent.
			string problem = null;
			// Only the first problem found is shown; an empty email with mismatched passwords
			// reports only the email. A blank-looking email made of spaces passes, because only
			// Length is checked.
			if (textBoxEmail.Text.Length == 0)
				problem = "Please enter your email address.";
			else if (textBoxPassword.Text.Length == 0 || textBoxConfirm.Text.Length == 0)
				problem = "Please enter the password in both fields.";
			else if (textBoxPassword.Text != textBoxConfirm.Text)
				problem = "The two passwords do not match.";
			if (problem != null)
			{
				MessageBox.Show(this, problem, this.Text);
				// Returning keeps the form open with DgResult unchanged, so the user can correct
				// the fields and try again.
				return;
			}

			// The answer is "STATUS^..."; a refusal carries its reason after "FAILURE^".
			string answer = new WebReference.normeFenWS().MC001(textBoxEmail.Text, textBoxPassword.Text);
			// Any answer that does not begin with FAILURE^ counts as success, an empty one
			// included.
			if (answer.StartsWith("FAILURE^"))
			{
				// For the answer "FAILURE^abc", the message shows "abc".
				MessageBox.Show(this, answer.Substring("FAILURE^".Length), this.Text);
				DgResult = System.Windows.Forms.DialogResult.Abort;
			}
			else
				DgResult = System.Windows.Forms.DialogResult.OK;
			// The form closes after both success and refusal, so each showing allows one
			// registration attempt.
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// DgResult stays None, which the launcher takes as cancelled.
			Close();
		}
	}
}
