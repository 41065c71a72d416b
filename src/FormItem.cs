/*
 * A dialog for adding a new list item or editing an existing one, covering name, URL, web address,
 * description, country, category, genre and schedule address. If a caller sets USER_DataToEdit
 * before the form loads, the load handler fills the fields from that item and locks the category;
 * otherwise the form opens blank as "New Item". Save either writes the edits back through
 * Admin_saveAllItemData and builds a replacement tag, read through USER_newTag, or adds a new item
 * through SaveToXML. In admin mode, three extra buttons run loaders fed from the URL or country
 * text.
 */
#region Using directives

using BeldeRio.XML;
using BeldeRio.Basura;

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BeldeRio
{
	public class FormItem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ListBox listBoxCountry;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxCategories;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelBox;
		private System.Windows.Forms.TextBox textBoxDes;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxWeb;
		private System.Windows.Forms.TextBox textBoxSchedule;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxGenre;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonWork;
		private System.Windows.Forms.ComboBox comboBoxSubGenre;
		private System.Windows.Forms.Button buttonWorkRadio;
		private System.Windows.Forms.Button buttonPapers;		
		private System.Windows.Forms.Button buttonCheck;

		///
		/// Required designer variable.
		/// 
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Write-only, and read only by the Load handler, so it must be set before the form is
		/// shown for edit mode to take effect.
		/// </summary>
		public string USER_DataToEdit
		{
			set { _DataToEdit = value;}
		}

		/// <summary>
		/// Stays null unless Save succeeds in edit mode.
		/// </summary>
		public string USER_newTag
		{
			get {return _newTag;}
		}
		
		string _DataToEdit;
		/// <summary>
		/// Filled by Admin_getAllItemData and compared with the file name constants to pick the
		/// category; also passed back on save.
		/// </summary>
		string _FileToEdit;
		string _newTag;
		/// <summary>
		/// The address as loaded, so the save can find the stored item even after the URL box is
		/// edited.
		/// </summary>
		string _oldURLToEdit;

		/// <summary>
		/// Clases Constructor
		/// </summary>
		public FormItem()
		{
			InitializeComponent();
			_DataToEdit = null;
			_FileToEdit = null;
			_oldURLToEdit = null;
			_newTag = null;
			panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
		}


		private void FormItem_Load(object sender, System.EventArgs e)
		{			
			ArrayList arrayL = CountriesClass.loadArray();
			listBoxCountry.Items.AddRange(arrayL.ToArray());
			// Setting index 0 needs at least one item in the list.
			listBoxCountry.SelectedIndex = 0;	
		
			ArrayList arrayG = CountriesClass.loadArrayGenre();
			comboBoxGenre.Items.AddRange( arrayG.ToArray() );
			comboBoxGenre.SelectedIndex = 0;
			
			ArrayList arrayM = CountriesClass.loadArrayMusicGenre();
			comboBoxSubGenre.Items.AddRange( arrayM.ToArray() );
			comboBoxSubGenre.SelectedIndex = 0;
									
			comboBoxCategories.Items.Add( RadiosStructure.TABLE_RADIO_NAME );
			comboBoxCategories.Items.Add( RadiosStructure.TABLE_TV_NAME );
			comboBoxCategories.Items.Add( RadiosStructure.TABLE_ONDEMAND_NAME );
			comboBoxCategories.Items.Add( RadiosStructure.TABLE_ONDEMAND_GAMES );
			comboBoxCategories.Items.Add( RadiosStructure.TABLE_ONDEMAND_WEBS );
			// Going from no selection to index 0 fires comboBoxCategories_SelectedIndexChanged,
			// which clears the genre list filled above and reloads it for the first category.
			comboBoxCategories.SelectedIndex = 0;
			
			//Button Activated by ADMIN Options(no visible by users)
			buttonWork.Visible = RadiosStructure.APP_ADMIN_MODE;
			buttonWorkRadio.Visible = RadiosStructure.APP_ADMIN_MODE;
			buttonPapers.Visible = RadiosStructure.APP_ADMIN_MODE;
			
			if (_DataToEdit != null)		//When RadioForm Call me
			{
				// The duplicate check is offered only for new items.
				buttonCheck.Visible = false;
				
				Text="Edit Item Propierties";
				string name = "";
				string address = "";
				string version = "";
				string country = "";
				string web = "";
				string genre = "";
				string description = "";
				string scheduleAddress = "";
				
				LoadDataFromXML.Admin_getAllItemData( _DataToEdit, out _FileToEdit, out address, out name, out country, out web, out genre, out version, out description, out scheduleAddress );
				_oldURLToEdit = address;
								
				textBoxUrl.Text = address;
				textBoxWeb.Text = web;
				textBoxName.Text = name;
				textBoxDes.Text = description;
				// Setting Text selects the matching country entry, if one exists.
				listBoxCountry.Text = country;
				textBoxSchedule.Text = scheduleAddress;
				
				// If no file name matches, the category stays at index 0.
				if (_FileToEdit == RadiosStructure.APP_FILE_NAME_RADIO)
					comboBoxCategories.Text = RadiosStructure.TABLE_RADIO_NAME;
				
				if (_FileToEdit == RadiosStructure.APP_FILE_NAME_TV)
					comboBoxCategories.Text = RadiosStructure.TABLE_TV_NAME;
				
				if (_FileToEdit == RadiosStructure.APP_FILE_NAME_ONDEMAND)
					comboBoxCategories.Text = RadiosStructure.TABLE_ONDEMAND_NAME;
				
				if (_FileToEdit == RadiosStructure.APP_FILE_NAME_GAMES)
					comboBoxCategories.Text = RadiosStructure.TABLE_ONDEMAND_GAMES;
								
				if (_FileToEdit == RadiosStructure.APP_FILE_NAME_WEBS)
					comboBoxCategories.Text = RadiosStructure.TABLE_ONDEMAND_WEBS;

				// Locked so an edited item keeps its file.
				comboBoxCategories.Enabled = false;
				
				// A stored genre such as "Free Music\Jazz" splits at the backslash (index 10), so
				// Substring(11, 15 - 11) gives "Jazz". Without a backslash, IndexOf returns -1 and
				// the whole string is used.
				if ( genre.IndexOf("Free Music",0) > -1 )
				{					
					comboBoxGenre.Text = "Free Music";
					comboBoxSubGenre.Text  = genre.Substring( genre.IndexOf("\\") +1 , genre.Length - (genre.IndexOf("\\")+1) );
					comboBoxSubGenre.Visible = true;
				}
				else
					comboBoxGenre.Text = genre;				
			}
		}

		#region Windows Form Designer generated code
		/// 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormItem));
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxCategories = new System.Windows.Forms.ComboBox();
			this.panelBack = new System.Windows.Forms.Panel();
			this.buttonPapers = new System.Windows.Forms.Button();
			this.buttonWorkRadio = new System.Windows.Forms.Button();
			this.buttonWork = new System.Windows.Forms.Button();
			this.panelBox = new System.Windows.Forms.Panel();
			this.buttonCheck = new System.Windows.Forms.Button();
			this.textBoxSchedule = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxSubGenre = new System.Windows.Forms.ComboBox();
			this.comboBoxGenre = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxDes = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxWeb = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.listBoxCountry = new System.Windows.Forms.ListBox();
			this.panelBack.SuspendLayout();
			this.panelBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(152, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			// 
			// buttonSave
			// 
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Enabled = false;
			this.buttonSave.Location = new System.Drawing.Point(472, 216);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.TabIndex = 7;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(224, 40);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(160, 20);
			this.textBoxName.TabIndex = 2;
			this.textBoxName.Text = "";
			this.textBoxName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(368, 216);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Location = new System.Drawing.Point(224, 72);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.PasswordChar = '*';
			this.textBoxUrl.Size = new System.Drawing.Size(264, 20);
			this.textBoxUrl.TabIndex = 3;
			this.textBoxUrl.Text = "";
			this.textBoxUrl.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(152, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Url:";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(152, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Categorie:";
			// 
			// comboBoxCategories
			// 
			this.comboBoxCategories.Location = new System.Drawing.Point(224, 16);
			this.comboBoxCategories.Name = "comboBoxCategories";
			this.comboBoxCategories.Size = new System.Drawing.Size(160, 21);
			this.comboBoxCategories.TabIndex = 1;
			this.comboBoxCategories.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategories_SelectedIndexChanged);
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.buttonPapers);
			this.panelBack.Controls.Add(this.buttonWorkRadio);
			this.panelBack.Controls.Add(this.buttonWork);
			this.panelBack.Controls.Add(this.panelBox);
			this.panelBack.Controls.Add(this.buttonSave);
			this.panelBack.Controls.Add(this.buttonCancel);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(562, 248);
			this.panelBack.TabIndex = 11;
			// 
			// buttonPapers
			// 
			this.buttonPapers.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonPapers.Location = new System.Drawing.Point(176, 216);
			this.buttonPapers.Name = "buttonPapers";
			this.buttonPapers.Size = new System.Drawing.Size(80, 23);
			this.buttonPapers.TabIndex = 12;
			this.buttonPapers.Text = "NewsPAPERS";
			this.buttonPapers.Visible = false;
			this.buttonPapers.Click += new System.EventHandler(this.buttonPapers_Click);
			// 
			// buttonWorkRadio
			// 
			this.buttonWorkRadio.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonWorkRadio.Location = new System.Drawing.Point(88, 216);
			this.buttonWorkRadio.Name = "buttonWorkRadio";
			this.buttonWorkRadio.Size = new System.Drawing.Size(80, 23);
			this.buttonWorkRadio.TabIndex = 11;
			this.buttonWorkRadio.Text = "Work RADIO";
			this.buttonWorkRadio.Visible = false;
			this.buttonWorkRadio.Click += new System.EventHandler(this.buttonWorkRadio_Click);
			// 
			// buttonWork
			// 
			this.buttonWork.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonWork.Location = new System.Drawing.Point(8, 216);
			this.buttonWork.Name = "buttonWork";
			this.buttonWork.TabIndex = 9;
			this.buttonWork.Text = "History";
			this.buttonWork.Visible = false;
			this.buttonWork.Click += new System.EventHandler(this.buttonWork_Click);
			// 
			// panelBox
			// 
			this.panelBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panelBox.Controls.Add(this.buttonCheck);
			this.panelBox.Controls.Add(this.textBoxSchedule);
			this.panelBox.Controls.Add(this.label7);
			this.panelBox.Controls.Add(this.comboBoxSubGenre);
			this.panelBox.Controls.Add(this.comboBoxGenre);
			this.panelBox.Controls.Add(this.label6);
			this.panelBox.Controls.Add(this.textBoxDes);
			this.panelBox.Controls.Add(this.label5);
			this.panelBox.Controls.Add(this.textBoxWeb);
			this.panelBox.Controls.Add(this.label4);
			this.panelBox.Controls.Add(this.listBoxCountry);
			this.panelBox.Controls.Add(this.label1);
			this.panelBox.Controls.Add(this.textBoxName);
			this.panelBox.Controls.Add(this.textBoxUrl);
			this.panelBox.Controls.Add(this.label2);
			this.panelBox.Controls.Add(this.label3);
			this.panelBox.Controls.Add(this.comboBoxCategories);
			this.panelBox.Location = new System.Drawing.Point(8, 8);
			this.panelBox.Name = "panelBox";
			this.panelBox.Size = new System.Drawing.Size(544, 200);
			this.panelBox.TabIndex = 10;
			// 
			// buttonCheck
			// 
			this.buttonCheck.Image = ((System.Drawing.Image)(resources.GetObject("buttonCheck.Image")));
			this.buttonCheck.Location = new System.Drawing.Point(492, 72);
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.Size = new System.Drawing.Size(20, 20);
			this.buttonCheck.TabIndex = 17;
			this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
			// 
			// textBoxSchedule
			// 
			this.textBoxSchedule.Location = new System.Drawing.Point(264, 144);
			this.textBoxSchedule.Name = "textBoxSchedule";
			this.textBoxSchedule.Size = new System.Drawing.Size(248, 20);
			this.textBoxSchedule.TabIndex = 15;
			this.textBoxSchedule.Text = "";
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(152, 144);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "Schedule Address:";
			// 
			// comboBoxSubGenre
			// 
			this.comboBoxSubGenre.Location = new System.Drawing.Point(352, 168);
			this.comboBoxSubGenre.Name = "comboBoxSubGenre";
			this.comboBoxSubGenre.Size = new System.Drawing.Size(121, 21);
			this.comboBoxSubGenre.TabIndex = 14;
			this.comboBoxSubGenre.Visible = false;
			// 
			// comboBoxGenre
			// 
			this.comboBoxGenre.Location = new System.Drawing.Point(224, 168);
			this.comboBoxGenre.Name = "comboBoxGenre";
			this.comboBoxGenre.Size = new System.Drawing.Size(121, 21);
			this.comboBoxGenre.TabIndex = 13;
			this.comboBoxGenre.SelectedIndexChanged += new System.EventHandler(this.comboBoxGenre_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(152, 176);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "Genre:";
			// 
			// textBoxDes
			// 
			this.textBoxDes.Location = new System.Drawing.Point(224, 120);
			this.textBoxDes.Name = "textBoxDes";
			this.textBoxDes.Size = new System.Drawing.Size(288, 20);
			this.textBoxDes.TabIndex = 5;
			this.textBoxDes.Text = "";
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(152, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 11;
			this.label5.Text = "Description:";
			// 
			// textBoxWeb
			// 
			this.textBoxWeb.Location = new System.Drawing.Point(224, 96);
			this.textBoxWeb.Name = "textBoxWeb";
			this.textBoxWeb.Size = new System.Drawing.Size(288, 20);
			this.textBoxWeb.TabIndex = 4;
			this.textBoxWeb.Text = "";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(152, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Web Address:";
			// 
			// listBoxCountry
			// 
			this.listBoxCountry.Location = new System.Drawing.Point(16, 16);
			this.listBoxCountry.Name = "listBoxCountry";
			this.listBoxCountry.Size = new System.Drawing.Size(120, 147);
			this.listBoxCountry.TabIndex = 6;
			// 
			// FormItem
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(562, 248);
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormItem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Item";
			this.Load += new System.EventHandler(this.FormItem_Load);
			this.panelBack.ResumeLayout(false);
			this.panelBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Releases the designer container before the base form cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes unless the catch resets it.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e) 
		{
			try{				
				string genre = comboBoxGenre.Text;
				// Rebuilds the combined "Free Music\sub" form that the load handler splits apart.
				if ( comboBoxGenre.Text.Equals("Free Music") ) 
					genre = "Free Music\\" + comboBoxSubGenre.Text;

				string category = comboBoxCategories.Text;
				string name = textBoxName.Text;
				string address = textBoxUrl.Text;
				string country = listBoxCountry.Text;
				string web = textBoxWeb.Text;
				string description = textBoxDes.Text;
				string scheduleAddress = textBoxSchedule.Text;
				
				if ( _DataToEdit != null )
				{
					// Version and file come from the original data, so the new tag keeps them
					// unchanged.
					string version = LoadDataFromXML.parseXMLField( _DataToEdit, RadiosStructure.TABLE_COLUMNS_VER );
					string fileName = LoadDataFromXML.parseXMLField( _DataToEdit, RadiosStructure.TABLE_COLUMNS_FILE );
					
					// Only the tag gets the encrypted address.
					_newTag = LoadDataFromXML.generateXMLString( name, Cryption.Encrypt(address) , web, description, country, genre, version, fileName, scheduleAddress );
				}
								
				if ( _DataToEdit != null )
				{				
					// The admin save gets the trimmed URL, while the new-item path gets the
					// untrimmed text.
					string address2 = textBoxUrl.Text.Trim();				
					LoadDataFromXML.Admin_saveAllItemData( _oldURLToEdit, address2, _FileToEdit, name, web, genre, description, country, scheduleAddress );
				}
				else
					LoadDataFromXML.SaveToXML(category, name, address, country, web, description, genre, scheduleAddress);
		
				//Save Data to File Ok
				MessageBox.Show("Saved OK");
				this.Close();
			}	
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message );
				// Setting None keeps the modal dialog open after the error message.
				this.DialogResult = DialogResult.None;
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e) 
		{
			this.Close();		
		}
		
		/// <summary>
		/// On-demand items use their own genre list, and every other category uses the general one.
		/// Setting index 0 then fires the genre handler, which updates sub-genre visibility.
		/// </summary>
		private void comboBoxCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboBoxGenre.Items.Clear();
			
			if ( comboBoxCategories.Text == RadiosStructure.TABLE_ONDEMAND_NAME ) 
			{
				ArrayList arrayG= CountriesClass.loadArrayOnDemandGenre();	
				comboBoxGenre.Items.AddRange( arrayG.ToArray() );					
				comboBoxGenre.SelectedIndex = 0;
			}
			else
			{
				ArrayList arrayG= CountriesClass.loadArrayGenre();
				
				comboBoxGenre.Items.AddRange( arrayG.ToArray() );
				comboBoxGenre.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The sub-genre box shows only for "Free Music", matching the combined string built on
		/// save.
		/// </summary>
		private void comboBoxGenre_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( comboBoxGenre.Text.Equals("Free Music") )
				comboBoxSubGenre.Visible = true;
			else
				comboBoxSubGenre.Visible = false;
		}

		/// <summary>
		/// This button's DialogResult is OK, so in a modal dialog the click also closes the form.
		/// </summary>
		private void buttonWork_Click(object sender, System.EventArgs e)
		{
			ClassLoadTV cl = new ClassLoadTV();
			cl.processData( textBoxUrl.Text.Trim() );

		}

		private void buttonWorkRadio_Click(object sender, System.EventArgs e)
		{
			ClassLoadRadios cl = new ClassLoadRadios();
			// The first argument is the URL text plus ".txt", and the second is the untrimmed URL.
			cl.processData( textBoxUrl.Text.Trim() + ".txt" , textBoxUrl.Text  );
		}

		private void buttonPapers_Click(object sender, System.EventArgs e)
		{
			// The trimmed country name is used both as the label and, with ".txt", as the file
			// argument.
			string nameCountry = listBoxCountry.Text.Trim();
			
			ClassLoadPaper cp = new ClassLoadPaper();
			cp.processData( nameCountry + ".txt", nameCountry );
		}

		/// <summary>
		/// Save is enabled only when both name and URL are non-empty; whitespace counts as text.
		/// Filling the boxes in edit mode fires this handler, so Save starts enabled there.
		/// </summary>
		private void textBox_TextChanged(object sender, System.EventArgs e)
		{			
			if ( textBoxName.Text.Equals("") == false && textBoxUrl.Text.Equals("") == false )
				buttonSave.Enabled = true;
			else
				buttonSave.Enabled = false;
		}

		private void buttonCheck_Click(object sender, System.EventArgs e)
		{
			string category = comboBoxCategories.Text;
			// A non-null return means the URL already exists in the chosen category, and it is
			// appended to the message.
			string ret = LoadDataFromXML.searchForChannel( textBoxUrl.Text, category );
			
			if ( ret != null )
				MessageBox.Show("Address founded in List !" + ret);
			else
				MessageBox.Show("Address not founded in List!");
		}
		
	}
}
