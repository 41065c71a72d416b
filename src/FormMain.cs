/*
 * Hosts a borderless main window that stacks an embedded web browser and an embedded Windows Media
 * Player in one panel, with a top toolbar, a left tree menu and a bottom control bar that raise
 * events into it. Main copies setup flags into the static RadiosStructure settings before the form
 * exists, and the constructor then asks a native library whether the copy is unregistered, which
 * sets the registration flag and the trial timer. Tree clicks and browser navigations decide
 * whether a URL goes to the browser, the media player, RealPlayer or the system web handler.
 * Bottom-bar buttons and volume are forwarded to the player, while player events and a one-second
 * timer feed state back to the bottom bar. Toolbar tags drive the window state, dialogs and list
 * edits, and any exception there is shown in a message box.
 */
namespace BeldeRio
{
	using AxSHDocVw;
	using AxWMPLib;
	using BeldeRio.XML;
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Resources;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

    public class FormMain : Form
    {
        /// <summary>
        /// The browser and the player both sit at (0,2) inside panel1, so toggling the browser's
        /// Visible flag decides which one the user sees.
        /// </summary>
        private AxSHDocVw.AxWebBrowser axWebBrowser1;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays true until the first "Real" toggle that makes the browser visible. Only that
        /// toggle loads the guide home page.
        /// </summary>
        private bool firstTimeHome;
        /// <summary>
        /// Counts "Real" toolbar calls while the copy is unregistered. The count rises to 6, and
        /// from the seventh call onward, including the one made from FormMain_Load, each toggle
        /// that shows the browser goes to a fixed portal address.
        /// </summary>
        private int intClickCount;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Ticks every 1000 ms to refresh the bottom bar's progress display.
        /// </summary>
        private System.Windows.Forms.Timer timerPosition;
        /// <summary>
        /// Ticks every 300000 ms (five minutes). Both branches of its handler disable it, so it
        /// fires at most once per run.
        /// </summary>
        private System.Windows.Forms.Timer timerTrial;
        private UserControlBottom userControlBottom1;
        private UserControlMenuLeft userControlMenuLeft1;
        private UserControlTopMenu userControlTopMenu1;
        /// <summary>
        /// Static flag set true when the trial tick finds the copy unregistered. GetEndShow copies
        /// it into APP_USER_EXPIRED.
        /// </summary>
        public static bool endShow = false;
        /// <summary>
        /// Imported from the native library "vc2" by entry point "f2". Every caller in this class
        /// treats a nonzero result as unregistered.
        /// </summary>
        [DllImport("vc2", EntryPoint = "f2", CharSet = CharSet.Ansi, ExactSpelling = false, SetLastError=true)]
        private static extern int IsUnregistered();
        public FormMain()
        {
            this.intClickCount = 0;
            this.firstTimeHome = true;
            this.InitializeComponent();
            // This runs after InitializeComponent so it overrides the designer's
            // timerTrial.Enabled = true. Unregistered copies keep the five-minute timer running,
            // while registered copies switch it off.
            if (IsUnregistered() != 0)
            {
                this.timerTrial.Enabled = true;
                RadiosStructure.APP_USER_REGISTRED = false;
            }
            else
            {
                this.timerTrial.Enabled = false;
                RadiosStructure.APP_USER_REGISTRED = true;
            }
        }

        /// <summary>
        /// Reads the setup values that Options saves, then opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Each flag is true only when the stored value is exactly "1". A missing or different
            // value gives false.
            RadiosStructure.APP_USER_BLOCK = "1".Equals(LoadDataFromSetup.getSetupData("APP_USER_BLOCK"));
            RadiosStructure.APP_ADMIN_MODE = "1".Equals(LoadDataFromSetup.getSetupData("APP_ADMIN_MODE"));
            RadiosStructure.APP_ADULT_WARNING = "1".Equals(LoadDataFromSetup.getSetupData("APP_ADULT_WARNING"));
            // A null PIN leaves the existing APP_USER_PIN value unchanged.
            string pin = LoadDataFromSetup.getSetupData("APP_USER_PIN");
            if (pin != null)
            {
                RadiosStructure.APP_USER_PIN = pin;
            }
            // The warning is shown before the form is built, so it appears ahead of the main
            // window.
            if (RadiosStructure.APP_ADULT_WARNING)
            {
                MessageBox.Show("This program can show adult content. Block it behind your PIN in Options.", "Satellite TV To PC");
            }
            Application.Run(new FormMain());
        }

        /// <summary>
        /// Inspects every browser navigation and diverts media links to the player by cancelling
        /// the browser's own load.
        /// </summary>
        private void axWebBrowser1_BeforeNavigate2(object sender, DWebBrowserEvents2_BeforeNavigate2Event e)
        {
            string url = e.uRL.ToString();
            string extension = e.uRL.ToString();
            // Only the last four characters are kept, lower-cased, for the extension tests below.
            // The "mms:" and "ppp:" prefix tests are case-sensitive.
            extension = extension.Substring(extension.Length - 4, 4);
            extension = extension.ToLower();
            // The "Adult" test is case-sensitive. With blocking on, the navigation is cancelled
            // and the method returns. Otherwise the browser is sent to the adult guide address,
            // and url holds that address for the media tests below.
            if (url.IndexOf("Adult") > -1)
            {
                if (RadiosStructure.APP_USER_BLOCK)
                {
                    e.cancel = true;
                    MessageBox.Show("Adult Content Is Block");
                    return;
                }
                url = RadiosStructure.APP_ONLINE_MEDIAGUIDE_ADULTFULL;
                e.cancel = true;
                this.axWebBrowser1.Navigate(url);
            }
            string prefix = "";
            if (url.Length > 3)
            {
                prefix = url.Substring(0, 4);
            }
            if ((((url.IndexOf("videos.php?id=", 0) > 0) || (extension == ".wmv")) || (((extension == ".mp3") || (extension == ".asf")) || ((((extension == ".asx") || (extension == ".wmv")) || (extension == ".mpg")) || (prefix == "mms:")))) || (prefix == "ppp:"))
            {
                if (prefix == "ppp:")
                {
                    url = url.Replace("ppp:", "");
                }
                // Cancelling stops the browser's load, and hiding the browser uncovers the player
                // underneath it.
                e.cancel = true;
                this.axWebBrowser1.Visible = false;
                this.axWindowsMediaPlayer1.URL = url;
                // With autoStart on, the player starts at once, so the bottom bar is put in its
                // stop state.
                if (this.axWindowsMediaPlayer1.settings.autoStart)
                {
                    this.userControlBottom1.user_setBottonsStop(true);
                }
                // Blanks the bottom bar's info fields, because no tree item describes media
                // reached this way.
                this.userControlBottom1.user_setOtherData("", "", "", "");
            }
        }

        private void axWindowsMediaPlayer1_PlayStateChange(object sender, _WMPOCXEvents_PlayStateChangeEvent e)
        {
            // The values follow WMPPlayState: stopped (1), paused (2), media ended (8) and ready
            // (10) pass true. Playing (3) passes false. Any other state leaves the buttons as they
            // are.
            if ((((e.newState == 1) || (e.newState == 2)) || (e.newState == 10)) || (e.newState == 8))
            {
                this.userControlBottom1.user_setBottonsPlay(true);
            }
            if (e.newState == 3)
            {
                this.userControlBottom1.user_setBottonsPlay(false);
            }
        }

        private void axWindowsMediaPlayer1_StatusChange(object sender, EventArgs e)
        {
            // Passes the player's status text to the bottom bar on each status change.
            this.userControlBottom1.user_setStatus(this.axWindowsMediaPlayer1.status);
        }

        private void FormMain_Closing(object sender, CancelEventArgs e)
        {
            // Stops playback before the form closes.
            this.axWindowsMediaPlayer1.Ctlcontrols.stop();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Acts as a "Real" toolbar click. The browser starts hidden, so this shows it, and
            // because firstTimeHome is true it loads the guide home page. It also counts toward
            // intClickCount when unregistered.
            this.userControlTopMenu1_User_Event_ToolClickButtom(null, null, "Real");
            // Starts the bottom bar's volume control at the player's current volume.
            this.userControlBottom1.user_setVolume(this.axWindowsMediaPlayer1.settings.volume);
        }

        /// <summary>
        /// Builds and docks the layout: toolbar at the top, tree menu on the left, and panel1
        /// filling the rest with the browser over the player above the bottom bar. Both ActiveX
        /// controls restore their state from the form's resources. All event handlers in this class
        /// are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
            this.panel4 = new System.Windows.Forms.Panel();
            this.userControlTopMenu1 = new UserControlTopMenu();
            this.panel3 = new System.Windows.Forms.Panel();
            this.userControlMenuLeft1 = new UserControlMenuLeft();
            this.panel1 = new System.Windows.Forms.Panel();
            this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.userControlBottom1 = new UserControlBottom();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.timerPosition = new System.Windows.Forms.Timer(this.components);
            this.timerTrial = new System.Windows.Forms.Timer(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.axWebBrowser1.BeginInit();
            this.panel2.SuspendLayout();
            this.axWindowsMediaPlayer1.BeginInit();
            this.SuspendLayout();
            this.panel4.Controls.Add(this.userControlTopMenu1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(805, 56);
            this.panel4.TabIndex = 5;
            this.userControlTopMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlTopMenu1.Location = new System.Drawing.Point(0, 0);
            this.userControlTopMenu1.Name = "userControlTopMenu1";
            this.userControlTopMenu1.Size = new System.Drawing.Size(805, 56);
            this.userControlTopMenu1.TabIndex = 0;
            this.userControlTopMenu1.User_Event_ToolClickButtom += new ClickToolsBarEventHandler(this.userControlTopMenu1_User_Event_ToolClickButtom);
            this.panel3.Controls.Add(this.userControlMenuLeft1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 56);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 384);
            this.panel3.TabIndex = 6;
            this.userControlMenuLeft1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlMenuLeft1.Location = new System.Drawing.Point(0, 0);
            this.userControlMenuLeft1.Name = "userControlMenuLeft1";
            this.userControlMenuLeft1.Size = new System.Drawing.Size(200, 384);
            this.userControlMenuLeft1.TabIndex = 0;
            this.userControlMenuLeft1.User_Event_TreeClickButtom += new ClickTreeEventHandler(this.userControlMenuLeft1_User_Event_TreeClickButtom);
            this.userControlMenuLeft1.User_Event_IsUrl += new ClickTreeEnableMenuEventHandler(this.userControlMenuLeft1_User_Event_IsUrl);
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.axWebBrowser1);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.axWindowsMediaPlayer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(203, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(605, 384);
            this.panel1.TabIndex = 7;
            this.axWebBrowser1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.axWebBrowser1.ContainingControl = this;
            this.axWebBrowser1.Enabled = true;
            this.axWebBrowser1.Location = new System.Drawing.Point(0, 2);
            this.axWebBrowser1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("axWebBrowser1.OcxState");
            this.axWebBrowser1.Size = new System.Drawing.Size(600, 280);
            this.axWebBrowser1.TabIndex = 38;
            this.axWebBrowser1.Visible = false;
            this.axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.axWebBrowser1_BeforeNavigate2);
            this.panel5.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(602, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(3, 288);
            this.panel5.TabIndex = 37;
            this.panel2.Controls.Add(this.userControlBottom1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 288);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(605, 96);
            this.panel2.TabIndex = 4;
            this.userControlBottom1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlBottom1.Location = new System.Drawing.Point(0, 0);
            this.userControlBottom1.Name = "userControlBottom1";
            this.userControlBottom1.Size = new System.Drawing.Size(605, 96);
            this.userControlBottom1.TabIndex = 0;
            this.userControlBottom1.ClickVolume_Event += new ClickVolumeEventHandler(this.userControlBottom1_ClickVolume_Event);
            this.userControlBottom1.ClickButton_Event += new ClickButtonEventHandler(this.userControlBottom1_ClickButton_Event);
            this.axWindowsMediaPlayer1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.axWindowsMediaPlayer1.ContainingControl = this;
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 2);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("axWindowsMediaPlayer1.OcxState");
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(597, 280);
            this.axWindowsMediaPlayer1.TabIndex = 0;
            this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
            this.axWindowsMediaPlayer1.StatusChange += new EventHandler(this.axWindowsMediaPlayer1_StatusChange);
            this.timerPosition.Enabled = true;
            this.timerPosition.Interval = 1000;
            this.timerPosition.Tick += new EventHandler(this.timerPosition_Tick);
            this.timerTrial.Enabled = true;
            this.timerTrial.Interval = 300000;
            this.timerTrial.Tick += new EventHandler(this.timerTrial_Tick);
            this.splitter1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 440);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(808, 440);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "FormMain";
            this.Text = "Satellite TV To PC";
            this.Closing += new CancelEventHandler(this.FormMain_Closing);
            this.Load += new EventHandler(this.FormMain_Load);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.axWebBrowser1.EndInit();
            this.panel2.ResumeLayout(false);
            this.axWindowsMediaPlayer1.EndInit();
            this.ResumeLayout(false);
        }

        private void timerPosition_Tick(object sender, EventArgs e)
        {
            // Any exception from the player calls is swallowed, so a tick never raises.
            try
            {
                if (this.axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    double duration = this.axWindowsMediaPlayer1.currentMedia.duration;
                    double currentPosition = this.axWindowsMediaPlayer1.Ctlcontrols.currentPosition;
                    // The progress bar only moves while the position is before the duration. For
                    // example, a duration of 245.7 and a position of 12.3 give
                    // user_setProgressBar(245, 0, 12).
                    if (duration > currentPosition)
                    {
                        this.userControlBottom1.user_setProgressBar((int) duration, 0, (int) currentPosition);
                    }
                }
                else
                {
                    // When not playing, the bar is set to maximum 10 with value 10.
                    this.userControlBottom1.user_setProgressBar(10, 0, 10);
                }
            }
            catch
            {
            }
        }

        private void timerTrial_Tick(object sender, EventArgs e)
        {
            // Checks registration again when the five-minute tick fires.
            if (IsUnregistered() != 0)
            {
                // An expired trial stops playback, calls the publicity label's click handler, and
                // sets endShow so tree playback is refused.
                this.axWindowsMediaPlayer1.Ctlcontrols.stop();
                this.userControlMenuLeft1.userControlPublicity1.labelActive_Click(null, null);
                endShow = true;
                RadiosStructure.APP_USER_EXPIRED = GetEndShow();
                // The timer is disabled before the modal register dialog opens, so it cannot tick
                // again while that dialog runs.
                this.timerTrial.Enabled = false;
                new FormRegister().ShowDialog();
            }
            else
            {
                // A registered copy only turns the timer off, so the check happens once.
                this.timerTrial.Enabled = false;
            }
        }

        public static bool GetEndShow()
        {
            // Returns the static flag the trial tick sets. It stays false until an unregistered
            // tick occurs.
            return endShow;
        }

        private void userControlBottom1_ClickButton_Event(string buttonTag)
        {
            // Tags are compared exactly and case-sensitively. Each test is independent, but a
            // single tag can match only one of them.
            if (buttonTag.Equals("Favorites"))
            {
                // Favorites reuses the toolbar's AddFavorites path, so both buttons save the same
                // way.
                this.userControlTopMenu1_User_Event_ToolClickButtom(null, null, "AddFavorites");
            }
            if (buttonTag.Equals("Stop"))
            {
                this.axWindowsMediaPlayer1.Ctlcontrols.stop();
            }
            if (buttonTag.Equals("Play"))
            {
                this.axWindowsMediaPlayer1.Ctlcontrols.play();
            }
            if (buttonTag.Equals("Property"))
            {
                this.axWindowsMediaPlayer1.ShowPropertyPages();
            }
            if (buttonTag.Equals("Mute"))
            {
                // Mute flips the player's current setting.
                this.axWindowsMediaPlayer1.settings.mute = !this.axWindowsMediaPlayer1.settings.mute;
            }
            if (buttonTag.Equals("Full"))
            {
                // Full screen can always be turned off, but it is turned on only while the player
                // is playing. In any other state the click does nothing.
                if (this.axWindowsMediaPlayer1.fullScreen)
                {
                    this.axWindowsMediaPlayer1.fullScreen = false;
                }
                else if (this.axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    this.axWindowsMediaPlayer1.fullScreen = true;
                }
            }
        }

        private void userControlBottom1_ClickVolume_Event(int vol)
        {
            // The slider value is passed straight to the player. Windows Media Player volume
            // ranges from 0 to 100.
            this.axWindowsMediaPlayer1.settings.volume = vol;
        }

        private void userControlMenuLeft1_User_Event_IsUrl(bool isUrl, bool isFavorite)
        {
            // Favorites is enabled only for a URL item that is not already a favorite. Remove is
            // enabled for any URL item.
            this.userControlTopMenu1.User_Tool_Favorites_State = isUrl && !isFavorite;
            this.userControlTopMenu1.User_Tool_Remove_State = isUrl;
            this.userControlBottom1.user_setBottonFavorite(isUrl && !isFavorite);
            if (isUrl)
            {
                // Without autoStart the user must press play, so play is offered. With autoStart
                // the tree click starts playback itself.
                if (!this.axWindowsMediaPlayer1.settings.autoStart)
                {
                    this.userControlBottom1.user_setBottonsPlay(true);
                }
                else
                {
                    this.userControlBottom1.user_setBottonsPlay(false);
                }
            }
            else
            {
                this.userControlBottom1.user_setBottonsPlay(false);
            }
        }

        private void userControlMenuLeft1_User_Event_TreeClickButtom(object sender, TreeViewEventArgs e)
        {
            string url = "";
            string address = "";
            string resume = "";
            string schedule = "";
            string genre = "";
            // Splits the node's tag into its fields. The later tests depend on url, resume and
            // genre.
            LoadDataFromXML.parseXMLString(e.Node.Tag.ToString(), out url, out address, out resume, out schedule, out genre);
            // url must be at least 3 characters, because the extension test below reads its last
            // 3. The PIN dialog only appears when blocking is on and the genre contains
            // "Adult". Cancelling it ignores the click.
            if ((((url != null) && !url.Equals("")) && (url.Length >= 3)) && ((!RadiosStructure.APP_USER_BLOCK || (genre.IndexOf("Adult") <= -1)) || (new FormPIN().ShowDialog() == DialogResult.OK)))
            {
                // Children of "GAMES" or of the on-demand web table open in the browser. Because
                // this test comes before the expiry test, these items still open after the trial
                // ends.
                if ((e.Node.Parent != null) && (e.Node.Parent.Tag != null) && ((e.Node.Parent.Tag.ToString() == "GAMES") || (e.Node.Parent.Tag.ToString() == RadiosStructure.TABLE_ONDEMAND_WEBS)))
                {
                    this.axWebBrowser1.Visible = true;
                    this.axWebBrowser1.Navigate(url);
                }
                else if (RadiosStructure.APP_USER_EXPIRED)
                {
                    MessageBox.Show(RadiosStructure.APP_EXPIRED);
                }
                else if ((resume.Length > 6) && resume.Substring(0, 7).Equals("IN SITE"))
                {
                    Uri siteUri;
                    if (Uri.TryCreate(address, UriKind.Absolute, out siteUri) && ((siteUri.Scheme == Uri.UriSchemeHttp) || (siteUri.Scheme == Uri.UriSchemeHttps)))
                    {
                        try
                        {
                            Process.Start(siteUri.AbsoluteUri);
                        }
                        catch (Win32Exception)
                        {
                            // Mono on Linux cannot open a web address through the shell; the
                            // desktop's xdg-open can.
                            Process.Start("xdg-open", siteUri.AbsoluteUri);
                        }
                    }
                    this.userControlBottom1.user_setOtherData(e.Node.Text, address, resume, schedule);
                }
                else
                {
                    // Stops and hides the browser so that the player, or the external RealPlayer,
                    // takes over.
                    this.axWebBrowser1.Stop();
                    this.axWebBrowser1.Visible = false;
                    if ((url.Substring(url.Length - 2, 2) == "rm") || (url.Substring(url.Length - 3, 3) == "ram"))
                    {
                        try
                        {
                            Process.Start("realplay.exe", "\"" + url.Replace("\"", "") + "\"");
                        }
                        catch
                        {
                            MessageBox.Show("Make sure you have RealPlayer installed in your system");
                        }
                        this.userControlBottom1.user_setOtherData(e.Node.Text, address, resume, schedule);
                    }
                    else
                    {
                        try
                        {
                            // Errors from setting the player URL are ignored, but the info fields
                            // are still updated.
                            this.axWindowsMediaPlayer1.URL = url;
                        }
                        catch
                        {
                        }
                        this.userControlBottom1.user_setOtherData(e.Node.Text, address, resume, schedule);
                        if (this.axWindowsMediaPlayer1.settings.autoStart)
                        {
                            this.userControlBottom1.user_setBottonsStop(true);
                        }
                    }
                }
            }
        }

        private void userControlTopMenu1_User_Event_ToolClickButtom(object sender, EventArgs e, string buttonTag)
        {
            // Any exception raised by a toolbar action ends up in a single message box.
            try
            {
                if (buttonTag.Equals("OLL"))
                {
                    // Registered users get the full about page with their UserKey added as a query
                    // parameter. Others get the free page.
                    string address = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE_ABOUT;
                    if (RadiosStructure.APP_USER_REGISTRED)
                    {
                        address = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FULL_ABOUT + "?UserKey=" + RadiosStructure.APP_USER_KEY;
                    }
                    this.axWebBrowser1.Visible = true;
                    this.axWebBrowser1.Navigate(address);
                }
                else if (buttonTag.Equals("Home"))
                {
                    // Home only navigates when the browser is already showing. With the player
                    // visible, it does nothing.
                    if (this.axWebBrowser1.Visible)
                    {
                        string address = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE;
                        if (RadiosStructure.APP_USER_REGISTRED)
                        {
                            address = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FULL + "?UserKey=" + RadiosStructure.APP_USER_KEY;
                        }
                        this.axWebBrowser1.Visible = true;
                        this.axWebBrowser1.Navigate(address);
                    }
                }
                else if (buttonTag.Equals("Real"))
                {
                    string address = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE;
                    // "Real" flips between the browser and the player.
                    this.axWebBrowser1.Visible = !this.axWebBrowser1.Visible;
                    if (this.firstTimeHome && this.axWebBrowser1.Visible)
                    {
                        this.firstTimeHome = false;
                        if (RadiosStructure.APP_USER_REGISTRED)
                        {
                            address = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FULL + "?UserKey=" + RadiosStructure.APP_USER_KEY;
                        }
                        this.axWebBrowser1.Navigate(address);
                    }
                    // Only unregistered copies count clicks. Once the count exceeds 5, a click
                    // that shows the browser goes to the fixed address instead.
                    if (!RadiosStructure.APP_USER_REGISTRED)
                    {
                        if (this.intClickCount > 5)
                        {
                            if (this.axWebBrowser1.Visible)
                            {
                                address = "http://www.media-portal.example";
                                this.axWebBrowser1.Navigate(address);
                            }
                        }
                        else
                        {
                            this.intClickCount ++;
                        }
                    }
                }
                else
                {
                    if (buttonTag.Equals("Min"))
                    {
                        this.WindowState = FormWindowState.Minimized;
                    }
                    if (buttonTag.Equals("Max"))
                    {
                        // Normal becomes Maximized. Maximized or Minimized both become Normal.
                        if (this.WindowState == FormWindowState.Normal)
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }
                        else
                        {
                            this.WindowState = FormWindowState.Normal;
                        }
                    }
                    if (buttonTag.Equals("Exit"))
                    {
                        Application.Exit();
                    }
                    if (buttonTag.Equals("Register"))
                    {
                        // Offers the register dialog only when the native check still reports
                        // unregistered.
                        if (IsUnregistered() != 0)
                        {
                            new FormRegister().ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show("The program is already registered!", "Satellite TV to PC");
                        }
                    }
                    if (buttonTag.Equals("Properties"))
                    {
                        TreeNode node = this.userControlMenuLeft1.USER_GettreeNode();
                        // Only nodes with a parent are edited, so top-level category nodes are
                        // skipped.
                        if ((node != null) && (node.Parent != null))
                        {
                            FormItem item = new FormItem();
                            item.USER_DataToEdit = node.Tag.ToString();
                            if (item.ShowDialog() == DialogResult.OK)
                            {
                                // A returned tag means only this node changed, so its text and the
                                // bottom bar are rebuilt from the new fields. A null tag reloads
                                // the whole tree.
                                if (item.USER_newTag != null)
                                {
                                    node.Tag = item.USER_newTag;
                                    string name = LoadDataFromXML.parseXMLField(node.Tag.ToString(), RadiosStructure.TABLE_COLUMNS_NAME);
                                    string address = LoadDataFromXML.parseXMLField(node.Tag.ToString(), RadiosStructure.TABLE_COLUMNS_ADDRESS);
                                    string resume = LoadDataFromXML.parseXMLField(node.Tag.ToString(), RadiosStructure.TABLE_COLUMNS_RESUME);
                                    string schedule = LoadDataFromXML.parseXMLField(node.Tag.ToString(), RadiosStructure.TABLE_COLUMNS_SCHEDULE);
                                    node.Text = name;
                                    this.userControlBottom1.user_setOtherData(node.Text, address, resume, schedule);
                                }
                                else
                                {
                                    this.userControlMenuLeft1.USER_reloadData();
                                }
                            }
                            // A form shown with ShowDialog is not disposed when it closes, so it
                            // is disposed here. The same applies to the dialogs below.
                            item.Dispose();
                        }
                    }
                    if (buttonTag.Equals("About"))
                    {
                        FormAbout about = new FormAbout();
                        about.ShowDialog();
                        about.Dispose();
                    }
                    if (buttonTag.Equals("New"))
                    {
                        FormItem item = new FormItem();
                        if (item.ShowDialog() == DialogResult.OK)
                        {
                            this.userControlMenuLeft1.USER_reloadData();
                        }
                        item.Dispose();
                    }
                    if (buttonTag.Equals("Web"))
                    {
                        FormUpdate update = new FormUpdate();
                        if (update.ShowDialog() == DialogResult.OK)
                        {
                            this.userControlMenuLeft1.USER_reloadData();
                        }
                        update.Dispose();
                    }
                    if (buttonTag.Equals("Remove"))
                    {
                        TreeNode node = this.userControlMenuLeft1.USER_GettreeNode();
                        if (node != null)
                        {
                            // Cancelling the confirmation returns from the whole handler.
                            if (MessageBox.Show(this, "Sure ?", "Remove Item", MessageBoxButtons.OKCancel) != DialogResult.OK)
                            {
                                return;
                            }
                            string file = "";
                            string url = "";
                            // This overload yields the item's url and the file it is stored in.
                            // The entry is removed from that file first, and then from the tree.
                            LoadDataFromXML.parseXMLString(node.Tag.ToString(), out url, out file);
                            LoadDataFromXML.removeItem(file, url);
                            node.Remove();
                        }
                    }
                    if (buttonTag.Equals("Options"))
                    {
                        FormOptions options = new FormOptions();
                        // Options is confirmed with OK, and all three user controls repaint to
                        // pick up the changed settings.
                        if (options.ShowDialog() == DialogResult.OK)
                        {
                            this.userControlTopMenu1.User_repaint();
                            this.userControlMenuLeft1.User_repaint();
                            this.userControlBottom1.User_repaint();
                        }
                        options.Dispose();
                    }
                    if (buttonTag.Equals("AddFavorites"))
                    {
                        TreeNode node = this.userControlMenuLeft1.USER_GettreeNode();
                        if (node != null)
                        {
                            string url = "";
                            string address = "";
                            string resume = "";
                            string schedule = "";
                            string genre = "";
                            // Copies the selected node's fields into the favorites table, then
                            // reloads the tree so the new entry appears.
                            LoadDataFromXML.parseXMLString(node.Tag.ToString(), out url, out address, out resume, out schedule, out genre);
                            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_FAVORITES_NAME, node.Text, url, "", address, resume, genre, schedule);
                            this.userControlMenuLeft1.USER_reloadData();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns both timers, then lets the base form release its
            // controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
