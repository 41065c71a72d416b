/*
 * Storage helpers: a registry counter, fixed country and genre lists, a reversible text cipher,
 * TreeNode loaders, and name/value settings in an XML file. ClassRegistry keeps a number under the
 * .DEFAULT key of HKEY_USERS, and each getRegistryKey call increments it and writes it back.
 * Cryption combines DES with a 16-letter alphabet, so each cipher byte is written as two letters.
 * GameDataFromXML fills a TreeNode from a folder or from the games XML file, tagging each node
 * with a string from LoadDataFromXML. LoadDataFromSetup reads the whole setup file on every call
 * and matches rows by the name column; saveSetupData also rewrites the file.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections;


namespace BeldeRio.XML
{
	public class ClassRegistry
	{

        /// <summary>
        /// Registry value name under SUBKEY that holds the counter as text.
        /// </summary>
        static string KEYVALUE = "keydefault";
        /// <summary>
        /// Path below Registry.Users used by both getRegistryKey and setRegistryKey.
        /// </summary>
        static string SUBKEY=@".DEFAULT\wmpdatakey0001";

		

		public ClassRegistry()
		{

		}

		/// <summary>
		/// Reads the counter, adds one, stores it and returns it; a stored "41" becomes "42". If
		/// the subkey is absent, it writes "1" and returns "1". Any exception resets the counter to
		/// "1", including a missing value (null ToString), non-numeric text, overflow at
		/// Int32.MaxValue or a denied writable open. If that reset itself throws, the exception
		/// reaches the caller.
		/// </summary>
		public static string getRegistryKey()
		{
			string registryKey;
			try
			{
				string retKey="";			
				
				
				
				RegistryKey SubKeys = Registry.Users;
                // Opened writable because the incremented value is written back to the same
                // subkey.
                SubKeys = SubKeys.OpenSubKey(ClassRegistry.SUBKEY, true);
                if (SubKeys != null)
                {
                    retKey = SubKeys.GetValue(ClassRegistry.KEYVALUE).ToString();

                    int number = Int32.Parse(retKey);
                    number++;//this value is incremental by one
                    ClassRegistry.setRegistryKey(number.ToString());
                    retKey = number.ToString();
                }
                else
                {
                    ClassRegistry.setRegistryKey("1");
                    retKey = "1";
                }
                registryKey =retKey;

			}
			catch
			{
                ClassRegistry.setRegistryKey("1");
                registryKey = "1";
			}
			return registryKey;
		}

        /// <summary>
        /// CreateSubKey opens the subkey or creates it, so this works on first use; the value is
        /// stored as a string.
        /// </summary>
        static public void setRegistryKey(string keyValue)
        {
            RegistryKey key = Registry.Users.CreateSubKey(ClassRegistry.SUBKEY);
            key.SetValue(ClassRegistry.KEYVALUE, keyValue);
        }


	}




    public class CountriesClass
    {
        public CountriesClass()
        {
        }
        /// <summary>
        /// Builds a new list on each call, so callers can change it without affecting other
        /// callers. The order is the display order written here.
        /// </summary>
        static public ArrayList loadArray()
        {
            ArrayList countries = new ArrayList();

            countries.Add("ALBANIA");
            countries.Add("ALGERIA");
            countries.Add("ANDORRA");
            countries.Add("ANTIGUA&BAR");
            countries.Add("ARGENTINA");
            countries.Add("ARUBA");
            countries.Add("AUSTRALIA");
            countries.Add("AUSTRIA");
            countries.Add("BAHRAIN");
            countries.Add("BELARUS");
            countries.Add("BELGIUM");
            countries.Add("BOLIVIA");
            countries.Add("BOSNIA&HERZ.");
            countries.Add("BRAZIL");
            countries.Add("BRUNEI DARIS.");
            countries.Add("BULGARIA");
            countries.Add("CANADA");
            countries.Add("CHILE");
            countries.Add("CHINA");
            countries.Add("COLOMBIA");
            countries.Add("COSTA RICA");
            countries.Add("COTE DIVOIRE");
            countries.Add("CROATIA");
            countries.Add("CUBA");
            countries.Add("CYPRUS");
            countries.Add("CZECH REP.");
            countries.Add("DENMARK");
            countries.Add("DOM. REP.");
            countries.Add("ECUADOR");
            countries.Add("EGYPT");
            countries.Add("ESTONIA");
            countries.Add("FINLAND");
            countries.Add("FRANCE");
            countries.Add("GEORGIA");
            countries.Add("GERMANY");
            countries.Add("GREECE");
            countries.Add("HONG KONG");
            countries.Add("HUNGARY");
            countries.Add("ICELAND");
            countries.Add("INDIA");
            countries.Add("INDONESIA");
            countries.Add("IRAN");
            countries.Add("IRAQ");
            countries.Add("IRELAND");
            countries.Add("ISRAEL");
            countries.Add("ITALY");
            countries.Add("JAMAICA");
            countries.Add("JAPAN");
            countries.Add("JORDAN");
            countries.Add("KURDISTAN");
            countries.Add("KUWAIT");

            countries.Add("LATVIA");
            countries.Add("LEBANON");
            countries.Add("LIBYA");
            countries.Add("LITHUANIA");
            countries.Add("LUXEMBURG");
            countries.Add("MACEDONIA");
            countries.Add("MALAYSIA");
            countries.Add("MALTA");
            countries.Add("MAURITIUS");
            countries.Add("MEXICO");
            countries.Add("MONGOLIA");
            countries.Add("NETHERLANDS");
            countries.Add("NEW ZEALAND");
            countries.Add("NICARAGUA");
            countries.Add("NIGERIA");
            countries.Add("NORWAY");
            countries.Add("OMAN");

            countries.Add("PAKISTAN");
            countries.Add("PALESTINIA");
            countries.Add("PANAMA");
            countries.Add("PERU");
            countries.Add("PHILIPPINES");
            countries.Add("POLAND");
            countries.Add("PORTUGAL");
            countries.Add("PUERTO RICO");
            countries.Add("QATAR");
            countries.Add("ROMANIA");
            countries.Add("RUSSIAN FED.");
            countries.Add("SAN MARINO");
            countries.Add("SAUDI ARABIA");
            countries.Add("SERBIA&MONT.");
            countries.Add("SINGAPORE");
            countries.Add("SLOVAKIA");
            countries.Add("SLOVENIA");
            countries.Add("SOUTH AFRICA");
            countries.Add("SOUTH KOREA");
            countries.Add("SPAIN");
            countries.Add("SRI LANKA");
            countries.Add("SUDAN");
            countries.Add("SURINAME");
            countries.Add("SWEDEN");
            countries.Add("SWITZERLAND");
            countries.Add("SYRIA");
            countries.Add("TAIWAN");
            countries.Add("THAILAND");
            countries.Add("TUNESIA");
            countries.Add("TURKEY");
            countries.Add("U. KINGDOM");
            countries.Add("UKRAINE");
            countries.Add("UN. ARAB EM.");
            countries.Add("URUGUAY");
            countries.Add("USA (A-G)");
            countries.Add("USA (H-P)");
            countries.Add("USA (Q-Z)");
            countries.Add("VATICAN CITY");
            countries.Add("VENEZUELA");
            countries.Add("VIETNAM");
            countries.Add("ZIMBABWE");
            


            return countries;

        }
        /// <summary>
        /// General genre labels; the loaders in Basura save with "General" and "News" from this
        /// list.
        /// </summary>
        static public ArrayList loadArrayGenre()
        {
            ArrayList genres = new ArrayList();

            genres.Add("General");
            genres.Add("Business");
            genres.Add("Government");
            genres.Add("Humor");
            genres.Add("Latina"); 
            genres.Add("Music-General"); 
            genres.Add("Music-Classical"); 
            genres.Add("Music-Country"); 
            genres.Add("Music-Jazz"); 
            genres.Add("Music-HipHop");
            genres.Add("Movies");             
            genres.Add("News"); 
            genres.Add("Kids");       
            genres.Add("Pop/Rock");      
            genres.Add("Politics"); 
            genres.Add("Religion"); 
            genres.Add("Sport");
            genres.Add("Traffic");
            genres.Add("Weather");
            genres.Add("Science");
           
            
            return genres;

        }
        /// <summary>
        /// Music genre labels, kept separate from loadArrayGenre, which has its own Music- prefixed
        /// entries.
        /// </summary>
        static public ArrayList loadArrayMusicGenre() 
        {
            ArrayList genres = new ArrayList();

            genres.Add("MusicGeneral");
            genres.Add("Country");
            genres.Add("Classical");
            genres.Add("Childrens");
            genres.Add("Dance");
            genres.Add("HipHop");  
            genres.Add("Jazz/Blues"); 
            genres.Add("Latina"); 
            genres.Add("Metal"); 
            genres.Add("Pop");
            genres.Add("Rock");
            genres.Add("Rap/RB");
            genres.Add("Reggae");
            return genres;
        }
        /// <summary>
        /// On-demand genre labels; ClassHistory saves entries under "Technology" from this list.
        /// </summary>
        static public ArrayList loadArrayOnDemandGenre()
        {
            
            ArrayList genres = new ArrayList();

            genres.Add("Animation/Cartoons");
            genres.Add("Archaeologic");
            genres.Add("Comedy");
            genres.Add("Free Music");  
            genres.Add("History"); 
            genres.Add("Lear English");
            genres.Add("Lear Spanish"); 
            genres.Add("Others");
            genres.Add("Nature"); 
            genres.Add("Movies"); 
            genres.Add("Movies Preview"); 
           genres.Add("Kids"); 
           genres.Add("Spanish");
           genres.Add("Technology");
           genres.Add("Travel");
           return genres;
        }

    }



	public class Cryption
	{
        /// <summary>
        /// hex lists the digit characters of BitConverter output so a digit's index equals its
        /// value. munge gives the letter used for each value 0 to 15.
        /// </summary>
        static char[] hex;
        static byte[] m_bDESIV;
        /// <summary>
        /// Key and IV are fixed for the process, so Encrypt always gives the same output for the
        /// same text. Decrypt only reverses text made with these same values.
        /// </summary>
        static byte[] m_bDESKey;
        static char[] munge;

		public Cryption()
		{
		}
        /// <summary>
        /// Runs before the first use of any static member, so Encrypt and Decrypt always see
        /// initialised tables.
        /// </summary>
        static Cryption()
        {
            Cryption.m_bDESKey = System.Text.Encoding.ASCII.GetBytes("CHANGEME");
            Cryption.m_bDESIV = System.Text.Encoding.ASCII.GetBytes("CHANGEME");
            Cryption.hex = "0123456789ABCDEF".ToCharArray();
            Cryption.munge = "ZXCVASDFQWERPOIU".ToCharArray();
        }
		/// <summary>
		/// Each pair of letters becomes one byte: index of the first letter × 16 + index of the
		/// second. For example, letters at positions 3 and 10 give 58. An odd-length input throws
		/// on chars[i+1]. A letter not in munge has index -1, and the byte cast wraps the sum
		/// rather than failing.
		/// </summary>
		public static string Decrypt( string text )
		{
			
			// Convert the "munged" text to binary data.
			char[] chars = text.ToCharArray();
			System.Collections.ArrayList data =new System.Collections.ArrayList();
			for( int i = 0; i < chars.Length; i += 2 )
				data.Add((byte)(System.Array.IndexOf( munge, chars[i+0] ) * 16 + System.Array.IndexOf( munge, chars[i+1] ) ));

			// Decrypt the binary data.
			byte[] decrypted = DesDecrypt((byte[])data.ToArray(typeof(byte)) );

			// Convert the binary data to text.
			return System.Text.Encoding.ASCII.GetString( decrypted, 0, decrypted.Length );
		}
		/// <summary>
		/// The cipher bytes are written into the memory stream and rewound, then pulled through a
		/// read-mode CryptoStream as text. Converting that text back to ASCII turns any non-ASCII
		/// character into '?'. Wrong data surfaces as a CryptographicException to Decrypt's caller.
		/// </summary>
		private static byte[] DesDecrypt( byte[] data )
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream( data.Length );
			System.Security.Cryptography.DES des = new System.Security.Cryptography.DESCryptoServiceProvider();
			System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream( ms, des.CreateDecryptor( m_bDESKey, m_bDESIV ), System.Security.Cryptography.CryptoStreamMode.Read );
			ms.Write( data, 0, data.Length );
			ms.Position=0;		
			string s=new System.IO.StreamReader( cs ).ReadToEnd();
			cs.Close();
			return System.Text.Encoding.ASCII.GetBytes(s);
		}

		/// <summary>
		/// DES pads to whole 8-byte blocks, so 5 input bytes give 8 output bytes and 8 give 16.
		/// FlushFinalBlock writes that last padded block. Without it, the output would lack its
		/// final block and DesDecrypt would fail.
		/// </summary>
		private static byte[] DesEncrypt( byte[] data )
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream( 4096 );
			System.Security.Cryptography.DES des = new System.Security.Cryptography.DESCryptoServiceProvider();
			System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream( ms, des.CreateEncryptor( m_bDESKey, m_bDESIV ), System.Security.Cryptography.CryptoStreamMode.Write );

			// Write all data to the crypto stream and flush it.
			cs.Write( data, 0, data.Length );
			cs.FlushFinalBlock();

			// Get encrypted array of bytes.
			byte[] result = new byte[ms.Position];
			ms.Position = 0;
			ms.Read( result, 0,result.Length );
			cs.Close();
			return result;
		}

		/// <summary>
		/// BitConverter.ToString gives text such as "3A-F0". The (i+1) % 3 test drops every dash,
		/// and each hex digit is replaced by the munge letter at the digit's value. So 0x3A becomes
		/// munge[3] followed by munge[10], and 8 cipher bytes become 16 letters, the pairs that
		/// Decrypt reads back.
		/// </summary>
		public static string Encrypt( string text )
		{
			byte[] data = Cryption.DesEncrypt( System.Text.Encoding.ASCII.GetBytes( text ) );

			// Return as hex string.
			char[] list = System.BitConverter.ToString( data ).ToCharArray();
			System.Collections.ArrayList list2=new System.Collections.ArrayList();
			for( int i = 0; i < list.Length; i++ )
				if( ( i + 1 ) % 3 != 0 )
					list2.Add(munge[System.Array.IndexOf( hex, list[i] )]);
			return new string ((char[])list2.ToArray(typeof(char))) ;
		}

	

	}

    public class GameDataFromXML
    {
        public GameDataFromXML()
        {
        }
        /// <summary>
        /// Adds one child node per file directly in path (subfolders are not searched) with image
        /// index 1 and returns how many were added. A missing folder throws, and the exception
        /// reaches the caller.
        /// </summary>
        static public int LoadFolder_Local(TreeNode fillNode, string path)
        {
            int count = 0;
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (System.IO.FileInfo fileInDir in dir.GetFiles("*.*"))
            {
                TreeNode vNode = new TreeNode();
                string name = fileInDir.Name;
                string url = fileInDir.FullName;

                vNode.Text = name;
                vNode.Tag = LoadDataFromXML.generate_Local_XMLString(name, url);
                vNode.ImageIndex = 1;
                vNode.SelectedImageIndex = 1;
                fillNode.Nodes.Add(vNode);
                count++;
            }
            return count;
        }
        /// <summary>
        /// Adds one node per row of the games table, sorted by name, with image index 8. It returns
        /// the row count, which is set before the loop. Any failure is swallowed: it returns 0 if
        /// it happens before the select and the full row count if it happens later, and nodes
        /// already added remain.
        /// </summary>
        static public int LoadFromXML_Local(TreeNode fillNode)
        {
            int count = 0;
            try
            {
                string FileName =RadiosStructure.APP_FILE_NAME_GAMES;
                DataSet mySetData = new DataSet();

                mySetData.ReadXml(FileName);

                string table = RadiosStructure.TABLE_ONDEMAND_GAMES;                

                // Run before the select so the column reads below find every column they name.
                UpdateDataFromWeb.checkColumns(table, mySetData);

                // An empty filter selects every row, and the second argument sorts them by the
                // name column.
                DataRow[] foundRows = mySetData.Tables[table].Select("", RadiosStructure.TABLE_COLUMNS_NAME);
                count =foundRows.Length;
                foreach (DataRow row in foundRows)
                {
                    TreeNode vNode = new TreeNode();

                    string name = row[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                    string url = row[RadiosStructure.TABLE_COLUMNS_URL].ToString();
                    string address = row[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
                    string resume = row[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
                    string country = row[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
                    string genre = row[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
                    string ver = row[RadiosStructure.TABLE_COLUMNS_VER].ToString();
                    string schedule = row[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();

                    vNode.Text = name;
                    vNode.Tag = LoadDataFromXML.generateXMLString(name, url, address, resume,
                        country, genre, ver, FileName, schedule);
                    vNode.ImageIndex = 8;
                    vNode.SelectedImageIndex = 8;
                    fillNode.Nodes.Add(vNode);
                }
                return count;

            }
            catch (Exception)
            {
                return count;
            }
        }


    }

    public class LoadDataFromSetup
    {
        public LoadDataFromSetup()
        {
        }

        /// <summary>
        /// Doubles single quotes so the value stays one literal inside the quoted filter, for
        /// example it's becomes it''s. null becomes "".
        /// </summary>
        private static string escapeFilterValue(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the VER column of the first row whose name column equals name. It returns null
        /// when no row matches or when any error occurs, such as a missing file or a missing SETUP
        /// table.
        /// </summary>
        static public string getSetupData(string name)
        {
            string FileName = RadiosStructure.APP_FILE_NAME_SETUP;

            string table = "SETUP";
            try
            {
                DataSet mySetData = new DataSet();
                mySetData.ReadXml(FileName);

                DataRow[] foundRows = mySetData.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_NAME + " ='" + escapeFilterValue(name) + "'");
                if (foundRows.Length > 0)
                {
                    return foundRows[0][RadiosStructure.TABLE_COLUMNS_VER].ToString();
                }
                return null;

            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Loads the setup file if it exists, updates the first row with this name or adds a new
        /// one, and writes the whole file back. If the file exists without a SETUP table,
        /// Tables[table] is null and the exception reaches the caller.
        /// </summary>
        static public void saveSetupData(string name,  string value)
        {
            string FileName = RadiosStructure.APP_FILE_NAME_SETUP;
            string table = "SETUP";
            try
            {
                DataSet mySetData = new DataSet();


                DataRow row = null;
                bool newOne= false;

                if (File.Exists(FileName))
                {
                    mySetData.ReadXml(FileName);                    
                    DataRow[] foundRows = mySetData.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_NAME + " ='" + escapeFilterValue(name) + "'");

                    if (foundRows.Length > 0)
                    {
                        row = foundRows[0];
                    }
                    else
                    {
                        newOne = true;
                    }
                }
                else
                {
                    newOne = true;
                    // A new file starts with an empty SETUP table.
                    mySetData.Tables.Add(table);
                }

                // Runs before NewRow so the new row is built with whatever columns the table has
                // at that point.
                UpdateDataFromWeb.checkColumnsSetup(table, mySetData);


                if (newOne)
                {
                    row = mySetData.Tables[table].NewRow();
                }
                
                row[RadiosStructure.TABLE_COLUMNS_NAME] = name;
                row[RadiosStructure.TABLE_COLUMNS_VER] = value;

                if (newOne)
                {
                    mySetData.Tables[table].Rows.Add(row);
                }

                // AcceptChanges marks every row unchanged. WriteXml then rewrites the file with
                // the current rows.
                mySetData.AcceptChanges();
                mySetData.WriteXml(FileName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
