/*
 * Starts the program through its private Main and checks the main window inside the Dialogs answer
 * that receives it, closing the window at the end. Settings Main should read are saved before the
 * STA thread starts, into the fresh working folder the base class makes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BeldeRio.XML;
using Xunit;

namespace BeldeRio.Tests
{
	public class StartTests : UI
	{
		[Fact]
		public void MainOpensTheWindowWithTheGuideShown()
		{
			Sta(() =>
			{
				Dialogs(RunMain, main =>
				{
					FormMain form = (FormMain)main;
					Assert.True(Browser(form).Visible);
					Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE, Browser(form).Text);
					Assert.Equal(new[] { "Favorites", "OnDemand", "By Country", "By Genre", "All Radios", "All TV's", "Movies Channel", "Sports Channel", "GAMES", "Search" }, Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
					UserControlBottom bottom = Get<UserControlBottom>(form, "userControlBottom1");
					Assert.Equal(50, Get<TrackBar>(bottom, "trackBarVolume").Value);
					Assert.True(Get<Timer>(form, "timerTrial").Enabled);
					Assert.False(RadiosStructure.APP_USER_REGISTRED);
					form.Close();
				});
			});
		}

		[Fact]
		public void WindowButtonsMinimizeMaximizeAndExit()
		{
			Sta(() =>
			{
				// Not shown: with no window manager under Xvfb, only a window without a handle keeps
				// the state it is given.
				FormMain hidden = new FormMain();
				// Each Top call clicks the top-menu button with that tag; Max from minimized gives
				// Normal, and a second Max gives Maximized.
				Top(hidden, "Min");
				Assert.Equal(FormWindowState.Minimized, hidden.WindowState);
				Top(hidden, "Max");
				Assert.Equal(FormWindowState.Normal, hidden.WindowState);
				Top(hidden, "Max");
				Assert.Equal(FormWindowState.Maximized, hidden.WindowState);
				// RunMain must return after Exit is clicked for this test to end.
				Dialogs(RunMain, main => Top((FormMain)main, "Exit"));
			});
		}

		[Fact]
		public void SetupReadAtStartBlocksAdultItemsBehindThePin()
		{
			// The catalog files give the tree its TV items; the block flag is saved rather than
			// set, so only the setup read at start can turn blocking on.
			CopyCatalog();
			LoadDataFromSetup.saveSetupData("APP_USER_BLOCK", "1");
			Sta(() =>
			{
				Dialogs(RunMain, main =>
				{
					FormMain form = (FormMain)main;
					// Selecting the item opens exactly one dialog, a PIN form; closing it
					// unanswered leaves the player empty.
					Assert.IsType<FormPIN>(Dialogs(() => Select(form, "All TV's", "Night Club TV"), pin => pin.Close()).Single());
					Assert.Equal("", Player(form));
					// Clearing the selection lets the same node be selected again.
					Tree(form).SelectedNode = null;
					Dialogs(() => Select(form, "All TV's", "Night Club TV"), pin => EnterPin(pin, "1234", true));
					Assert.Equal("http://media.example/nightclub.asx", Player(form));
					form.Close();
				});
			});
		}

		[Fact]
		public void AdminModeFromSetupShowsTheImportButtons()
		{
			LoadDataFromSetup.saveSetupData("APP_ADMIN_MODE", "1");
			Sta(() =>
			{
				Dialogs(RunMain, main =>
				{
					Dialogs(() => Top((FormMain)main, "New"), item =>
					{
						Assert.True(Get<Button>(item, "buttonWork").Visible);
						Assert.True(Get<Button>(item, "buttonWorkRadio").Visible);
						Assert.True(Get<Button>(item, "buttonPapers").Visible);
						item.Close();
					});
					main.Close();
				});
			});
		}

		[Fact]
		public void AdultWarningSavedInOptionsIsShownAtStart()
		{
			Sta(() =>
			{
				FormOptions options = new FormOptions();
				options.Show();
				Get<CheckBox>(options, "checkBox1").Checked = true;
				options.Close();
			});
			Assert.Equal("1", LoadDataFromSetup.getSetupData("APP_ADULT_WARNING"));
			// The static flag is cleared, so the warning at start can come only from the saved
			// setting.
			RadiosStructure.APP_ADULT_WARNING = false;
			Sta(() =>
			{
				// The first new form, the warning box, is closed; the second, the main window,
				// gets the checks.
				System.Collections.Generic.List<Form> seen = Dialogs(RunMain, warning => warning.Close(), main =>
				{
					Dialogs(() => Top((FormMain)main, "Options"), options =>
					{
						Assert.True(Get<CheckBox>(options, "checkBox1").Checked);
						options.Close();
					});
					main.Close();
				});
				Assert.Contains("adult content", TextOf(seen[0]));
				Assert.IsType<FormMain>(seen[1]);
			});
		}
	}
}
