/*
 * A player bar made of a toolbar, a volume slider from 0 to 100, four detail labels, a status
 * label and a progress bar. The host pushes state in through the user_set methods and hears back
 * through two events: ClickButton_Event carries the clicked button's Tag string, and
 * ClickVolume_Event carries the slider's value. Play and Stop take turns in one place, so only one
 * of them shows at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeRio.XML;

namespace BeldeRio
{
	public delegate void ClickVolumeEventHandler(int vol);
	/// <summary>
	/// The argument is the button's Tag, such as "Play" or "Full", so handlers that match on these
	/// strings stop working if a Tag is renamed.
	/// </summary>
	public delegate void ClickButtonEventHandler(string buttonTag);

	/// <summary>
	/// The bar under the player: its buttons, the volume, the details of the item playing, the
	/// player's status and a progress bar.
	/// </summary>
	public class UserControlBottom : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonFavorites;
		private System.Windows.Forms.ToolBarButton toolBarButtonPlay;
		private System.Windows.Forms.ToolBarButton toolBarButtonStop;
		private System.Windows.Forms.ToolBarButton toolBarButtonProperty;
		private System.Windows.Forms.ToolBarButton toolBarButtonMute;
		private System.Windows.Forms.ToolBarButton toolBarButtonFull;
		private System.Windows.Forms.TrackBar trackBarVolume;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.Label labelResume;
		private System.Windows.Forms.Label labelSchedule;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.ComponentModel.Container components = null;

		public event ClickButtonEventHandler ClickButton_Event;
		public event ClickVolumeEventHandler ClickVolume_Event;

		public UserControlBottom()
		{
			InitializeComponent();
			User_repaint();
		}

		/// <summary>
		/// True shows Play and hides Stop, and false does the reverse, so exactly one of the two is
		/// visible.
		/// </summary>
		public void user_setBottonsPlay(bool b)
		{
			this.toolBarButtonPlay.Visible = b;
			this.toolBarButtonStop.Visible = !b;
		}

		/// <summary>
		/// The inverse of user_setBottonsPlay: passing true shows Stop and hides Play.
		/// </summary>
		public void user_setBottonsStop(bool b)
		{
			this.user_setBottonsPlay(!b);
		}

		public void user_setOtherData(string name, string address, string resume, string schedule)
		{
			this.labelName.Text = name;
			this.labelAddress.Text = address;
			this.labelResume.Text = resume;
			this.labelSchedule.Text = schedule;
		}

		public void user_setStatus(string text)
		{
			this.labelStatus.Text = text;
		}

		/// <summary>
		/// Setting Value raises ValueChanged when the value changes, so this also fires
		/// ClickVolume_Event back to the host. A value outside 0 to 100 makes the TrackBar throw.
		/// </summary>
		public void user_setVolume(int v)
		{
			this.trackBarVolume.Value = v;
		}

		/// <summary>
		/// Value must lie between min and max or the ProgressBar throws. Note that max comes first
		/// in the arguments.
		/// </summary>
		public void user_setProgressBar(int max, int min, int value)
		{
			this.progressBar1.Minimum = min;
			this.progressBar1.Maximum = max;
			this.progressBar1.Value = value;
		}

		public void user_setBottonFavorite(bool b)
		{
			this.toolBarButtonFavorites.Enabled = b;
		}

		public void User_repaint()
		{
			this.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.ForeColor = System.Drawing.Color.White;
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
			this.toolBarButtonFavorites = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPlay = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonProperty = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonMute = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFull = new System.Windows.Forms.ToolBarButton();
			this.trackBarVolume = new System.Windows.Forms.TrackBar();
			this.labelName = new System.Windows.Forms.Label();
			this.labelAddress = new System.Windows.Forms.Label();
			this.labelResume = new System.Windows.Forms.Label();
			this.labelSchedule = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.toolBarButtonFavorites, this.toolBarButtonPlay, this.toolBarButtonStop, this.toolBarButtonProperty, this.toolBarButtonMute, this.toolBarButtonFull});
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Size = new System.Drawing.Size(605, 40);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonFavorites
			// 
			this.toolBarButtonFavorites.Enabled = false;
			this.toolBarButtonFavorites.Tag = "Favorites";
			this.toolBarButtonFavorites.Text = "Favorites";
			// 
			// toolBarButtonPlay
			// 
			this.toolBarButtonPlay.Tag = "Play";
			this.toolBarButtonPlay.Text = "Play";
			// 
			// toolBarButtonStop
			// 
			this.toolBarButtonStop.Tag = "Stop";
			this.toolBarButtonStop.Text = "Stop";
			this.toolBarButtonStop.Visible = false;
			// 
			// toolBarButtonProperty
			// 
			this.toolBarButtonProperty.Tag = "Property";
			this.toolBarButtonProperty.Text = "Property";
			// 
			// toolBarButtonMute
			// 
			this.toolBarButtonMute.Tag = "Mute";
			this.toolBarButtonMute.Text = "Mute";
			// 
			// toolBarButtonFull
			// 
			this.toolBarButtonFull.Tag = "Full";
			this.toolBarButtonFull.Text = "Full";
			// 
			// trackBarVolume
			// 
			this.trackBarVolume.Location = new System.Drawing.Point(464, 42);
			this.trackBarVolume.Maximum = 100;
			this.trackBarVolume.Name = "trackBarVolume";
			this.trackBarVolume.Size = new System.Drawing.Size(136, 42);
			this.trackBarVolume.TabIndex = 6;
			this.trackBarVolume.TickFrequency = 10;
			this.trackBarVolume.ValueChanged += new System.EventHandler(this.trackBarVolume_ValueChanged);
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(8, 42);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(280, 16);
			this.labelName.TabIndex = 1;
			// 
			// labelAddress
			// 
			this.labelAddress.Location = new System.Drawing.Point(8, 58);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(280, 16);
			this.labelAddress.TabIndex = 2;
			// 
			// labelResume
			// 
			this.labelResume.Location = new System.Drawing.Point(8, 74);
			this.labelResume.Name = "labelResume";
			this.labelResume.Size = new System.Drawing.Size(280, 16);
			this.labelResume.TabIndex = 3;
			// 
			// labelSchedule
			// 
			this.labelSchedule.Location = new System.Drawing.Point(296, 42);
			this.labelSchedule.Name = "labelSchedule";
			this.labelSchedule.Size = new System.Drawing.Size(160, 16);
			this.labelSchedule.TabIndex = 4;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(296, 58);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(160, 16);
			this.labelStatus.TabIndex = 5;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(296, 76);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(160, 12);
			this.progressBar1.TabIndex = 7;
			// 
			// UserControlBottom
			// 
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.labelAddress);
			this.Controls.Add(this.labelResume);
			this.Controls.Add(this.labelSchedule);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.trackBarVolume);
			this.Controls.Add(this.toolBar1);
			this.Name = "UserControlBottom";
			this.Size = new System.Drawing.Size(605, 96);
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Every button gets a Tag in InitializeComponent, and a button without one would throw on
		/// ToString here.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (this.ClickButton_Event != null)
			{
				this.ClickButton_Event(e.Button.Tag.ToString());
			}
		}

		/// <summary>
		/// This fires for user drags and for user_setVolume calls alike.
		/// </summary>
		private void trackBarVolume_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.ClickVolume_Event != null)
			{
				this.ClickVolume_Event(this.trackBarVolume.Value);
			}
		}
	}
}
