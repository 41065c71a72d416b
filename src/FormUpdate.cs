/*
 * A fixed-size dialog for refreshing the TV, radio, on-demand, games and web lists from the web.
 * Each update button passes a table name to updateData. updateData hands the table name, the count
 * labels, the progress bar and the force checkbox to UpdateDataFromWeb.UpdateFromWEB_TV. Both
 * bottom buttons close the form, returning OK or Cancel as the dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BeldeRio.XML;
namespace BeldeRio
{
	public class FormUpdate : System.Windows.Forms.Form
	{
		#region Controls
			private System.Windows.Forms.Button buttonUpdate;
			private System.Windows.Forms.Button buttonSave;
			private System.Windows.Forms.Panel panelBack;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.Button button1;
			private System.Windows.Forms.Panel panelBox;
			private System.Windows.Forms.Label labelCount;
			private System.Windows.Forms.ProgressBar progressBar1;
			private System.Windows.Forms.Label label4;
			private System.Windows.Forms.Label labelUpdate;
			private System.Windows.Forms.Label label2;
			private System.Windows.Forms.Label labelNews;
			private System.Windows.Forms.Button buttonOn;
			private System.Windows.Forms.Button buttonRadio;
			private System.Windows.Forms.CheckBox checkBoxForce;
			private System.Windows.Forms.Button buttonGames;
		#endregion
		
		#region Init
			private System.ComponentModel.Container components = null;
			public FormUpdate()
			{
				InitializeComponent();
				// The colours are set after InitializeComponent because the panels do not exist
				// before it runs.
				panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
				panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
			}
			#region Dispose
				protected override void Dispose( bool disposing )
				{
					if( disposing )
						if (components != null) 
							components.Dispose();
					base.Dispose( disposing );
				}
			#endregion
			private void InitializeComponent()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormUpdate));
				this.panelBack = new System.Windows.Forms.Panel();
				this.buttonSave = new System.Windows.Forms.Button();
				this.button1 = new System.Windows.Forms.Button();
				this.panelBox = new System.Windows.Forms.Panel();
				this.buttonGames = new System.Windows.Forms.Button();
				this.checkBoxForce = new System.Windows.Forms.CheckBox();
				this.buttonOn = new System.Windows.Forms.Button();
				this.buttonRadio = new System.Windows.Forms.Button();
				this.label4 = new System.Windows.Forms.Label();
				this.labelUpdate = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				this.labelNews = new System.Windows.Forms.Label();
				this.label1 = new System.Windows.Forms.Label();
				this.progressBar1 = new System.Windows.Forms.ProgressBar();
				this.buttonUpdate = new System.Windows.Forms.Button();
				this.labelCount = new System.Windows.Forms.Label();
				this.panelBack.SuspendLayout();
				this.panelBox.SuspendLayout();
				this.SuspendLayout();
				// 
				// panelBack
				// 
				this.panelBack.Controls.Add(this.buttonSave);
				this.panelBack.Controls.Add(this.button1);
				this.panelBack.Controls.Add(this.panelBox);
				this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
				this.panelBack.Location = new System.Drawing.Point(0, 0);
				this.panelBack.Name = "panelBack";
				this.panelBack.Size = new System.Drawing.Size(562, 200);
				this.panelBack.TabIndex = 8;
				// 
				// buttonSave
				// 
				this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.buttonSave.Enabled = false;
				this.buttonSave.Location = new System.Drawing.Point(424, 168);
				this.buttonSave.Name = "buttonSave";
				this.buttonSave.Size = new System.Drawing.Size(128, 23);
				this.buttonSave.TabIndex = 6;
				this.buttonSave.Text = "Close && Reload List";
				this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
				// 
				// button1
				// 
				this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
				this.button1.Location = new System.Drawing.Point(328, 168); 
				this.button1.Name = "button1";
				this.button1.TabIndex = 7; 
				this.button1.Text = "Cancel"; 
				this.button1.Click += new System.EventHandler(this.buttonSave_Click);
				// 
				// panelBox
				// 
				this.panelBox.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
				this.panelBox.Controls.Add(this.buttonGames);
				this.panelBox.Controls.Add(this.checkBoxForce);
				this.panelBox.Controls.Add(this.buttonOn);
				this.panelBox.Controls.Add(this.buttonRadio);
				this.panelBox.Controls.Add(this.label4);
				this.panelBox.Controls.Add(this.labelUpdate);
				this.panelBox.Controls.Add(this.label2);
				this.panelBox.Controls.Add(this.labelNews);
				this.panelBox.Controls.Add(this.label1);
				this.panelBox.Controls.Add(this.progressBar1);
				this.panelBox.Controls.Add(this.buttonUpdate);
				this.panelBox.Controls.Add(this.labelCount);
				this.panelBox.Location = new System.Drawing.Point(8, 8);
				this.panelBox.Name = "panelBox";
				this.panelBox.Size = new System.Drawing.Size(544, 152);
				this.panelBox.TabIndex = 0;
				// 
				// buttonGames
				// 
				this.buttonGames.Location = new System.Drawing.Point(400, 119);
				this.buttonGames.Name = "buttonGames";
				this.buttonGames.Size = new System.Drawing.Size(128, 23);
				this.buttonGames.TabIndex = 20;
				this.buttonGames.Text = "Update Games && Webs";
				this.buttonGames.Click += new System.EventHandler(this.buttonGames_Click);
				// 
				// checkBoxForce
				// 
				this.checkBoxForce.Location = new System.Drawing.Point(16, 112);
				this.checkBoxForce.Name = "checkBoxForce";
				this.checkBoxForce.Size = new System.Drawing.Size(288, 24);
				this.checkBoxForce.TabIndex = 19;
				this.checkBoxForce.Text = "Force to update All Links (Remove broken links)";
				// 
				// buttonOn
				// 
				this.buttonOn.Location = new System.Drawing.Point(400, 90);
				this.buttonOn.Name = "buttonOn";
				this.buttonOn.Size = new System.Drawing.Size(128, 23);
				this.buttonOn.TabIndex = 18;
				this.buttonOn.Text = "Update Ondemand List";
				this.buttonOn.Click += new System.EventHandler(this.buttonOn_Click);
				// 
				// buttonRadio
				// 
				this.buttonRadio.Location = new System.Drawing.Point(400, 61);
				this.buttonRadio.Name = "buttonRadio";
				this.buttonRadio.Size = new System.Drawing.Size(128, 23);
				this.buttonRadio.TabIndex = 17;
				this.buttonRadio.Text = "Update Radio List";
				this.buttonRadio.Click += new System.EventHandler(this.buttonRadio_Click);
				// 
				// label4
				// 
				this.label4.Location = new System.Drawing.Point(16, 88);
				this.label4.Name = "label4";
				this.label4.Size = new System.Drawing.Size(88, 16);
				this.label4.TabIndex = 16;
				this.label4.Text = "Update Rows:";
				// 
				// labelUpdate
				// 
				this.labelUpdate.Location = new System.Drawing.Point(112, 88);
				this.labelUpdate.Name = "labelUpdate";
				this.labelUpdate.Size = new System.Drawing.Size(48, 16);
				this.labelUpdate.TabIndex = 15;
				this.labelUpdate.Text = "0000";
				this.labelUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				// 
				// label2
				// 
				this.label2.Location = new System.Drawing.Point(16, 64);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(80, 16);
				this.label2.TabIndex = 14;
				this.label2.Text = "News Rows:";
				// 
				// labelNews
				// 
				this.labelNews.Location = new System.Drawing.Point(104, 64);
				this.labelNews.Name = "labelNews";
				this.labelNews.Size = new System.Drawing.Size(56, 16);
				this.labelNews.TabIndex = 13;
				this.labelNews.Text = "0000";
				this.labelNews.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				// 
				// label1
				// 
				this.label1.Location = new System.Drawing.Point(16, 40);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(40, 16);
				this.label1.TabIndex = 12;
				this.label1.Text = "Rows:";
				// 
				// progressBar1
				// 
				this.progressBar1.Location = new System.Drawing.Point(16, 8);
				this.progressBar1.Name = "progressBar1";
				this.progressBar1.Size = new System.Drawing.Size(512, 16);
				this.progressBar1.TabIndex = 11;
				// 
				// buttonUpdate
				// 
				this.buttonUpdate.Location = new System.Drawing.Point(400, 32); 
				this.buttonUpdate.Name = "buttonUpdate";
				this.buttonUpdate.Size = new System.Drawing.Size(128, 23); 
				this.buttonUpdate.TabIndex = 9; 
				this.buttonUpdate.Text = "Update TV List"; 
				this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
				// 
				// labelCount
				// 
				this.labelCount.Location = new System.Drawing.Point(96, 40);
				this.labelCount.Name = "labelCount";
				this.labelCount.Size = new System.Drawing.Size(64, 16);
				this.labelCount.TabIndex = 10;
				this.labelCount.Text = "0000/0000";
				this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight; 
				// 
				// FormUpdate
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(562, 200);
				this.Controls.Add(this.panelBack);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "FormUpdate";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "Update";
				this.Load += new System.EventHandler(this.FormUpdate_Load);
				this.panelBack.ResumeLayout(false);
				this.panelBox.ResumeLayout(false);
				this.ResumeLayout(false);

			}
			#region Event
			#region FormLoad
				private void FormUpdate_Load(object sender, System.EventArgs e)
				{
				}
			#endregion
		
			/// <summary>
			/// Both buttonSave and the Cancel button use this handler, so the caller tells them
			/// apart only by their DialogResult, OK or Cancel.
			/// </summary>
			private void buttonSave_Click(object sender, System.EventArgs e)
			{
				this.Close();
			}

			#region ...UpdateData
				private void buttonUpdate_Click(object sender, System.EventArgs e)
				{
					updateData(RadiosStructure.TABLE_TV_NAME);
				}
				private void buttonRadio_Click(object sender, System.EventArgs e)
				{
					updateData(RadiosStructure.TABLE_RADIO_NAME);
				}
				private void buttonOn_Click(object sender, System.EventArgs e)
				{
					updateData(RadiosStructure.TABLE_ONDEMAND_NAME);
				}
				private void buttonGames_Click(object sender, System.EventArgs e)
				{
					// The two tables are updated one after another, and each call reads the force
					// checkbox again.
					updateData(RadiosStructure.TABLE_ONDEMAND_GAMES);
					updateData(RadiosStructure.TABLE_ONDEMAND_WEBS);
				}
				private void updateData(string table)
				{
					this.Cursor = Cursors.WaitCursor;
					bool force = checkBoxForce.Checked;
					UpdateDataFromWeb.UpdateFromWEB_TV(table, labelCount, labelNews, labelUpdate, progressBar1, force);
					// buttonSave starts disabled, so OK becomes available only once at least one
					// update has run.
					this.buttonSave.Enabled = true;
					this.Cursor = Cursors.Default;
				}
			#endregion
		#endregion
		#endregion
	}
}
