/*
 * Reads saved HTML or XML listing files and turns each recognised entry into one
 * LoadDataFromXML.SaveToXML call. ClassHistory loads an XML DataSet and copies title/winSrc pairs
 * under the "Technology" genre. ClassLoadPaper, ClassLoadRadios and ClassLoadTV share one pattern.
 * processData first stores the file path (and country) in fields, then reads the whole file
 * through the private ReadFile, splits it into lines and matches fixed markup fragments.
 * ClassLoadRadios and ClassLoadTV also read fields from lines at fixed offsets after a matching
 * line. Because ReadFile reads the FileName field, it only works after processData has assigned
 * it.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data;
using BeldeRio.XML;

namespace BeldeRio.Basura
{
	public class ClassHistory
	{
		public ClassHistory()
		{
		}

		/// <summary>
		/// The genre argument is not used. Returns null on success or the exception message on
		/// failure, and rows saved before a failure stay saved.
		/// </summary>
		public static string getData(string genre)
		{
			string ret=null;
			string FileName="Tec.xml";
			string table="video";
			
			try
			{									
				DataSet mySetData = new DataSet();		
				// If the file has no "video" table, Tables[table] is null and the loop throws, so
				// the caught message is returned instead.
				mySetData.ReadXml(FileName);
			
				foreach (DataRow row in mySetData.Tables[table].Rows)
				{
					string name=row["title"].ToString();
					string val=row["winSrc"].ToString();

					// The title and winSrc values go in as name and source, with a fixed
					// "Technology" genre and empty strings for the other fields.
					LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_NAME, name, val,
						"", "","", "Technology","");
				}
			}
			catch(Exception ex)
			{
				ret=ex.Message;
			}						
			
			return ret;

		}
	}


    public class ClassLoadPaper
    {
        /// <summary>
        /// Set by processData and read by ReadFile; both hold only the values from the latest
        /// processData call.
        /// </summary>
        string FileName;
        string country;
        public ClassLoadPaper()
        {
            FileName = "";
            country = "";

        }
        /// <summary>
        /// Saves each list-item link as a "News" entry. Any exception stops the whole scan and
        /// shows a message box, and entries saved before it remain.
        /// </summary>
        public void processData(string file, string countryName)
        {
            try
            {
                FileName = file;
                country = countryName;
                string trimmed = ReadFile().Trim();

                // Splitting on each character of NewLine leaves an empty entry between the two
                // halves of a CRLF, and the Length > 3 test drops those entries.
                string[] slines = trimmed.Split(System.Environment.NewLine.ToCharArray());

                string key = "<li><a href=";
                string url = "";
                string web = "";
                string name = "";
                string des = "";
                for (int i = 0; i < slines.Length; i++)
                {
                    string line = slines[i].Trim();
                    if (line.Length > 3)
                    {
                        string line1 = line.ToLower();
                        // Positions found in the lowercase copy are used on the original line, so
                        // the extracted URL and name keep their case.
                        int pos = line1.IndexOf(key);
                        if (pos >= 0)
                        {
                            // pos2 skips the key plus the opening quote, and pos3 stops before the
                            // closing quote. Example: in <li><a href="x.com">X</a>, pos2 = 13, '>'
                            // is at 19, pos3 = 18, so url = "x.com".
                            int pos2 = pos + key.Length + 1;
                            int pos3 = line1.IndexOf(">", pos2) - 1;
                            // Skips lines with no '>' after the key (pos3 becomes -2) and lines
                            // whose link is empty.
                            if (pos3 < pos2) continue;
                            url = line.Substring(pos2, pos3 - pos2);

                            web = url;

                            int pos4 = line1.IndexOf("</a>");
                            // The name runs from just after '>' to the first "</a>", which gives
                            // "X" in the example above. Without "</a>", pos4 is -1 and Substring
                            // throws, which ends the scan.
                            name = line.Substring(pos3 + 2, pos4 - (pos3 + 2));

                            // The same link is passed as both web and url, and des stays empty.
                            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_WEBS, name, web, country, url,
                                des,"News","");

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                string mess = ex.Message;
                MessageBox.Show(mess);
            }

        }

        /// <summary>
        /// ReadBlock takes up to 81920 characters and ReadToEnd appends the rest, so the whole file
        /// comes back whatever its size. The console line reports only the first block's character
        /// count.
        /// </summary>
        private string ReadFile()
        {
            int len = 1024 * 80;
            char[] data = new char[len];
            FileStream fsObj1 = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader srObj1 = new StreamReader(fsObj1);

            int len1 = srObj1.ReadBlock(data, 0, len);
            Console.Write("Total Bytes Read = " + len1 + "\n");
            string datastr = new string(data, 0, len1) + srObj1.ReadToEnd();

            srObj1.Close();
            return datastr;
        }

        /// <summary>
        /// Appends str to tvbar3.txt. FileMode.Open requires the file to exist already, and the
        /// seek to the end keeps existing content.
        /// </summary>
        private void writeFile(string str)
        {

            string fileName = "tvbar3.txt";
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);

            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write(str);
            sw.Flush();
        }
    }

    public class ClassLoadRadios
    {
        string FileName;
        string country;
        public ClassLoadRadios()
        {
            FileName = "";
            country = "";

        }
        /// <summary>
        /// Returns the text between the first '&gt;' and the first "&lt;/td&gt;". For example,
        /// &lt;td&gt;Hi&lt;/td&gt; gives "Hi". If either marker is missing, or they are out of
        /// order, it returns "".
        /// </summary>
        private string getDes(string sline)
        {
            int pos1 = sline.IndexOf(">") + 1;
            int pos2 = sline.IndexOf("</td>");
            string des = "";
            if (pos1>0 && pos2>=pos1)
            {
                des = sline.Substring(pos1, pos2 - pos1);
            }
            return des;
        }
        /// <summary>
        /// Takes the text between the last href=" and the next "&gt; as url. It returns true only
        /// when des contains "Windows Media" (case-sensitive), but url is filled either way.
        /// Example: &lt;a href="u"&gt; gives pos 3, start 9, end 10, so url = "u".
        /// </summary>
        private bool getUrl(string sline,out string url, string des)
        {
            bool ret = false;
            string key = "href=\"";
            string ky2 = "\">";
            
            string line = sline.ToLower();
            url = "";
            int pos = line.LastIndexOf(key);
            if (pos < 0)
            {
                return false;
            }
            int posfinal=sline.IndexOf(ky2,pos);
            if (posfinal < 0)
            {
                return false;
            }
            // A key at index 0 is treated as not found.
            if (pos > 0)
            {
                pos = pos + key.Length;
                url = sline.Substring(pos, posfinal - pos);
                
                if (des.IndexOf("Windows Media") > -1)
                {
                    ret = true;
                }
            }
            return ret;

        }
        private bool getWebName(string sline,  int pos,out string web, out string name)
        {
           
            bool ret = false;

            string ky1 = "\"><b>";
            string ky2 = "</b>";

            web = "";
            name = "";
            int pos1 = sline.IndexOf(ky1, pos);
            int len = pos1 - pos;
            if (len > 0)
            {
                web = sline.Substring(pos, len);
                int poss = sline.IndexOf("<b>", sline.IndexOf(web) + web.Length) + 3;
                int posfin= sline.IndexOf(ky2,poss);
                name = sline.Substring(poss, posfin - poss);
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Each cell-anchor line is followed by fixed entries: i+4 carries the "Windows Media"
        /// check text, i+6 the href and i+8 the description cell. With CRLF line ends, each break
        /// adds an empty entry, so these offsets reach 2, 3 and 4 physical lines down.
        /// </summary>
        public void processData(string file, string countryName)
        {

            FileName = file;
            country = countryName;
            string trimmed = ReadFile().Trim();
            string[] lines = trimmed.Split(System.Environment.NewLine.ToCharArray());

            string key = "<td class=\"cell\" valign=\"top\"><a href=\"";
            string key2 = "<td class=\"cell\"><a href=\"";

            string web = "";
            string name = "";
            string url = "";
            string des = "";
            bool f = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                string line1 = line.ToLower();
                // The valign form is tried first and the plain cell form second. posStart is
                // recomputed for whichever key matched.
                int pos = line1.IndexOf(key);
                int posStart = pos + key.Length;
                if (pos < 0)
                {
                    pos = line1.IndexOf(key2);
                    posStart = pos + key2.Length;
                }
                if (pos >= 0)
                {
                    f = getWebName(line, posStart, out web, out name);
                }
                // A match needs eight more entries after it, so a match near the end of the file
                // is dropped.
                if (f && i + 8 < lines.Length)
                {
                    f = getUrl(lines[i + 6], out url, lines[i + 4]);
                    if (f)
                    {
                        des = getDes(lines[i + 8]);
                        // Saved with the "General" genre; the arguments are name, stream url,
                        // country, page link, description.
                        LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_RADIO_NAME, name, url, country, web, des, "General", "");
                    }
                    // Cleared so that the next record needs its own anchor line.
                    f = false;
                }
            }
        }

        /// <summary>
        /// Same two-stage whole-file read as ClassLoadPaper.ReadFile, using the FileName set by
        /// processData.
        /// </summary>
        private string ReadFile()
        {
            int len = 1024 * 80;
            char[] data = new char[len];
            FileStream fsObj1 = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader srObj1 = new StreamReader(fsObj1);

            int len1 = srObj1.ReadBlock(data, 0, len);
            Console.Write("Total Bytes Read = " + len1 + "\n");
            string datastr = new string(data, 0, len1) + srObj1.ReadToEnd();

            srObj1.Close();
            return datastr;
        }

        private void writeFile(string str)
        {

            string fileName = "tvbar3.txt";
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);

            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write(str);
            sw.Flush();
        }
    }


    /****************************************************************************/

    ///<summary>
    ///this class load tv from web page with javascript tv
    ///</summary>

    public class ClassLoadTV
    {
        /// <summary>
        /// The constructor default is replaced by processData before any read.
        /// </summary>
        string FileName;
        public ClassLoadTV()
        {
            FileName = "USA (A-G).txt";

        }
        private bool getUrl(string sline, out string url,out string des)
        {
            bool ret = false;
            string key = "','";
            string ky2 = "',0";
            string ky3 = "javascript:listen('";

            int pos = sline.IndexOf(ky3);
            url = "";

            des = "";
            

            if (pos > 0)
            {

                int posfinal = sline.IndexOf(key, pos + ky3.Length) + 3;

                int posend = sline.IndexOf(ky2, posfinal);

                url = sline.Substring(posfinal, posend - posfinal);

                ret = true;
            }
            return ret;

        }
        /// <summary>
        /// web is everything before target="TV"&gt;. name starts one character after that key and
        /// runs to the end of the line. Example: w target="TV"&gt; Chan gives web "w " and name
        /// "Chan". A key at index 0 returns false.
        /// </summary>
        private bool getWebName(string sline,out string web, out string name)
        {
            bool ret = false;
            string ky1 = "target=\"TV\">";
            int pos1 = sline.IndexOf(ky1);

            web = "";
            name = "";
            if (pos1 > 0)
            {
                web = sline.Substring(0, pos1);
                name = sline.Substring(pos1 + ky1.Length + 1, sline.Length - (pos1 + ky1.Length) - 1);
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Each line containing '#' starts a record, and the text after the first '#' becomes the
        /// country. Entries i+2, i+4 and i+6 hold the name line, the href and the onmousedown
        /// value. A record is saved only when searchForChannel returns null for its href in the TV
        /// table.
        /// </summary>
        public void processData(string file)
        {
            FileName = file;
            string trimmed = ReadFile().Trim();
            string[] lines = trimmed.Split(System.Environment.NewLine.ToCharArray());


            string name = "";
            string web = "";
            string href = "";
            string onmousedown = "";
            string country = "";
            bool f = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();

                int pos1 = line.IndexOf("#");
                // Requires six more entries after the '#' line; the other entries are used
                // untrimmed.
                if (pos1 >-1 && i + 6 < lines.Length)
                {
                    country = line.Substring(pos1+1, line.Length - pos1-1);
                    f = getWebName(lines[i + 2], out web, out name);
                    href = lines[i + 4];
                    onmousedown = lines[i + 6];


                    if (f && LoadDataFromXML.searchForChannel(href, RadiosStructure.TABLE_TV_NAME) == null)
                    {
                        LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, name, href, country, web, onmousedown, "General","");
                        f = false;
                    }
                }
            }


        }
        private string ReadFile()
        {
            int len = 1024 * 80;
            char[] data = new char[len];
            FileStream fsObj1 = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader srObj1 = new StreamReader(fsObj1);

            int len1 = srObj1.ReadBlock(data, 0, len);
            Console.Write("Total Bytes Read = " + len1 + "\n");
            string datastr = new string(data, 0, len1) + srObj1.ReadToEnd();

            srObj1.Close();
            return datastr;
        }

        private void writeFile(string str)
        {

            string fileName = "tvbar3.txt";
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);

            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write(str);
            sw.Flush();
        }
    }


}
