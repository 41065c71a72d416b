/*
 * Exercises FormMain on a freshly copied catalogue. Tree categories load their children when
 * selected, and chosen items play in the embedded player, an outside program or the browser. It
 * also covers the guide's link handling, the bottom bar's control of the player, and adding,
 * editing, removing, favouriting and searching items. Each test opens its own main form and
 * reaches its controls by name through the UI helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using BeldeRio.XML;
using Xunit;

namespace BeldeRio.Tests
{
	public class MainWindowTests : UI
	{
		public MainWindowTests()
		{
			// xUnit builds a new instance per test, so every test starts from its own copy of the
			// catalogue.
			CopyCatalog();
		}

		private static string[] Texts(TreeNode node)
		{
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		[Fact]
		public void CategoriesLoadTheirItemsWhenSelected()
		{
			Sta(() =>
			{
				FormMain form = Open();
				TreeNode spain = Select(form, "By Country", "SPAIN");
				// SPAIN's items are grouped under one child per table, and ALBANIA, with no items,
				// shows (00/00).
				Assert.Equal("(01/01) SPAIN", spain.Text);
				Assert.Equal(new[] { "Radios", "TV", "Webs" }, Texts(spain));
				Assert.Equal(new[] { "Daily Paper" }, Texts(spain.Nodes[2]));
				Assert.Equal("(00/00) ALBANIA", Select(form, "By Country", "ALBANIA").Text);
				Assert.Equal(new[] { "Jazz Session" }, Texts(Select(form, "OnDemand", "Free Music", "Jazz/Blues")));
				Assert.Equal(new[] { "Space Documentary" }, Texts(Select(form, "OnDemand", "Technology")));
				TreeNode news = Select(form, "By Genre", "News");
				Assert.Equal(new[] { "Talk London" }, Texts(news.Nodes[0]));
				// Genre results are grouped per table: the radio first, then the two TV channels.
				Assert.Equal(new[] { "Canal Uno", "Real News" }, Texts(news.Nodes[1]));
				Assert.Equal(6, Select(form, "All TV's").Nodes.Count);
				Assert.Equal(3, Select(form, "All Radios").Nodes.Count);
				Assert.Equal(new[] { "Movie Max" }, Texts(Select(form, "Movies Channel")));
				Assert.Equal(new[] { "Sport One" }, Texts(Select(form, "Sports Channel")));
				Assert.Equal(new[] { "Chess Online" }, Texts(Select(form, "GAMES")));
				// Selecting All Radios and then All TV's again must still give six nodes, not a
				// doubled list.
				Select(form, "All Radios");
				Assert.Equal(6, Select(form, "All TV's").Nodes.Count);
			});
		}

		private static UserControlBottom Bottom(FormMain form)
		{
			return Get<UserControlBottom>(form, "userControlBottom1");
		}

		private static bool Visible(Control bar, string button)
		{
			return Get<ToolBarButton>(bar, button).Visible;
		}

		[Fact]
		public void SelectingAnItemPlaysItAndShowsItsDetails()
		{
			string realplay = FakeProgram("realplay.exe");
			string browser = FakeProgram("xdg-open");
			Sta(() =>
			{
				FormMain form = Open();
				Select(form, "By Country", "SPAIN", "TV", "Canal Uno");
				Assert.Equal("mms://media.example/canal1", Player(form));
				Assert.False(Browser(form).Visible);
				UserControlBottom bottom = Bottom(form);
				Assert.Equal("Canal Uno", Label(bottom, "labelName"));
				Assert.Equal("http://canal1.example", Label(bottom, "labelAddress"));
				Assert.Equal("Spanish news all day", Label(bottom, "labelResume"));
				Assert.Equal("http://canal1.example/schedule", Label(bottom, "labelSchedule"));
				// While an item plays the bar offers Stop and hides Play.
				Assert.True(Visible(bottom, "toolBarButtonStop"));
				Assert.False(Visible(bottom, "toolBarButtonPlay"));

				// Real News, an rtsp address, is expected to go to realplay.exe and Tourism
				// Channel's page to the system opener; the embedded player keeps the Canal Uno
				// address.
				Select(form, "By Country", "FRANCE", "TV", "Real News");
				Assert.Equal("rtsp://media.example/realnews.rm", WaitFor(realplay));
				Assert.Equal("Real News", Label(bottom, "labelName"));
				Select(form, "By Country", "ITALY", "TV", "Tourism Channel");
				Assert.Equal("http://tourism.example/", WaitFor(browser));
				Assert.Equal("mms://media.example/canal1", Player(form));
			});
		}

		[Fact]
		public void GuideSendsMediaLinksToThePlayerAndGuardsAdultPages()
		{
			Sta(() =>
			{
				FormMain form = Open();
				AxSHDocVw.AxWebBrowser browser = Get<AxSHDocVw.AxWebBrowser>(form, "axWebBrowser1");
				// The Real item toggles the browser: the first click hides it, the second shows
				// it.
				Top(form, "Real");
				Assert.False(browser.Visible);
				Top(form, "Real");
				Assert.True(browser.Visible);
				// A media link in the guide is cancelled, sent to the player, and the browser is
				// hidden. Navigate only sets Text when not cancelled, so the text stays on the
				// free guide address.
				browser.Navigate("http://media.example/song.mp3");
				Assert.Equal("http://media.example/song.mp3", Player(form));
				Assert.False(browser.Visible);
				Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE, browser.Text);
				// The ppp: prefix is stripped before the address reaches the player.
				browser.Navigate("ppp:http://media.example/live");
				Assert.Equal("http://media.example/live", Player(form));

				// APP_USER_BLOCK is static and shared with other tests, so it is set back to false
				// right after the blocked case.
				RadiosStructure.APP_USER_BLOCK = true;
				Form box = Dialogs(() => browser.Navigate("http://www.media-portal.example/Adult/index.php")).Single();
				Assert.Equal("Adult Content Is Block", TextOf(box));
				Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE, browser.Text);
				RadiosStructure.APP_USER_BLOCK = false;
				// Unblocked, the adult page is redirected to the full adult guide address.
				browser.Navigate("http://www.media-portal.example/Adult/index.php");
				Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_ADULTFULL, browser.Text);

				Top(form, "OLL");
				Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE_ABOUT, browser.Text);
				Top(form, "Home");
				Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE, browser.Text);
			});
		}

		[Fact]
		public void BottomBarDrivesThePlayerAndFollowsItsEvents()
		{
			Sta(() =>
			{
				FormMain form = Open();
				AxWindowsMediaPlayer player = Get<AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1");
				UserControlBottom bottom = Bottom(form);
				Select(form, "All TV's", "Movie Max");
				Tool(bottom, "Stop");
				Assert.Equal(WMPLib.WMPPlayState.wmppsStopped, player.playState);
				Assert.True(Visible(bottom, "toolBarButtonPlay"));
				Assert.Equal("Stopped", Label(bottom, "labelStatus"));
				// Full does nothing while stopped and toggles full screen while playing.
				Tool(bottom, "Full");
				Assert.False(player.fullScreen);
				Tool(bottom, "Play");
				Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, player.playState);
				Assert.False(Visible(bottom, "toolBarButtonPlay"));
				Assert.Equal("Playing", Label(bottom, "labelStatus"));
				Tool(bottom, "Full");
				Assert.True(player.fullScreen);
				Tool(bottom, "Full");
				Assert.False(player.fullScreen);
				Tool(bottom, "Mute");
				Assert.True(player.settings.mute);
				// The volume track bar is expected to pass its value straight to the player
				// settings.
				Get<TrackBar>(bottom, "trackBarVolume").Value = 80;
				Assert.Equal(80, player.settings.volume);
			});
		}

		[Fact]
		public void NewItemIsSavedAndTheTreeReloads()
		{
			Sta(() =>
			{
				// games.xml is left as an unclosed fragment, so saving a game fails. The message
				// is not Saved OK and the dialog stays open with DialogResult None.
				File.WriteAllText("games.xml", "<NewDataSet><Games>");
				FormMain form = Open();
				Dialogs(() => Top(form, "New"), item =>
				{
					Get<TextBox>(item, "textBoxUrl").Text = "http://games.example/chess";
					Get<TextBox>(item, "textBoxName").Text = "Chess";
					Get<ComboBox>(item, "comboBoxCategories").SelectedItem = RadiosStructure.TABLE_ONDEMAND_GAMES;
					Assert.NotEqual("Saved OK", TextOf(Dialogs(Get<Button>(item, "buttonSave").PerformClick).Single()));
					Assert.Equal(DialogResult.None, item.DialogResult);
					item.Close();
				});
				Dialogs(() => Top(form, "New"), item =>
				{
					Button save = Get<Button>(item, "buttonSave");
					Get<TextBox>(item, "textBoxUrl").Text = "http://media.example/new.asx";
					// Save is enabled only once both the address and the name are filled in.
					Assert.False(save.Enabled);
					Get<TextBox>(item, "textBoxName").Text = "New Channel";
					Assert.True(save.Enabled);
					Get<ComboBox>(item, "comboBoxCategories").SelectedItem = RadiosStructure.TABLE_TV_NAME;
					Get<ListBox>(item, "listBoxCountry").SelectedItem = "SPAIN";
					Assert.Equal("Saved OK", TextOf(Dialogs(save.PerformClick).Single()));
				});
				Assert.Equal("SPAIN: New Channel", LoadDataFromXML.searchForChannel("http://media.example/new.asx", RadiosStructure.TABLE_TV_NAME));
				// The saved channel is found in tv.xml and appears once the SPAIN TV node reloads.
				Assert.Contains("New Channel", Texts(Select(form, "By Country", "SPAIN", "TV")));
			});
		}

		[Fact]
		public void PropertiesEditTheSelectedItem()
		{
			Sta(() =>
			{
				FormMain form = Open();
				TreeNode node = Select(form, "All TV's", "Movie Max");
				Dialogs(() => Top(form, "Properties"), item =>
				{
					// Properties opens FormItem filled from the selected node; renaming updates
					// both the node text and the stored row.
					Assert.Equal("http://media.example/moviemax.asx", Get<TextBox>(item, "textBoxUrl").Text);
					Get<TextBox>(item, "textBoxName").Text = "Movie Max HD";
					Dialogs(Get<Button>(item, "buttonSave").PerformClick);
				});
				Assert.Equal("Movie Max HD", node.Text);
				Assert.Equal("USA (A-G): Movie Max HD", LoadDataFromXML.searchForChannel("http://media.example/moviemax.asx", RadiosStructure.TABLE_TV_NAME));
				TreeNode jazz = Select(form, "OnDemand", "Free Music", "Jazz/Blues", "Jazz Session");
				Dialogs(() => Top(form, "Properties"), item => Dialogs(Get<Button>(item, "buttonSave").PerformClick));
				// Saving an OnDemand item unchanged keeps its genre as category\subgenre.
				Assert.Equal("Free Music\\Jazz/Blues", LoadDataFromXML.parseXMLField(jazz.Tag.ToString(), RadiosStructure.TABLE_COLUMNS_GENRE));
			});
		}

		[Fact]
		public void RemoveAsksFirstThenDeletesTheItem()
		{
			Sta(() =>
			{
				FormMain form = Open();
				TreeNode node = Select(form, "All TV's", "Movie Max");
				// Cancelling keeps the node in the tree, while confirming detaches it, so its
				// TreeView becomes null, and deletes the stored row.
				Dialogs(() => Top(form, "Remove"), box => box.DialogResult = DialogResult.Cancel);
				Assert.NotNull(node.TreeView);
				Form sure = Dialogs(() => Top(form, "Remove"), box => box.DialogResult = DialogResult.OK).Single();
				Assert.Equal("Sure ?", TextOf(sure));
				Assert.Null(node.TreeView);
				Assert.Null(LoadDataFromXML.searchForChannel("http://media.example/moviemax.asx", RadiosStructure.TABLE_TV_NAME));
			});
		}

		[Fact]
		public void FavoritesGetACopyOfTheItem()
		{
			Sta(() =>
			{
				FormMain form = Open();
				Select(form, "All TV's", "Movie Max");
				// Favorites is enabled for a catalogue item but disabled inside Favorites, where
				// Remove is enabled instead.
				Assert.True(Get<ToolBarButton>(Get<Control>(form, "userControlTopMenu1"), "toolBarButtonFavorites").Enabled);
				Tool(Bottom(form), "Favorites");
				TreeNode favorite = Select(form, "Favorites", "Movie Max");
				Assert.Equal("http://media.example/moviemax.asx", Player(form));
				Assert.False(Get<ToolBarButton>(Get<Control>(form, "userControlTopMenu1"), "toolBarButtonFavorites").Enabled);
				Assert.True(Get<ToolBarButton>(Get<Control>(form, "userControlTopMenu1"), "toolBarButtonRemove").Enabled);
				// After the favourite is removed, the same item can be added and selected again.
				Dialogs(() => Top(form, "Remove"), box => box.DialogResult = DialogResult.OK);
				Select(form, "All TV's", "Movie Max");
				Tool(Bottom(form), "Favorites");
				Select(form, "Favorites", "Movie Max");
			});
		}

		[Fact]
		public void SearchListsTheMatchesOfTheCheckedLists()
		{
			Sta(() =>
			{
				FormMain form = Open();
				UserControlMenuLeft left = Get<UserControlMenuLeft>(form, "userControlMenuLeft1");
				Get<TextBox>(left, "textBoxSearch").Text = "jazz";
				Get<CheckBox>(left, "checkBoxTV").Checked = false;
				Get<Button>(left, "buttonSearch").PerformClick();
				// The search results are expected as the last child of the root, grouped per
				// table; with TV unchecked only OnDemand and Radios appear, and Radio Jazz is
				// listed twice.
				TreeNode search = Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Last();
				Assert.Equal(new[] { "OnDemand", "Radios" }, Texts(search));
				Assert.Equal(new[] { "Jazz Session" }, Texts(search.Nodes[0]));
				Assert.Equal(new[] { "Radio Jazz", "Radio Jazz" }, Texts(search.Nodes[1]));
			});
		}

		[Fact]
		public void WebAndOptionsOpenTheirDialogs()
		{
			Sta(() =>
			{
				FormMain form = Open();
				// Web opens FormUpdate and Options opens FormOptions.
				Assert.IsType<FormUpdate>(Dialogs(() => Top(form, "Web")).Single());
				Assert.IsType<FormOptions>(Dialogs(() => Top(form, "Options")).Single());
			});
		}
	}
}
