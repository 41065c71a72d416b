// Stand-in for the Windows Media Player control (AxWMPLib, WMPLib), a host that is not rebuilt.
// It decodes nothing: it keeps the address, the settings and the play state, raises the play
// state and status events as the player does, and shows the address and its state as text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WMPLib
{
	public enum WMPPlayState
	{
		wmppsUndefined = 0,
		wmppsStopped = 1,
		wmppsPaused = 2,
		wmppsPlaying = 3,
		wmppsMediaEnded = 8,
		wmppsReady = 10
	}

	public class IWMPSettings
	{
		public bool autoStart = true;
		public int volume = 50;
		public bool mute = false;
	}

	public class IWMPMedia
	{
		/// <summary>
		/// Always stays 0 here, whereas the real player reports the length of the opened media.
		/// </summary>
		public double duration = 0;
	}

	public class IWMPControls
	{
		private AxWMPLib.AxWindowsMediaPlayer player;
		public double currentPosition = 0;

		public IWMPControls(AxWMPLib.AxWindowsMediaPlayer player)
		{
			this.player = player;
		}

		public void play()
		{
			if (this.player.URL != "")
			{
				// Goes straight to Playing without opening anything, while the real player first
				// passes through transitioning and buffering states and raises PlayStateChange for
				// each.
				this.player.setPlayState(WMPPlayState.wmppsPlaying, "Playing");
			}
		}

		public void stop()
		{
			this.currentPosition = 0;
			this.player.setPlayState(WMPPlayState.wmppsStopped, "Stopped");
		}
	}
}

namespace AxWMPLib
{
	using WMPLib;

	public class _WMPOCXEvents_PlayStateChangeEvent
	{
		public int newState;

		public _WMPOCXEvents_PlayStateChangeEvent(int newState)
		{
			this.newState = newState;
		}
	}

	public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

	public class AxWindowsMediaPlayer : Control, ISupportInitialize
	{
		private AxHost.State ocxState;
		private ContainerControl containingControl;
		private string url = "";
		private IWMPSettings settingsPlayer = new IWMPSettings();
		private IWMPControls controls;
		private IWMPMedia media = new IWMPMedia();
		private WMPPlayState state = WMPPlayState.wmppsUndefined;
		private string statusText = "";
		private bool full = false;

		public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
		public event EventHandler StatusChange;

		public AxWindowsMediaPlayer()
		{
			this.controls = new IWMPControls(this);
		}

		public AxHost.State OcxState
		{
			get { return this.ocxState; }
			set { this.ocxState = value; }
		}

		public ContainerControl ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		public string URL
		{
			get { return this.url; }
			set
			{
				this.url = value;
				if (this.settingsPlayer.autoStart)
				{
					this.controls.play();
				}
				else
				{
					this.setPlayState(WMPPlayState.wmppsReady, "Ready");
				}
			}
		}

		public IWMPSettings settings
		{
			get { return this.settingsPlayer; }
		}

		public IWMPControls Ctlcontrols
		{
			get { return this.controls; }
		}

		public IWMPMedia currentMedia
		{
			get { return this.media; }
		}

		public WMPPlayState playState
		{
			get { return this.state; }
		}

		public string status
		{
			get { return this.statusText; }
		}

		public bool fullScreen
		{
			get { return this.full; }
			// Only stores the flag; the real control switches the video to full screen.
			set { this.full = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void ShowPropertyPages()
		{
			MessageBox.Show(this.url + Environment.NewLine + this.statusText, "Properties");
		}

		internal void setPlayState(WMPPlayState newState, string newStatus)
		{
			this.state = newState;
			this.statusText = newStatus;
			this.Invalidate();
			if (this.PlayStateChange != null)
			{
				this.PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
			}
			if (this.StatusChange != null)
			{
				this.StatusChange(this, EventArgs.Empty);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawString(this.url + Environment.NewLine + this.statusText, this.Font, Brushes.Black, 4, 4);
		}
	}
}
