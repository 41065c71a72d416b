/*
 * Shows a small keypad dialog where nine digit labels append digits to a masked, disabled text
 * box, which keeps typing to keypad clicks only. The caller sets USER_NewPIN before showing the
 * form, then reads USER_PinEntered after the dialog closes. In new-PIN mode, OK is enabled only at
 * exactly four digits. Otherwise OK is enabled only while the typed text equals
 * RadiosStructure.APP_USER_PIN. OK and Cancel close the dialog through their DialogResult values,
 * and C clears the entry.
 */
namespace BeldeRio
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BeldeRio.XML;

	/// <summary>
	/// Summary description for FormPIN.
	/// </summary>
	public class FormPIN : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPin9;
		private System.Windows.Forms.Label labelPin8;
		private System.Windows.Forms.Label labelPin7;
		private System.Windows.Forms.Label labelPin6;
		private System.Windows.Forms.Label labelPin5;
		private System.Windows.Forms.Label labelPin4;
		private System.Windows.Forms.Label labelPin3;
		private System.Windows.Forms.Label labelPin2;
		private System.Windows.Forms.Label labelPin1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelClear;
		private System.Windows.Forms.TextBox textBoxPIN;
		private string adultPINenter = "";
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// False selects verification against the stored PIN; true selects entry of a new
		/// four-digit PIN.
		/// </summary>
		private bool newpin = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Write-only, and checked on every digit click, so it must be set before the user starts
		/// typing.
		/// </summary>
		public bool USER_NewPIN
		{
			set
			{
				this.newpin = value;
			}
		}

		public string USER_PinEntered
		{
			get
			{
				return this.textBoxPIN.Text;
			}
		}
		public FormPIN()
		{
			//
			// Required for Windows Form Designer support
			//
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

		private void FormPIN_Load(object sender, System.EventArgs e)
		{
		
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.labelClear = new System.Windows.Forms.Label();
			this.textBoxPIN = new System.Windows.Forms.TextBox();
			this.labelPin9 = new System.Windows.Forms.Label();
			this.labelPin8 = new System.Windows.Forms.Label();
			this.labelPin7 = new System.Windows.Forms.Label();
			this.labelPin6 = new System.Windows.Forms.Label();
			this.labelPin5 = new System.Windows.Forms.Label();
			this.labelPin4 = new System.Windows.Forms.Label();
			this.labelPin3 = new System.Windows.Forms.Label();
			this.labelPin2 = new System.Windows.Forms.Label();
			this.labelPin1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Maroon;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.labelClear);
			this.panel1.Controls.Add(this.textBoxPIN);
			this.panel1.Controls.Add(this.labelPin9);
			this.panel1.Controls.Add(this.labelPin8);
			this.panel1.Controls.Add(this.labelPin7);
			this.panel1.Controls.Add(this.labelPin6);
			this.panel1.Controls.Add(this.labelPin5);
			this.panel1.Controls.Add(this.labelPin4);
			this.panel1.Controls.Add(this.labelPin3);
			this.panel1.Controls.Add(this.labelPin2);
			this.panel1.Controls.Add(this.labelPin1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(90, 160);
			this.panel1.TabIndex = 30;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(8, 128);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(8, 104);
			this.button1.Name = "button1";
			this.button1.TabIndex = 11;
			this.button1.Text = "Cancel";
			// 
			// labelClear
			// 
			this.labelClear.BackColor = System.Drawing.Color.Black;
			this.labelClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelClear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClear.ForeColor = System.Drawing.Color.Lime;
			this.labelClear.Location = new System.Drawing.Point(64, 8);
			this.labelClear.Name = "labelClear";
			this.labelClear.Size = new System.Drawing.Size(16, 20);
			this.labelClear.TabIndex = 10;
			this.labelClear.Text = "C";
			this.labelClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClear.Click += new System.EventHandler(this.labelClear_Click);
			// 
			// textBoxPIN
			// 
			this.textBoxPIN.AutoSize = false;
			this.textBoxPIN.Enabled = false;
			this.textBoxPIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxPIN.Location = new System.Drawing.Point(8, 8);
			this.textBoxPIN.Name = "textBoxPIN";
			this.textBoxPIN.PasswordChar = '*';
			this.textBoxPIN.Size = new System.Drawing.Size(48, 20);
			this.textBoxPIN.TabIndex = 9;
			this.textBoxPIN.Text = "";
			// 
			// labelPin9
			// 
			this.labelPin9.BackColor = System.Drawing.Color.Black;
			this.labelPin9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin9.ForeColor = System.Drawing.Color.Lime;
			this.labelPin9.Location = new System.Drawing.Point(64, 80);
			this.labelPin9.Name = "labelPin9";
			this.labelPin9.Size = new System.Drawing.Size(16, 16);
			this.labelPin9.TabIndex = 8;
			this.labelPin9.Text = "9";
			this.labelPin9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin9.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin8
			// 
			this.labelPin8.BackColor = System.Drawing.Color.Black;
			this.labelPin8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin8.ForeColor = System.Drawing.Color.Lime;
			this.labelPin8.Location = new System.Drawing.Point(36, 80);
			this.labelPin8.Name = "labelPin8";
			this.labelPin8.Size = new System.Drawing.Size(16, 16);
			this.labelPin8.TabIndex = 7;
			this.labelPin8.Text = "8";
			this.labelPin8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin8.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin7
			// 
			this.labelPin7.BackColor = System.Drawing.Color.Black;
			this.labelPin7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin7.ForeColor = System.Drawing.Color.Lime;
			this.labelPin7.Location = new System.Drawing.Point(8, 80);
			this.labelPin7.Name = "labelPin7";
			this.labelPin7.Size = new System.Drawing.Size(16, 16);
			this.labelPin7.TabIndex = 6;
			this.labelPin7.Text = "7";
			this.labelPin7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin7.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin6
			// 
			this.labelPin6.BackColor = System.Drawing.Color.Black;
			this.labelPin6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin6.ForeColor = System.Drawing.Color.Lime;
			this.labelPin6.Location = new System.Drawing.Point(64, 56);
			this.labelPin6.Name = "labelPin6";
			this.labelPin6.Size = new System.Drawing.Size(16, 16);
			this.labelPin6.TabIndex = 5;
			this.labelPin6.Text = "6";
			this.labelPin6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin6.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin5
			// 
			this.labelPin5.BackColor = System.Drawing.Color.Black;
			this.labelPin5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin5.ForeColor = System.Drawing.Color.Lime;
			this.labelPin5.Location = new System.Drawing.Point(36, 56);
			this.labelPin5.Name = "labelPin5";
			this.labelPin5.Size = new System.Drawing.Size(16, 16);
			this.labelPin5.TabIndex = 4;
			this.labelPin5.Text = "5";
			this.labelPin5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin5.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin4
			// 
			this.labelPin4.BackColor = System.Drawing.Color.Black;
			this.labelPin4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin4.ForeColor = System.Drawing.Color.Lime;
			this.labelPin4.Location = new System.Drawing.Point(8, 56);
			this.labelPin4.Name = "labelPin4";
			this.labelPin4.Size = new System.Drawing.Size(16, 16);
			this.labelPin4.TabIndex = 3;
			this.labelPin4.Text = "4";
			this.labelPin4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin4.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin3
			// 
			this.labelPin3.BackColor = System.Drawing.Color.Black;
			this.labelPin3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin3.ForeColor = System.Drawing.Color.Lime;
			this.labelPin3.Location = new System.Drawing.Point(64, 32);
			this.labelPin3.Name = "labelPin3";
			this.labelPin3.Size = new System.Drawing.Size(16, 16);
			this.labelPin3.TabIndex = 2;
			this.labelPin3.Text = "3";
			this.labelPin3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin3.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin2
			// 
			this.labelPin2.BackColor = System.Drawing.Color.Black;
			this.labelPin2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin2.ForeColor = System.Drawing.Color.Lime;
			this.labelPin2.Location = new System.Drawing.Point(36, 32);
			this.labelPin2.Name = "labelPin2";
			this.labelPin2.Size = new System.Drawing.Size(16, 16);
			this.labelPin2.TabIndex = 1;
			this.labelPin2.Text = "2";
			this.labelPin2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin2.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// labelPin1
			// 
			this.labelPin1.BackColor = System.Drawing.Color.Black;
			this.labelPin1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPin1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPin1.ForeColor = System.Drawing.Color.Lime;
			this.labelPin1.Location = new System.Drawing.Point(8, 32);
			this.labelPin1.Name = "labelPin1";
			this.labelPin1.Size = new System.Drawing.Size(16, 16);
			this.labelPin1.TabIndex = 0;
			this.labelPin1.Text = "1";
			this.labelPin1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPin1.Click += new System.EventHandler(this.labelPin_Click);
			// 
			// FormPIN
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(90, 160);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormPIN";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PIN";
			this.Load += new System.EventHandler(this.FormPIN_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelOK_Click(object sender, System.EventArgs e)
		{

		}


		
		private void labelPin_Click(object sender, System.EventArgs e)
		{
			// The clicked label's own text is the digit, so clicking 1 then 2 gives "12".
			this.textBoxPIN.Text += ((Control)sender).Text;
			if (this.newpin == true)
			{
				// A fifth digit turns OK off again, since "12345" has length 5; only C starts
				// over.
				if (this.textBoxPIN.Text.Length == 4)
				{
					this.buttonOK.Enabled = true;
				}
				else
				{
					this.buttonOK.Enabled = false;
				}
			}
			else
			{
				this.adultPINenter = this.textBoxPIN.Text;
				// Exact string equality, so typing one digit past a match disables OK again.
				this.buttonOK.Enabled = this.adultPINenter.Equals(RadiosStructure.APP_USER_PIN);
			}
		}

		private void labelClear_Click(object sender, System.EventArgs e)
		{
			this.textBoxPIN.Text = "";
			this.buttonOK.Enabled = false;
		}

		private void labelChange_Click(object sender, System.EventArgs e)
		{
			
		}


	}
}
