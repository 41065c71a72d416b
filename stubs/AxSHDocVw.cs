// Stand-in for the Internet Explorer browser control (AxSHDocVw), a host that is not rebuilt.
// Navigate raises BeforeNavigate2 and, unless it is cancelled, shows the address it went to as
// text. It fetches and renders nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
		public object uRL;
		public bool cancel;

		public DWebBrowserEvents2_BeforeNavigate2Event(object uRL)
		{
			this.uRL = uRL;
		}
	}

	public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);

	public class AxWebBrowser : Control, ISupportInitialize
	{
		private AxHost.State ocxState;
		private ContainerControl containingControl;

		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;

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

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Navigate(string URL)
		{
			DWebBrowserEvents2_BeforeNavigate2Event e = new DWebBrowserEvents2_BeforeNavigate2Event(URL);
			if (this.BeforeNavigate2 != null)
			{
				this.BeforeNavigate2(this, e);
			}
			if (!e.cancel)
			{
				this.Text = URL;
			}
		}

		public void Stop()
		{
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawString(this.Text, this.Font, Brushes.Black, 4, 4);
		}
	}
}
