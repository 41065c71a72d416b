/*
 * Merges a remote XML catalogue into the matching local XML file. UpdateFromWEB_TV reads both into
 * DataSets and pads each table to the full column set with checkColumns. It then indexes the local
 * rows by url and walks the remote rows. Unknown urls are added, and known ones are overwritten
 * through copyRow when the remote ver, read by getVer, is higher or the merge is forced. Progress
 * goes to the passed labels and bar row by row, and the result is written over the local file.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BeldeRio.XML
{
	/// <summary>
	/// Keeps the catalogue tables' columns complete and merges the catalogue read from
	/// RadiosStructure.APP_URL_UPDATE into the local files.
	/// </summary>
	public class UpdateDataFromWeb
	{
		/// <summary>
		/// The columns every catalogue table is padded to, and the only ones copyRow transfers; any
		/// other column of a local row keeps its value when the row is updated.
		/// </summary>
		private static string[] COLUMNS = new string[] { RadiosStructure.TABLE_COLUMNS_NAME, RadiosStructure.TABLE_COLUMNS_URL, RadiosStructure.TABLE_COLUMNS_ADDRESS, RadiosStructure.TABLE_COLUMNS_RESUME, RadiosStructure.TABLE_COLUMNS_COUNTRY, RadiosStructure.TABLE_COLUMNS_GENRE, RadiosStructure.TABLE_COLUMNS_VER, RadiosStructure.TABLE_COLUMNS_SCHEDULE };
		private static string[] COLUMNS_SETUP = new string[] { RadiosStructure.TABLE_COLUMNS_NAME, RadiosStructure.TABLE_COLUMNS_VER };

		public UpdateDataFromWeb()
		{
		}

		/// <summary>
		/// If the data set has no table of that name, Tables[table] is null and addColumns throws;
		/// inside UpdateFromWEB_TV that ends in the message box with nothing written.
		/// </summary>
		public static void checkColumns(string table, DataSet Datos)
		{
			addColumns(Datos.Tables[table], COLUMNS);
		}

		public static void checkColumnsSetup(string table, DataSet Datos)
		{
			addColumns(Datos.Tables[table], COLUMNS_SETUP);
		}

		private static void addColumns(DataTable dataTable, string[] columns)
		{
			foreach (string column in columns)
			{
				// Columns already present are left untouched, so repeated calls add nothing and
				// keep existing data.
				if (!dataTable.Columns.Contains(column))
				{
					dataTable.Columns.Add(column);
				}
			}
		}

		private static void copyRow(DataRow source, DataRow target)
		{
			// Both rows must hold every column in COLUMNS or the indexer throws, which is why the
			// merge pads the remote and the local table before copying.
			foreach (string column in COLUMNS)
			{
				target[column] = source[column];
			}
		}

		/// <summary>
		/// A missing or non-numeric version counts as 1, as in Admin_saveAllItemData.
		/// </summary>
		private static int getVer(DataRow row)
		{
			// For example "3" gives 3, while an empty or DBNull value (its ToString is "") or
			// "2.5" fails to parse and falls back to 1. So, unless forced, a remote row needs ver
			// 2 or more to replace a local row that has none.
			int nver = 1;
			try { nver = int.Parse(row[RadiosStructure.TABLE_COLUMNS_VER].ToString()); }
			catch { }
			return nver;
		}

		/// <summary>
		/// A catalogue row whose stored url the local table lacks is added; a listed one is
		/// replaced when its ver is higher, or always with force, which also removes the local
		/// rows the catalogue no longer lists.
		/// </summary>
		public static void UpdateFromWEB_TV(string table, Label labelCount, Label labelNews, Label labelUpdate, ProgressBar progressBar, bool force)
		{
			try
			{
				// sfile is both the name appended to the remote base address and the local path,
				// relative to the working directory; a table not listed here leaves it empty.
				string sfile = "";
				if (table == RadiosStructure.TABLE_RADIO_NAME) sfile = RadiosStructure.APP_FILE_NAME_RADIO;
				if (table == RadiosStructure.TABLE_TV_NAME) sfile = RadiosStructure.APP_FILE_NAME_TV;
				if (table == RadiosStructure.TABLE_ONDEMAND_NAME) sfile = RadiosStructure.APP_FILE_NAME_ONDEMAND;
				if (table == RadiosStructure.TABLE_ONDEMAND_GAMES) sfile = RadiosStructure.APP_FILE_NAME_GAMES;
				if (table == RadiosStructure.TABLE_ONDEMAND_WEBS) sfile = RadiosStructure.APP_FILE_NAME_WEBS;
				DataSet webData = new DataSet();
				webData.ReadXml(RadiosStructure.APP_URL_UPDATE + sfile);
				checkColumns(table, webData);
				DataSet Datos = new DataSet();
				if (File.Exists(sfile))
				{
					Datos.ReadXml(sfile);
				}
				else
				{
					Datos.Tables.Add(table);
				}
				checkColumns(table, Datos);

				Hashtable localRows = new Hashtable();
				foreach (DataRow row in Datos.Tables[table].Rows)
				{
					// If the local file repeats a url, the last such row wins here and is the only
					// one matched against the catalogue.
					localRows[row[RadiosStructure.TABLE_COLUMNS_URL].ToString()] = row;
				}
				Hashtable webUrls = new Hashtable();
				DataRowCollection webRows = webData.Tables[table].Rows;
				int news = 0;
				int updates = 0;
				progressBar.Minimum = 0;
				progressBar.Maximum = webRows.Count;
				for (int i = 0; i < webRows.Count; i++)
				{
					string url = webRows[i][RadiosStructure.TABLE_COLUMNS_URL].ToString();
					webUrls[url] = url;
					DataRow localRow = (DataRow)localRows[url];
					if (localRow == null)
					{
						localRow = Datos.Tables[table].NewRow();
						copyRow(webRows[i], localRow);
						Datos.Tables[table].Rows.Add(localRow);
						// Registering the new row means a repeated url later in the catalogue
						// updates this row instead of adding a second copy.
						localRows[url] = localRow;
						news++;
					}
					else if (force || (getVer(webRows[i]) > getVer(localRow)))
					{
						copyRow(webRows[i], localRow);
						updates++;
					}
					// Counts are zero-padded to four digits, so the sixth of six rows shows
					// 0006/0006; Refresh repaints each label now rather than after the loop.
					labelCount.Text = (i + 1).ToString("0000") + "/" + webRows.Count.ToString("0000");
					labelNews.Text = news.ToString("0000");
					labelUpdate.Text = updates.ToString("0000");
					progressBar.Value = i + 1;
					labelCount.Refresh();
					labelNews.Refresh();
					labelUpdate.Refresh();
				}
				if (force)
				{
					// Select() returns an array, so rows can be deleted while looping over it;
					// AcceptChanges below then drops the deleted rows before the file is written.
					foreach (DataRow row in Datos.Tables[table].Select())
					{
						if (!webUrls.ContainsKey(row[RadiosStructure.TABLE_COLUMNS_URL].ToString()))
						{
							row.Delete();
						}
					}
				}
				Datos.AcceptChanges();
				Datos.WriteXml(sfile);
			}
			catch (Exception ex)
			{
				// Any failure, such as an unreadable catalogue address, only shows its message;
				// the local file is written only when every step above succeeded.
				MessageBox.Show(ex.Message);
			}
		}
	}
}
