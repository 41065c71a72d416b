/*
 * Checks the Register and About menu items and what a trial timer tick does. The registration
 * dialog opens, playback stops, the expired notice shows and the timer is disabled. After that,
 * player items only show the expired message while games still open in the browser.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using BeldeRio.XML;
using Xunit;

namespace BeldeRio.Tests
{
	public class LicenceTests : UI
	{
		[Fact]
		public void RegisterShowsTheUnregisteredDialog()
		{
			Sta(() =>
			{
				FormMain form = Open();
				Assert.IsType<FormRegister>(Dialogs(() => Top(form, "Register")).Single());
			});
		}

		[Fact]
		public void AboutOpens()
		{
			Sta(() =>
			{
				FormMain form = Open();
				Assert.IsType<FormAbout>(Dialogs(() => Top(form, "About")).Single());
			});
		}

		[Fact]
		public void TrialEndStopsPlaybackAndLeavesOnlyTheBrowserItems()
		{
			CopyCatalog();
			Sta(() =>
			{
				FormMain form = Open();
				AxWindowsMediaPlayer player = Get<AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1");
				Select(form, "All TV's", "Movie Max");
				// timerTrial_Tick is invoked directly instead of waiting for the timer to fire.
				Assert.IsType<FormRegister>(Dialogs(() => Call(form, "timerTrial_Tick", null, EventArgs.Empty)).Single());
				Assert.Equal(WMPLib.WMPPlayState.wmppsStopped, player.playState);
				Label notice = Get<Label>(Get<UserControlMenuLeft>(form, "userControlMenuLeft1").userControlPublicity1, "labelActive");
				Assert.True(notice.Visible);
				Assert.Equal(RadiosStructure.APP_EXPIRED, notice.Text);
				Assert.True(FormMain.GetEndShow());
				Assert.False(Get<Timer>(form, "timerTrial").Enabled);

				Form box = Dialogs(() => Select(form, "All TV's", "Canal Uno")).Single();
				Assert.Equal(RadiosStructure.APP_EXPIRED, TextOf(box));
				// The refused Canal Uno leaves the player on the Movie Max address.
				Assert.Equal("http://media.example/moviemax.asx", player.URL);
				Select(form, "GAMES", "Chess Online");
				Assert.True(Browser(form).Visible);
				Assert.Equal("http://games.example/chess.html", Browser(form).Text);
			});
		}
	}
}
