/*
 * Options dialog for three settings: the adult-warning flag, the adult-content block flag and the
 * user PIN. Each checkbox change is saved at once through LoadDataFromSetup.saveSetupData and
 * copied into the static RadiosStructure fields, so closing with Save or Cancel adds nothing
 * further. The PIN boxes are disabled, so they are filled only through FormPIN dialogs, and the
 * Save New PIN button is enabled only when textBoxPINC_TextChanged finds the three entries
 * consistent. The block checkbox starts disabled and is enabled only after a PIN dialog returns
 * OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BeldeRio.XML;

namespace BeldeRio
{
	public class FormOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelChange;
		private System.Windows.Forms.Label labelClear;
		private System.Windows.Forms.TextBox textBoxPINC1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBoxPINC2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPINC3;
		private System.Windows.Forms.Button buttonPINC2;
		private System.Windows.Forms.Button buttonPINC3;
		private System.Windows.Forms.Button buttonSaveNewPIN;
		private System.Windows.Forms.Button buttonPinC1;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Panel panelBox;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBoxBlock;
		private System.Windows.Forms.Button buttonPin;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public FormOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			components = null;
			InitializeComponent();
			
			// These colours are set after InitializeComponent, so they replace the colours the
			// designer code assigns.
			this.panelBack.BackColor= RadiosStructure.APP_BACKCOLOR_FRAME;
			
			this.panelBox.BackColor= RadiosStructure.APP_BACKCOLOR_BODY;
			
		}

		
		/// <summary>
		/// Save and Cancel both use this handler. Their DialogResult values tell the caller which
		/// one was pressed. Any checkbox changes were already saved, so Cancel does not undo them.
		/// </summary>
		private void button_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private void buttonPin_Click(object sender, System.EventArgs e)
		{
			FormPIN f=new FormPIN();
			
			// Any result other than OK disables the block checkbox again, even if an earlier PIN
			// entry had enabled it.
			if(f.ShowDialog()==DialogResult.OK)
			{
				this.checkBoxBlock.Enabled=true;
			}
			else
				this.checkBoxBlock.Enabled=false;
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			f.Dispose();
		}
		
		
		private void buttonPinC1_Click(object sender, System.EventArgs e)
		{
			FormPIN f=new FormPIN();

			if(f.ShowDialog()==DialogResult.OK)
			{
				this.textBoxPINC1.Text=f.USER_PinEntered;
			}
			f.Dispose();
		}

		private void buttonPinC2_Click(object sender, System.EventArgs e)
		{
			FormPIN f=new FormPIN();
			// The C2 and C3 buttons ask FormPIN for a new PIN. The C1 button leaves this flag
			// unset for the old PIN.
			f.USER_NewPIN =true;

			if(f.ShowDialog()==DialogResult.OK)
			{
				this.textBoxPINC2.Text=f.USER_PinEntered;
			}
			f.Dispose();
		}
		private void buttonPinC3_Click(object sender, System.EventArgs e)
		{
			FormPIN f=new FormPIN();
			f.USER_NewPIN =true;

			if(f.ShowDialog()==DialogResult.OK)
			{
				this.textBoxPINC3.Text=f.USER_PinEntered;
			}
			f.Dispose();
		}
		

		/// <summary>
		/// Stores the "New PIN" text both in setup and in memory. This button also has DialogResult
		/// OK, so a click closes the modal form.
		/// </summary>
		private void buttonSaveNewPIN_Click(object sender, System.EventArgs e)
		{
			LoadDataFromSetup.saveSetupData("APP_USER_PIN",this.textBoxPINC2.Text);
			RadiosStructure.APP_USER_PIN=this.textBoxPINC2.Text;
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadDataFromSetup.saveSetupData("APP_ADULT_WARNING",this.checkBox1.Checked ? "1" : "0");
			RadiosStructure.APP_ADULT_WARNING=this.checkBox1.Checked;
		}

		private void checkBoxBlock_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.checkBoxBlock.Checked)
			{
				LoadDataFromSetup.saveSetupData("APP_USER_BLOCK","1");
				RadiosStructure.APP_USER_BLOCK =true;
			}
			else
			{
				LoadDataFromSetup.saveSetupData("APP_USER_BLOCK","0");
				RadiosStructure.APP_USER_BLOCK=false;
			}
			
		}

		private void FormOptions_Load(System.Object sender, System.EventArgs e)
		{
			// A null value means the key is absent from setup. In that case the in-memory value is
			// kept.
			String APP_USER_BLOCK_SETUP = LoadDataFromSetup.getSetupData("APP_USER_BLOCK");	
		
			if(APP_USER_BLOCK_SETUP !=null)
			{
				if(APP_USER_BLOCK_SETUP.Equals("1"))
				{
					RadiosStructure.APP_USER_BLOCK =true;
				}
				else
				{
					RadiosStructure.APP_USER_BLOCK =false;
				}
			}
			// These assignments raise CheckedChanged whenever the value differs from the current
			// state, and those handlers write the value back to setup.
			this.checkBoxBlock.Checked=RadiosStructure.APP_USER_BLOCK;
			this.checkBox1.Checked=RadiosStructure.APP_ADULT_WARNING;
			
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBack = new System.Windows.Forms.Panel();
			this.buttonSave = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.panelBox = new System.Windows.Forms.Panel();
			this.buttonPin = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonSaveNewPIN = new System.Windows.Forms.Button();
			this.buttonPINC3 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxPINC3 = new System.Windows.Forms.TextBox();
			this.buttonPINC2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPINC2 = new System.Windows.Forms.TextBox();
			this.buttonPinC1 = new System.Windows.Forms.Button();
			this.labelChange = new System.Windows.Forms.Label();
			this.labelClear = new System.Windows.Forms.Label();
			this.textBoxPINC1 = new System.Windows.Forms.TextBox();
			this.checkBoxBlock = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.panelBack.SuspendLayout();
			this.panelBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.panelBack.Controls.Add(this.buttonSave);
			this.panelBack.Controls.Add(this.button1);
			this.panelBack.Controls.Add(this.panelBox);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(506, 200);
			this.panelBack.TabIndex = 8;
			// 
			// buttonSave
			// 
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Location = new System.Drawing.Point(424, 168);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.button_Click);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(328, 168);
			this.button1.Name = "button1";
			this.button1.TabIndex = 5;
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button_Click);
			// 
			// panelBox
			// 
			this.panelBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panelBox.BackColor = System.Drawing.Color.Olive;
			this.panelBox.Controls.Add(this.buttonPin);
			this.panelBox.Controls.Add(this.panel1);
			this.panelBox.Controls.Add(this.checkBoxBlock);
			this.panelBox.Controls.Add(this.checkBox1);
			this.panelBox.Location = new System.Drawing.Point(8, 8);
			this.panelBox.Name = "panelBox";
			this.panelBox.Size = new System.Drawing.Size(488, 152);
			this.panelBox.TabIndex = 0;
			// 
			// buttonPin
			// 
			this.buttonPin.Location = new System.Drawing.Point(144, 40);
			this.buttonPin.Name = "buttonPin";
			this.buttonPin.Size = new System.Drawing.Size(40, 23);
			this.buttonPin.TabIndex = 30;
			this.buttonPin.Text = "...";
			this.buttonPin.Click += new System.EventHandler(this.buttonPin_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Maroon;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.buttonSaveNewPIN);
			this.panel1.Controls.Add(this.buttonPINC3);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.textBoxPINC3);
			this.panel1.Controls.Add(this.buttonPINC2);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.textBoxPINC2);
			this.panel1.Controls.Add(this.buttonPinC1);
			this.panel1.Controls.Add(this.labelChange);
			this.panel1.Controls.Add(this.labelClear);
			this.panel1.Controls.Add(this.textBoxPINC1);
			this.panel1.Location = new System.Drawing.Point(304, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(168, 136);
			this.panel1.TabIndex = 29;
			// 
			// buttonSaveNewPIN
			// 
			this.buttonSaveNewPIN.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSaveNewPIN.Enabled = false;
			this.buttonSaveNewPIN.Location = new System.Drawing.Point(8, 104);
			this.buttonSaveNewPIN.Name = "buttonSaveNewPIN";
			this.buttonSaveNewPIN.Size = new System.Drawing.Size(152, 23);
			this.buttonSaveNewPIN.TabIndex = 38;
			this.buttonSaveNewPIN.Text = "Save New PIN";
			this.buttonSaveNewPIN.Click += new System.EventHandler(this.buttonSaveNewPIN_Click);
			// 
			// buttonPINC3
			// 
			this.buttonPINC3.Location = new System.Drawing.Point(136, 80);
			this.buttonPINC3.Name = "buttonPINC3";
			this.buttonPINC3.Size = new System.Drawing.Size(24, 20);
			this.buttonPINC3.TabIndex = 37;
			this.buttonPINC3.Text = "...";
			this.buttonPINC3.Click += new System.EventHandler(this.buttonPinC3_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Black;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label4.ForeColor = System.Drawing.Color.Lime;
			this.label4.Location = new System.Drawing.Point(8, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 36;
			this.label4.Text = "Retype New";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPINC3
			// 
			this.textBoxPINC3.AutoSize = false;
			this.textBoxPINC3.Enabled = false;
			this.textBoxPINC3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxPINC3.Location = new System.Drawing.Point(80, 80);
			this.textBoxPINC3.Name = "textBoxPINC3";
			this.textBoxPINC3.PasswordChar = '*';
			this.textBoxPINC3.Size = new System.Drawing.Size(48, 20);
			this.textBoxPINC3.TabIndex = 35;
			this.textBoxPINC3.Text = "";
			this.textBoxPINC3.TextChanged += new System.EventHandler(this.textBoxPINC_TextChanged);
			// 
			// buttonPINC2
			// 
			this.buttonPINC2.Location = new System.Drawing.Point(136, 57);
			this.buttonPINC2.Name = "buttonPINC2";
			this.buttonPINC2.Size = new System.Drawing.Size(24, 20);
			this.buttonPINC2.TabIndex = 34;
			this.buttonPINC2.Text = "...";
			this.buttonPINC2.Click += new System.EventHandler(this.buttonPinC2_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Black;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.ForeColor = System.Drawing.Color.Lime;
			this.label2.Location = new System.Drawing.Point(8, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 33;
			this.label2.Text = "New PIN";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPINC2
			// 
			this.textBoxPINC2.AutoSize = false;
			this.textBoxPINC2.Enabled = false;
			this.textBoxPINC2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxPINC2.Location = new System.Drawing.Point(80, 57);
			this.textBoxPINC2.Name = "textBoxPINC2";
			this.textBoxPINC2.PasswordChar = '*';
			this.textBoxPINC2.Size = new System.Drawing.Size(48, 20);
			this.textBoxPINC2.TabIndex = 32;
			this.textBoxPINC2.Text = "";
			this.textBoxPINC2.TextChanged += new System.EventHandler(this.textBoxPINC_TextChanged);
			// 
			// buttonPinC1
			// 
			this.buttonPinC1.Location = new System.Drawing.Point(136, 32);
			this.buttonPinC1.Name = "buttonPinC1";
			this.buttonPinC1.Size = new System.Drawing.Size(24, 20);
			this.buttonPinC1.TabIndex = 31;
			this.buttonPinC1.Text = "...";
			this.buttonPinC1.Click += new System.EventHandler(this.buttonPinC1_Click);
			// 
			// labelChange
			// 
			this.labelChange.BackColor = System.Drawing.Color.Black;
			this.labelChange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelChange.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelChange.ForeColor = System.Drawing.Color.Lime;
			this.labelChange.Location = new System.Drawing.Point(8, 4);
			this.labelChange.Name = "labelChange";
			this.labelChange.Size = new System.Drawing.Size(152, 20);
			this.labelChange.TabIndex = 11;
			this.labelChange.Text = "Change PIN";
			this.labelChange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelClear
			// 
			this.labelClear.BackColor = System.Drawing.Color.Black;
			this.labelClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelClear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClear.ForeColor = System.Drawing.Color.Lime;
			this.labelClear.Location = new System.Drawing.Point(8, 32);
			this.labelClear.Name = "labelClear";
			this.labelClear.Size = new System.Drawing.Size(72, 20);
			this.labelClear.TabIndex = 10;
			this.labelClear.Text = "Old PIN";
			this.labelClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPINC1
			// 
			this.textBoxPINC1.AutoSize = false;
			this.textBoxPINC1.Enabled = false;
			this.textBoxPINC1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxPINC1.Location = new System.Drawing.Point(80, 32);
			this.textBoxPINC1.Name = "textBoxPINC1";
			this.textBoxPINC1.PasswordChar = '*';
			this.textBoxPINC1.Size = new System.Drawing.Size(48, 20);
			this.textBoxPINC1.TabIndex = 9;
			this.textBoxPINC1.Text = "";
			this.textBoxPINC1.TextChanged += new System.EventHandler(this.textBoxPINC_TextChanged);
			// 
			// checkBoxBlock
			// 
			this.checkBoxBlock.Enabled = false;
			this.checkBoxBlock.ForeColor = System.Drawing.Color.White;
			this.checkBoxBlock.Location = new System.Drawing.Point(16, 40);
			this.checkBoxBlock.Name = "checkBoxBlock";
			this.checkBoxBlock.Size = new System.Drawing.Size(128, 24);
			this.checkBoxBlock.TabIndex = 28;
			this.checkBoxBlock.Text = "Block Adult Content";
			this.checkBoxBlock.CheckedChanged += new System.EventHandler(this.checkBoxBlock_CheckedChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.ForeColor = System.Drawing.Color.White;
			this.checkBox1.Location = new System.Drawing.Point(16, 8);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(248, 24);
			this.checkBox1.TabIndex = 27;
			this.checkBox1.Text = "Show the Adult Warning message on Enter.";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// FormOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(506, 200);
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.FormOptions_Load);
			this.panelBack.ResumeLayout(false);
			this.panelBox.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Save New PIN needs the old PIN and the new one typed twice alike.
		/// </summary>
		private void textBoxPINC_TextChanged(object sender, System.EventArgs e)
		{
			// For example, old "1234", new "5678" and retype "5678" enable the button. A retype of
			// "567" or an empty old PIN disables it.
			this.buttonSaveNewPIN.Enabled=!this.textBoxPINC1.Text.Equals("") && !this.textBoxPINC2.Text.Equals("") && this.textBoxPINC2.Text.Equals(this.textBoxPINC3.Text);
		}
	}
}
