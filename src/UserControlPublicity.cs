using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeRio.XML;

namespace BeldeRio
{
	/// <summary>
	/// The notice at the foot of the channel tree. It stays hidden until the trial is over.
	/// </summary>
	public class UserControlPublicity : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelActive;
		private System.ComponentModel.Container components = null;

		public UserControlPublicity()
		{
			InitializeComponent();
		}

		public void labelActive_Click(object sender, System.EventArgs e)
		{
			this.labelActive.Text = RadiosStructure.APP_EXPIRED;
			this.labelActive.Visible = true;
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
			this.labelActive = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelActive
			// 
			this.labelActive.BackColor = System.Drawing.Color.Maroon;
			this.labelActive.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelActive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelActive.ForeColor = System.Drawing.Color.White;
			this.labelActive.Location = new System.Drawing.Point(0, 0);
			this.labelActive.Name = "labelActive";
			this.labelActive.Size = new System.Drawing.Size(200, 64);
			this.labelActive.TabIndex = 0;
			this.labelActive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelActive.Visible = false;
			this.labelActive.Click += new System.EventHandler(this.labelActive_Click);
			// 
			// UserControlPublicity
			// 
			this.Controls.Add(this.labelActive);
			this.Name = "UserControlPublicity";
			this.Size = new System.Drawing.Size(200, 64);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
