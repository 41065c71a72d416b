/*
 * Tests the XML data layer, mostly against a catalogue set up with CopyCatalog, by reading back
 * the files the code writes in the working directory. It covers the update dialog's merge,
 * filtered loading, saving, removing, editing, searching and exporting items, plus the history
 * import, the registry counter, the local folder listing and Cryption. Load also checks that the
 * count LoadFromXML_Radios returns matches the nodes it added.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeldeRio.Basura;
using BeldeRio.XML;
using Xunit;

namespace BeldeRio.Tests
{
	public class DataTests : UI
	{
		private static string[] Load(string file, string table, string filter)
		{
			TreeNode node = new TreeNode();
			// The fourth argument is 1 here, while the tests that read fields back from node tags
			// pass 2.
			int count = LoadDataFromXML.LoadFromXML_Radios(node, file, table, 1, filter);
			Assert.Equal(node.Nodes.Count, count);
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		private static int Rows(string file, string table)
		{
			DataSet data = new DataSet();
			data.ReadXml(file);
			return data.Tables[table].Rows.Count;
		}

		[Fact]
		public void UpdateMergesTheCatalogueThroughTheDialog()
		{
			// UpdateFromWEB_TV appends the file name to APP_URL_UPDATE, so a folder path with a
			// trailing slash lets ReadXml load the catalogue from disk.
			string web = Path.Combine(folder, "web") + "/";
			Directory.CreateDirectory(web);
			foreach (string file in Directory.GetFiles(Catalog, "*.xml")) File.Copy(file, web + Path.GetFileName(file));
			RadiosStructure.APP_URL_UPDATE = web;
			Sta(() =>
			{
				FormUpdate update = new FormUpdate();
				update.Show();
				Button buttonUpdate = Get<Button>(update, "buttonUpdate");
				buttonUpdate.PerformClick();
				// On the first run the local tv.xml has none of the six catalogue rows, so all six
				// count as news and none as updates.
				Assert.Equal("0006/0006", Label(update, "labelCount"));
				Assert.Equal("0006", Label(update, "labelNews"));
				Assert.Equal("0000", Label(update, "labelUpdate"));
				Assert.Equal(6, Get<ProgressBar>(update, "progressBar1").Value);
				Assert.True(Get<Button>(update, "buttonSave").Enabled);
				Assert.Equal(6, Rows("tv.xml", "TV"));

				// Row 0 gets ver 2 and row 1 leaves the catalogue. The next merge updates only row
				// 0, whose ver is now higher than the local one. It keeps the dropped row locally,
				// so tv.xml still has six rows.
				DataSet catalogue = new DataSet();
				catalogue.ReadXml(web + "tv.xml");
				catalogue.Tables["TV"].Rows[0]["name"] = "Canal Uno HD";
				catalogue.Tables["TV"].Rows[0]["ver"] = "2";
				catalogue.Tables["TV"].Rows[1].Delete();
				catalogue.AcceptChanges();
				catalogue.WriteXml(web + "tv.xml");
				buttonUpdate.PerformClick();
				Assert.Equal("0000", Label(update, "labelNews"));
				Assert.Equal("0001", Label(update, "labelUpdate"));
				Assert.Equal("SPAIN: Canal Uno HD", LoadDataFromXML.searchForChannel("mms://media.example/canal1", RadiosStructure.TABLE_TV_NAME));
				Assert.Equal(6, Rows("tv.xml", "TV"));

				// With force, each of the five remaining catalogue rows counts as updated, and the
				// local row no longer listed (Movie Max) is deleted, leaving five.
				Get<CheckBox>(update, "checkBoxForce").Checked = true;
				buttonUpdate.PerformClick();
				Assert.Equal("0005", Label(update, "labelUpdate"));
				Assert.Equal(5, Rows("tv.xml", "TV"));
				Assert.Null(LoadDataFromXML.searchForChannel("http://media.example/moviemax.asx", RadiosStructure.TABLE_TV_NAME));

				// One click is expected to refresh both games.xml and webs.xml.
				Get<Button>(update, "buttonGames").PerformClick();
				Assert.Equal(1, Rows("games.xml", "Games"));
				Assert.Equal(2, Rows("webs.xml", "Webs"));

				// A catalogue folder that does not exist makes the read fail; exactly one message
				// naming the path appears and no radios.xml is created.
				RadiosStructure.APP_URL_UPDATE = Path.Combine(folder, "missing") + "/";
				Assert.Contains("missing", TextOf(Dialogs(Get<Button>(update, "buttonRadio").PerformClick).Single()));
				Assert.False(File.Exists("radios.xml"));
			});
		}

		[Fact]
		public void RadiosFilterByCountryOrGenre()
		{
			CopyCatalog();
			// A plain filter is expected to match the country and a # prefix the genre; SPAIN as a
			// genre matches nothing, an empty filter returns all six rows, and a missing file
			// gives an empty list rather than an exception.
			Assert.Equal(new[] { "Canal Uno" }, Load("tv.xml", "TV", "SPAIN"));
			Assert.Equal(new[] { "Canal Uno", "Real News" }, Load("tv.xml", "TV", "#News"));
			Assert.Equal(6, Load("tv.xml", "TV", "").Length);
			Assert.Empty(Load("tv.xml", "TV", "#SPAIN"));
			Assert.Empty(Load("missing.xml", "TV", ""));
			TreeNode node = new TreeNode();
			LoadDataFromXML.LoadFromXML_Radios(node, "tv.xml", "TV", 2, "SPAIN");
			// Node tags hold XML-like fields that parseXMLField reads, including the address and
			// the file the row came from.
			Assert.Equal("mms://media.example/canal1", LoadDataFromXML.parseXMLField(node.Nodes[0].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_URL));
			Assert.Equal("tv.xml", LoadDataFromXML.parseXMLField(node.Nodes[0].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_FILE));
		}

		[Fact]
		public void SaveToXmlMakesTheFileThenAppends()
		{
			// The first call creates radios.xml and the second appends to it.
			LoadDataFromXML.SaveToXML("Radios", "One", "http://one.example", "SPAIN", "", "", "News", "");
			Assert.Equal(1, Rows("radios.xml", "Radios"));
			LoadDataFromXML.SaveToXML("Radios", "Two", "http://two.example", "SPAIN", "", "", "News", "");
			Assert.Equal(new[] { "One", "Two" }, Load("radios.xml", "Radios", "SPAIN"));
			// The plain address must not appear in the file; ImportTests reads the url column back
			// through Cryption.Decrypt.
			Assert.DoesNotContain("http://one.example", File.ReadAllText("radios.xml"));
			// A table name the code does not know throws.
			Assert.ThrowsAny<Exception>(() => LoadDataFromXML.SaveToXML("Nothing", "Three", "http://three.example", "", "", "", "", ""));
		}

		[Fact]
		public void RemoveItemDeletesOnlyTheMatchingRow()
		{
			CopyCatalog();
			// An address with no matching row leaves the file unchanged.
			LoadDataFromXML.removeItem("tv.xml", "http://nowhere.example");
			Assert.Equal(6, Rows("tv.xml", "TV"));
			LoadDataFromXML.removeItem("tv.xml", "mms://media.example/canal1");
			Assert.Equal(5, Rows("tv.xml", "TV"));
			Assert.Null(LoadDataFromXML.searchForChannel("mms://media.example/canal1", "TV"));
		}

		[Fact]
		public void AdminSaveReplacesTheRowAndBumpsItsVersion()
		{
			CopyCatalog();
			// The row is replaced under its new address, the old one is no longer found, and the
			// stored ver reads 2 afterwards.
			LoadDataFromXML.Admin_saveAllItemData("mms://media.example/canal1", "mms://media.example/canal1hd", "tv.xml", "Canal Uno HD", "http://canal1.example", "News", "HD news", "SPAIN", "");
			Assert.Null(LoadDataFromXML.searchForChannel("mms://media.example/canal1", "TV"));
			Assert.Equal("SPAIN: Canal Uno HD", LoadDataFromXML.searchForChannel("mms://media.example/canal1hd", "TV"));
			TreeNode node = new TreeNode();
			LoadDataFromXML.LoadFromXML_Radios(node, "tv.xml", "TV", 2, "SPAIN");
			Assert.Equal("2", LoadDataFromXML.parseXMLField(node.Nodes[0].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_VER));
		}

		[Fact]
		public void SearchForChannelFindsStoredAddressesOnly()
		{
			CopyCatalog();
			// The result is "country: name" and only the named table is searched; another table,
			// or one that does not exist, gives null.
			Assert.Equal("USA (H-P): Radio Jazz", LoadDataFromXML.searchForChannel("http://media.example/jazz.mp3", "Radios"));
			Assert.Null(LoadDataFromXML.searchForChannel("http://media.example/jazz.mp3", "TV"));
			Assert.Null(LoadDataFromXML.searchForChannel("http://media.example/jazz.mp3", "Favorites"));
		}

		[Fact]
		public void ChannelListExportNamesTheUnitedKingdom()
		{
			CopyCatalog();
			Sta(() =>
			{
				// The list is expected both to be returned and to be placed on the clipboard; an
				// empty file name gives null.
				string list = LoadDataFromXML.Admin_getAllIChannelsList("tv.xml");
				Assert.Contains("(United Kingdom)-</b></font></b>Sport One", list);
				Assert.Contains("(USA)-</b></font></b>Movie Max", list);
				Assert.Equal(list, Clipboard.GetText());
				Assert.Null(LoadDataFromXML.Admin_getAllIChannelsList(""));
			});
		}

		[Fact]
		public void WebsByCountryAreWrittenToTvbar()
		{
			CopyCatalog();
			LoadDataFromXML.jobs_getAllChannelsByCountry();
			// jobs_getAllChannelsByCountry writes its result to tvbar3.txt in the working
			// directory.
			string text = File.ReadAllText("tvbar3.txt");
			Assert.Contains("United Kingdom *", text);
			Assert.Contains("Morning Post<a href='http://post.example' target='_blank' > web</a><a href='http://post.example' > Play</a>", text);
		}

		[Fact]
		public void NewspapersOfACountryGoToTheClipboard()
		{
			CopyCatalog();
			Sta(() =>
			{
				// Only the SPAIN newspapers are copied, as XML elements, so the British Morning
				// Post must be absent.
				LoadDataFromXML.jobs_newPapersByCountry("SPAIN");
				string text = Clipboard.GetText();
				Assert.Contains("<name>Daily Paper</name>", text);
				Assert.Contains("<url>http://paper.example</url>", text);
				Assert.DoesNotContain("Morning Post", text);
			});
		}

		[Fact]
		public void HistoryImportAddsTheVideosAsTechnology()
		{
			// getData is expected to return non-null while Tec.xml is missing and null once it
			// exists. The Technology node's text then carries a two-digit count, "(01) " for the
			// one video.
			Assert.NotNull(ClassHistory.getData(""));
			File.WriteAllText("Tec.xml", "<videos><video><title>Chips</title><winSrc>http://media.example/chips.wmv</winSrc></video></videos>");
			Assert.Null(ClassHistory.getData(""));
			TreeNode node = new TreeNode();
			LoadDataFromXML.loadOnDemandGenreData(node, "Technology");
			Assert.Equal("(01) ", node.Text);
			Assert.Equal("Chips", node.Nodes[0].Text);
		}

		[Fact]
		public void RegistryKeyCountsUp()
		{
			// The stored counter persists between runs, so only the step of one per call is
			// checked.
			int first = int.Parse(ClassRegistry.getRegistryKey());
			Assert.Equal(first + 1, int.Parse(ClassRegistry.getRegistryKey()));
		}

		[Fact]
		public void LocalFolderListsItsFiles()
		{
			File.WriteAllText("a.wmv", "");
			TreeNode node = new TreeNode();
			Assert.Equal(1, GameDataFromXML.LoadFolder_Local(node, folder));
			Assert.Equal("a.wmv", node.Nodes[0].Text);
			// The node tag carries the full path of the listed file as its url.
			Assert.Equal(Path.Combine(folder, "a.wmv"), LoadDataFromXML.parseXMLField(node.Nodes[0].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_URL));
		}

		[Fact]
		public void CryptionRoundTripsAndIsStable()
		{
			// Encryption is expected to be deterministic, to hide the plain text and to round-trip
			// through Decrypt.
			string secret = Cryption.Encrypt("mms://media.example/canal1");
			Assert.Equal(secret, Cryption.Encrypt("mms://media.example/canal1"));
			Assert.DoesNotContain("media", secret);
			Assert.Equal("mms://media.example/canal1", Cryption.Decrypt(secret));
		}
	}
}
