/*
 * Drives FormItem's import buttons from the main window in admin mode. The list files they read
 * are written to the working directory first. The tests then check the rows that land in tv.xml,
 * radios.xml and webs.xml, decrypting the stored urls before comparing them.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeldeRio.XML;
using Xunit;

namespace BeldeRio.Tests
{
	/// <summary>The admin imports of FormItem, which read list files saved from web pages.</summary>
	public class ImportTests : UI
	{
		public ImportTests()
		{
			// xUnit builds a new instance for each test, so the static flag is set before every
			// test in this class.
			RadiosStructure.APP_ADMIN_MODE = true;
		}

		/// <summary>Opens FormItem from the main window, sets the address and the country, then clicks the button.</summary>
		private static void Import(FormMain form, string button, string address, string country)
		{
			Dialogs(() => Top(form, "New"), item =>
			{
				Get<TextBox>(item, "textBoxUrl").Text = address;
				Get<ListBox>(item, "listBoxCountry").SelectedItem = country;
				Get<Button>(item, button).PerformClick();
			});
		}

		private static string[] Names(string file, string table)
		{
			DataSet data = new DataSet();
			data.ReadXml(file);
			// Each row is flattened to name|country|decrypted url so a whole file can be compared
			// with one array.
			return data.Tables[table].Rows.Cast<DataRow>().Select(r => r["name"] + "|" + r["country"] + "|" + Cryption.Decrypt(r["url"].ToString())).ToArray();
		}

		[Fact]
		public void TvListImportedTwiceKeepsEachChannelOnce()
		{
			// Each channel is a # country line, a page line whose text after > is the name, the
			// stream address and a javascript line, separated by blank lines. Canal Deux is
			// expected under FRANCE even though SPAIN is selected. After two imports each channel
			// is stored once.
			File.WriteAllText("tvlist.txt", "#SPAIN\n\nhttp://uno.example target=\"TV\"> Canal Uno\n\nmms://media.example/uno\n\njavascript:listen\n\n#FRANCE\n\nhttp://deux.example target=\"TV\"> Canal Deux\n\nmms://media.example/deux\n\njavascript:listen\n\n\n\n");
			Sta(() =>
			{
				FormMain form = Open();
				Import(form, "buttonWork", "tvlist.txt", "SPAIN");
				Import(form, "buttonWork", "tvlist.txt", "SPAIN");
			});
			Assert.Equal(new[] { "Canal Uno|SPAIN|mms://media.example/uno", "Canal Deux|FRANCE|mms://media.example/deux" }, Names("tv.xml", "TV"));
		}

		[Fact]
		public void RadioAndNewspaperPagesAddTheirRows()
		{
			// The radio import is given SPAIN as its address, and the page it is expected to read
			// is SPAIN.txt.
			File.WriteAllText("SPAIN.txt", "<td class=\"cell\" valign=\"top\"><a href=\"http://uno.example\"><b>Radio Uno</b></a></td>\n\n\n\n<td>Windows Media</td>\n\n<td><a href=\"mms://media.example/radiouno\">Listen</a></td>\n\n<td>Hits all day</td>\n\n\n");
			// The newspaper list follows 90000 blank lines; its import gets an empty address, so
			// FRANCE.txt is found through the selected country.
			File.WriteAllText("FRANCE.txt", new string('\n', 90000) + "<ul>\n<li><a href=\"http://journal.example\">Le Journal</a></li>\n</ul>\n");
			Sta(() =>
			{
				FormMain form = Open();
				Import(form, "buttonWorkRadio", "SPAIN", "SPAIN");
				Import(form, "buttonPapers", "", "FRANCE");
			});
			Assert.Equal(new[] { "Radio Uno|SPAIN|mms://media.example/radiouno" }, Names("radios.xml", "Radios"));
			Assert.Equal(new[] { "Le Journal|FRANCE|http://journal.example" }, Names("webs.xml", "Webs"));
		}
	}
}
