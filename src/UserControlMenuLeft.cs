/*
 * The left pane: a search panel, a channel tree filled through LoadDataFromXML, and a publicity
 * control docked at the foot. The constructor builds the controls, paints the panel and then loads
 * the root, so the tree is filled as soon as the control exists. Selecting a node first loads its
 * children by its Tag keyword. It then raises User_Event_IsUrl with two flags, and for tagged
 * nodes it also raises User_Event_TreeClickButtom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeRio.XML;

namespace BeldeRio
{
	/// <summary>
	/// This has the same shape as TreeViewEventHandler, so the AfterSelect arguments are passed on
	/// unchanged.
	/// </summary>
	public delegate void ClickTreeEventHandler(object sender, TreeViewEventArgs e);
	/// <summary>
	/// isUrl is true when the node's Tag has a non-empty url field. isFavorite is true when the
	/// node's parent is titled with the Favorites table name.
	/// </summary>
	public delegate void ClickTreeEnableMenuEventHandler(bool isUrl, bool isFavorite);

	/// <summary>
	/// The channel tree with its search box, and the publicity notice at its foot. A category's
	/// items are loaded the first time it is selected.
	/// </summary>
	public class UserControlMenuLeft : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelSearch;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Button buttonSearch;
		private System.Windows.Forms.CheckBox checkBoxOnDemand;
		private System.Windows.Forms.CheckBox checkBoxTV;
		private System.Windows.Forms.CheckBox checkBoxRadio;
		private System.Windows.Forms.TreeView treeView1;
		public UserControlPublicity userControlPublicity1;
		private System.ComponentModel.Container components = null;

		public event ClickTreeEventHandler User_Event_TreeClickButtom;
		public event ClickTreeEnableMenuEventHandler User_Event_IsUrl;

		public UserControlMenuLeft()
		{
			InitializeComponent();
			User_repaint();
			USER_reloadData();
		}

		/// <summary>
		/// The tree is cleared first, so a reload replaces the nodes instead of doubling them.
		/// Expanding the root shows its direct children.
		/// </summary>
		public void USER_reloadData()
		{
			this.treeView1.Nodes.Clear();
			TreeNode rootNode = LoadDataFromXML.LoadFromXML();
			this.treeView1.Nodes.Add(rootNode);
			rootNode.Expand();
		}

		/// <summary>
		/// Returns null when no node is selected.
		/// </summary>
		public TreeNode USER_GettreeNode()
		{
			return this.treeView1.SelectedNode;
		}

		public void User_repaint()
		{
			this.panelSearch.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.panelSearch.ForeColor = System.Drawing.Color.White;
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelSearch = new System.Windows.Forms.Panel();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.checkBoxOnDemand = new System.Windows.Forms.CheckBox();
			this.checkBoxTV = new System.Windows.Forms.CheckBox();
			this.checkBoxRadio = new System.Windows.Forms.CheckBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.userControlPublicity1 = new UserControlPublicity();
			this.panelSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSearch
			// 
			this.panelSearch.Controls.Add(this.textBoxSearch);
			this.panelSearch.Controls.Add(this.buttonSearch);
			this.panelSearch.Controls.Add(this.checkBoxOnDemand);
			this.panelSearch.Controls.Add(this.checkBoxTV);
			this.panelSearch.Controls.Add(this.checkBoxRadio);
			this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearch.Location = new System.Drawing.Point(0, 0);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Size = new System.Drawing.Size(200, 48);
			this.panelSearch.TabIndex = 0;
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(4, 4);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(128, 20);
			this.textBoxSearch.TabIndex = 0;
			this.textBoxSearch.Text = "";
			// 
			// buttonSearch
			// 
			this.buttonSearch.Location = new System.Drawing.Point(136, 3);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(60, 22);
			this.buttonSearch.TabIndex = 1;
			this.buttonSearch.Text = "Search";
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// checkBoxOnDemand
			// 
			this.checkBoxOnDemand.Checked = true;
			this.checkBoxOnDemand.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxOnDemand.Location = new System.Drawing.Point(4, 26);
			this.checkBoxOnDemand.Name = "checkBoxOnDemand";
			this.checkBoxOnDemand.Size = new System.Drawing.Size(84, 20);
			this.checkBoxOnDemand.TabIndex = 2;
			this.checkBoxOnDemand.Text = "On Demand";
			// 
			// checkBoxTV
			// 
			this.checkBoxTV.Checked = true;
			this.checkBoxTV.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxTV.Location = new System.Drawing.Point(90, 26);
			this.checkBoxTV.Name = "checkBoxTV";
			this.checkBoxTV.Size = new System.Drawing.Size(40, 20);
			this.checkBoxTV.TabIndex = 3;
			this.checkBoxTV.Text = "TV";
			// 
			// checkBoxRadio
			// 
			this.checkBoxRadio.Checked = true;
			this.checkBoxRadio.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRadio.Location = new System.Drawing.Point(132, 26);
			this.checkBoxRadio.Name = "checkBoxRadio";
			this.checkBoxRadio.Size = new System.Drawing.Size(64, 20);
			this.checkBoxRadio.TabIndex = 4;
			this.checkBoxRadio.Text = "Radio";
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 48);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(200, 272);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// userControlPublicity1
			// 
			this.userControlPublicity1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.userControlPublicity1.Location = new System.Drawing.Point(0, 320);
			this.userControlPublicity1.Name = "userControlPublicity1";
			this.userControlPublicity1.Size = new System.Drawing.Size(200, 64);
			this.userControlPublicity1.TabIndex = 2;
			// 
			// UserControlMenuLeft
			// 
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.userControlPublicity1);
			this.Controls.Add(this.panelSearch);
			this.Name = "UserControlMenuLeft";
			this.Size = new System.Drawing.Size(200, 384);
			this.panelSearch.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			// The three type checkboxes start checked, so by default the search covers on-demand,
			// TV and radio items.
			LoadDataFromXML.searchAllChannelList(this.textBoxSearch.Text, this.checkBoxOnDemand.Checked, this.checkBoxTV.Checked, this.checkBoxRadio.Checked);
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			// A category loads its items the first time it is selected, while it has no children.
			if ((node.Tag != null) && (node.Nodes.Count == 0))
			{
				string tag = node.Tag.ToString();
				if (tag == "COUNTRY") LoadDataFromXML.loadCountryData(node, node.Text);
				if (tag == "GENRE") LoadDataFromXML.loadGenreData(node, node.Text);
				if (tag == "ONDEMAND") LoadDataFromXML.loadOnDemandGenreData(node, node.Text);
				// The node text is prefixed before loading, so a node "Jazz" loads "Free
				// Music\Jazz".
				if (tag == "ONDEMANDMUSIC") LoadDataFromXML.loadOnDemandGenreData(node, "Free Music\\" + node.Text);
				// 1 goes with the radio file and 2 with the TV file. MOVIES and SPORTS read the
				// same TV file as ALLTV and differ only in the last argument.
				if (tag == "ALLRADIOS") LoadDataFromXML.LoadFromXML_Radios(node, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1, "");
				if (tag == "ALLTV") LoadDataFromXML.LoadFromXML_Radios(node, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, "");
				if (tag == "MOVIES") LoadDataFromXML.LoadFromXML_Radios(node, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, "#Movies");
				if (tag == "SPORTS") LoadDataFromXML.LoadFromXML_Radios(node, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, "#Sport");
				if (tag == "GAMES") GameDataFromXML.LoadFromXML_Local(node);
			}
			// This runs for every node, not only for ones just loaded. A null Tag gives false
			// without any parsing.
			bool isUrl = (node.Tag != null) && !LoadDataFromXML.parseXMLField(node.Tag.ToString(), RadiosStructure.TABLE_COLUMNS_URL).Equals("");
			// Only a direct child of the Favorites node counts, not a deeper descendant.
			bool isFavorite = (node.Parent != null) && (node.Parent.Text == RadiosStructure.TABLE_FAVORITES_NAME);
			if (this.User_Event_IsUrl != null)
			{
				this.User_Event_IsUrl(isUrl, isFavorite);
			}
			// Untagged nodes raise no click event, while User_Event_IsUrl above fires for every
			// node.
			if ((node.Tag != null) && (this.User_Event_TreeClickButtom != null))
			{
				this.User_Event_TreeClickButtom(this, e);
			}
		}
	}
}
