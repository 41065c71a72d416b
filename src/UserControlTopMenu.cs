/*
 * A top toolbar of fourteen buttons, where each command is identified by the button's Tag string,
 * not its text. A click is passed on as User_Event_ToolClickButtom, carrying the button, the click
 * arguments and the Tag. Remove and Favorites start disabled and change state only through the two
 * write-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeRio.XML;

namespace BeldeRio
{
	/// <summary>
	/// sender is the clicked ToolBarButton, not the toolbar. buttonTag is that button's Tag, for
	/// example "OLL" for the Online button.
	/// </summary>
	public delegate void ClickToolsBarEventHandler(object sender, EventArgs e, string buttonTag);

	/// <summary>
	/// The top menu: a tool bar whose buttons carry in their Tag the command that FormMain runs.
	/// </summary>
	public class UserControlTopMenu : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonOnline;
		private System.Windows.Forms.ToolBarButton toolBarButtonHome;
		private System.Windows.Forms.ToolBarButton toolBarButtonReal;
		private System.Windows.Forms.ToolBarButton toolBarButtonNew;
		private System.Windows.Forms.ToolBarButton toolBarButtonProperties;
		private System.Windows.Forms.ToolBarButton toolBarButtonRemove;
		private System.Windows.Forms.ToolBarButton toolBarButtonFavorites;
		private System.Windows.Forms.ToolBarButton toolBarButtonWeb;
		private System.Windows.Forms.ToolBarButton toolBarButtonOptions;
		private System.Windows.Forms.ToolBarButton toolBarButtonRegister;
		private System.Windows.Forms.ToolBarButton toolBarButtonAbout;
		private System.Windows.Forms.ToolBarButton toolBarButtonMin;
		private System.Windows.Forms.ToolBarButton toolBarButtonMax;
		private System.Windows.Forms.ToolBarButton toolBarButtonExit;
		private System.ComponentModel.Container components = null;

		public event ClickToolsBarEventHandler User_Event_ToolClickButtom;

		public UserControlTopMenu()
		{
			InitializeComponent();
			User_repaint();
		}

		/// <summary>
		/// There is no getter, so a caller that needs the current state must keep track of it
		/// itself.
		/// </summary>
		public bool User_Tool_Favorites_State
		{
			set { this.toolBarButtonFavorites.Enabled = value; }
		}

		public bool User_Tool_Remove_State
		{
			set { this.toolBarButtonRemove.Enabled = value; }
		}

		/// <summary>
		/// Only the background follows APP_BACKCOLOR_FRAME. The colour is copied when this runs, so
		/// call it again after changing that static.
		/// </summary>
		public void User_repaint()
		{
			this.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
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
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonOnline = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHome = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonReal = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonProperties = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRemove = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFavorites = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonWeb = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOptions = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRegister = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonAbout = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonMin = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonMax = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExit = new System.Windows.Forms.ToolBarButton();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.toolBarButtonOnline, this.toolBarButtonHome, this.toolBarButtonReal, this.toolBarButtonNew, this.toolBarButtonProperties, this.toolBarButtonRemove, this.toolBarButtonFavorites, this.toolBarButtonWeb, this.toolBarButtonOptions, this.toolBarButtonRegister, this.toolBarButtonAbout, this.toolBarButtonMin, this.toolBarButtonMax, this.toolBarButtonExit});
			this.toolBar1.ButtonSize = new System.Drawing.Size(54, 40);
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(805, 56);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonOnline
			// 
			this.toolBarButtonOnline.Tag = "OLL";
			this.toolBarButtonOnline.Text = "Online";
			// 
			// toolBarButtonHome
			// 
			this.toolBarButtonHome.Tag = "Home";
			this.toolBarButtonHome.Text = "Home";
			// 
			// toolBarButtonReal
			// 
			this.toolBarButtonReal.Tag = "Real";
			this.toolBarButtonReal.Text = "Real";
			// 
			// toolBarButtonNew
			// 
			this.toolBarButtonNew.Tag = "New";
			this.toolBarButtonNew.Text = "New";
			// 
			// toolBarButtonProperties
			// 
			this.toolBarButtonProperties.Tag = "Properties";
			this.toolBarButtonProperties.Text = "Properties";
			// 
			// toolBarButtonRemove
			// 
			this.toolBarButtonRemove.Tag = "Remove";
			this.toolBarButtonRemove.Text = "Remove";
			this.toolBarButtonRemove.Enabled = false;
			// 
			// toolBarButtonFavorites
			// 
			this.toolBarButtonFavorites.Tag = "AddFavorites";
			this.toolBarButtonFavorites.Text = "Favorites";
			this.toolBarButtonFavorites.Enabled = false;
			// 
			// toolBarButtonWeb
			// 
			this.toolBarButtonWeb.Tag = "Web";
			this.toolBarButtonWeb.Text = "Web";
			// 
			// toolBarButtonOptions
			// 
			this.toolBarButtonOptions.Tag = "Options";
			this.toolBarButtonOptions.Text = "Options";
			// 
			// toolBarButtonRegister
			// 
			this.toolBarButtonRegister.Tag = "Register";
			this.toolBarButtonRegister.Text = "Register";
			// 
			// toolBarButtonAbout
			// 
			this.toolBarButtonAbout.Tag = "About";
			this.toolBarButtonAbout.Text = "About";
			// 
			// toolBarButtonMin
			// 
			this.toolBarButtonMin.Tag = "Min";
			this.toolBarButtonMin.Text = "Min";
			// 
			// toolBarButtonMax
			// 
			this.toolBarButtonMax.Tag = "Max";
			this.toolBarButtonMax.Text = "Max";
			// 
			// toolBarButtonExit
			// 
			this.toolBarButtonExit.Tag = "Exit";
			this.toolBarButtonExit.Text = "Exit";
			// 
			// UserControlTopMenu
			// 
			this.Controls.Add(this.toolBar1);
			this.Name = "UserControlTopMenu";
			this.Size = new System.Drawing.Size(805, 56);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each button gets a Tag above, and a button without one would throw on ToString here.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (this.User_Event_ToolClickButtom != null)
			{
				this.User_Event_ToolClickButtom(e.Button, e, e.Button.Tag.ToString());
			}
		}
	}
}
