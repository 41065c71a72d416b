/*
 * Reads and writes channel lists kept as XML DataSet files (radio, TV, on-demand, favorites, games
 * and webs) and turns their rows into Windows Forms tree nodes, clipboard text and HTML exports.
 * Each operation loads the whole file with DataSet.ReadXml and picks a table by comparing the file
 * path or category name with RadiosStructure constants. It then filters with DataTable.Select and,
 * for edits, writes the whole DataSet back. Each entry node gets a Tag string of tagged fields
 * built by generateXMLString, with the URL decrypted, and the parse methods read fields back out
 * of that string. URLs are stored encrypted through Cryption, so lookups by URL encrypt the input
 * and compare it with the stored text. LoadFromXML must run before searchAllChannelList, because
 * it sets the shared searchNode that search results go into.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace BeldeRio.XML
{
public class LoadDataFromXML
{
    /// <summary>
    /// One Random shared by every RandomNumber call, created once in the static constructor so that
    /// successive calls draw from one sequence.
    /// </summary>
    private static Random random;
    static LoadDataFromXML()
    {
         random = new Random();

    }
    /// <summary>
    /// Wraps a trimmed value between an opening marker "&lt;field&gt;" and a closing marker
    /// "&lt;\field&gt;" that uses a backslash. _parseXMLString searches for this exact closing
    /// form, so the two must change together. Example: value " Foo " with field "name" gives
    /// "&lt;name&gt;Foo&lt;\name&gt;".
    /// </summary>
    private static string _generateXMLString(string txtstring, string field)
    {
        string xmlOpen = "<" + field.Trim() + ">";
        string xmlClose = "<\\" + field.Trim() + ">";
        return xmlOpen + txtstring.Trim() + xmlClose;
    }
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted literal in a DataTable.Select
    /// filter; "O'Neil" becomes "O''Neil". Only quotes change, so % or * inside a search word keep
    /// their LIKE wildcard meaning. Null passes through as null.
    /// </summary>
    private static string escapeFilterValue(string value)
    {
        if (value == null) return null;
        return value.Replace("'", "''");
    }
    /// <summary>
    /// Adds one child under fillNode for each row whose description contains word, then one for
    /// each row whose name contains it. A row matching both gets two nodes, with the description
    /// match first. Any failure while loading or querying returns false and keeps the nodes already
    /// added.
    /// </summary>
    public static bool _searchAllChannelList(System.Windows.Forms.TreeNode fillNode , string word, string sfile, string table, int imgIndex )
    {
       try
       {
            DataSet Datos;
            Datos = new DataSet();
            //Carga el XML
            Datos.ReadXml(sfile);
            UpdateDataFromWeb.checkColumns(table, Datos);
            // The pattern is '%word%', so "jazz" matches any description containing it; an empty
            // word matches every row whose description is not null.
            string find = RadiosStructure.TABLE_COLUMNS_RESUME + " like '%" + escapeFilterValue(word) + "%'";
            DataRow[] foundRows;
            foundRows = Datos.Tables[table].Select(find);
            foreach (System.Data.DataRow dr in foundRows)
            {
                TreeNode newNode1 = new TreeNode();
                string tname = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                string turl = dr[RadiosStructure.TABLE_COLUMNS_URL].ToString();
                string tadd = dr[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
                string tdec = dr[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
                string tcou = dr[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
                string tgen = dr[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
                string tver = dr[RadiosStructure.TABLE_COLUMNS_VER].ToString();
                string tsch = dr[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();
                newNode1.Text = tname;
                // The Tag holds the decrypted URL and the source file path, so parseXMLString can
                // later recover which file the entry came from.
                newNode1.Tag = generateXMLString(tname, turl, tadd, tdec,tcou,tgen, tver,sfile, tsch);
                newNode1.ImageIndex = imgIndex; newNode1.SelectedImageIndex = imgIndex;
                fillNode.Nodes.Add(newNode1);

            }
            // The second query uses the same pattern on the name column, and its nodes go after
            // the description matches.
            find = RadiosStructure.TABLE_COLUMNS_NAME + " like '%" + escapeFilterValue(word) + "%'";
            foundRows = Datos.Tables[table].Select(find);
            foreach (System.Data.DataRow dr in foundRows)
            {
                TreeNode newNode1 = new TreeNode();
                string tname = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                string turl = dr[RadiosStructure.TABLE_COLUMNS_URL].ToString();
                string tadd = dr[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
                string tdec = dr[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
                string tcou = dr[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
                string tgen = dr[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
                string tver = dr[RadiosStructure.TABLE_COLUMNS_VER].ToString();
                string tsch = dr[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();
                newNode1.Text = tname;
                newNode1.Tag = generateXMLString(tname, turl, tadd, tdec, tcou, tgen, tver,sfile, tsch);
                newNode1.ImageIndex = imgIndex; newNode1.SelectedImageIndex = imgIndex;
                fillNode.Nodes.Add(newNode1);

            }
            // foundRows now holds only the name query's rows, so the result is true only when the
            // name search found something.
            if (foundRows.Length > 0) return true;
            else return false;
       } catch
       {
 
           return false;
       }
    }
    /// <summary>
    /// Builds one HTML table row per entry, sorted by country, with the country in bold green
    /// before the name. It copies the whole string to the clipboard and returns it. Returns null
    /// for an empty path or on any failure, including a file that lacks the chosen table.
    /// </summary>
    public static string Admin_getAllIChannelsList(string sfile)
    {
        if (sfile.Equals("")) return null;
        try
        {
            
            DataSet Datos;
            Datos = new DataSet();
            //Carga el XML
            Datos.ReadXml(sfile);
            string table = RadiosStructure.TABLE_ONDEMAND_NAME;
            // The path is matched by exact string equality; only the radio and TV paths get their
            // own table, and any other path reads the on-demand table.
            if (sfile == RadiosStructure.APP_FILE_NAME_RADIO) table = RadiosStructure.TABLE_RADIO_NAME ;
            if (sfile == RadiosStructure.APP_FILE_NAME_TV) table = RadiosStructure.TABLE_TV_NAME;
            if (table.Equals("")) return null;
            DataRow[] foundRows;
            // The empty filter selects all rows, and the sort string orders them by country so
            // that entries come out grouped by country.
            foundRows = Datos.Tables[table].Select("", RadiosStructure.TABLE_COLUMNS_COUNTRY);
            string retVal = "";
            int i = 0;
            foreach (System.Data.DataRow dr in foundRows)
            {
                string tname = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                string tcou = dr[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
                string turl = dr[RadiosStructure.TABLE_COLUMNS_URL].ToString();
                // The split USA country buckets and the UK label are merged into single display
                // names for the export. The UK match has to equal the stored country text exactly.
                if (tcou == "USA (A-G)" || tcou =="USA (H-P)"|| tcou =="USA (Q-Z)")
                {
                    tcou="USA";
                }
                if (tcou == "U. KINGDOM" ) tcou ="United Kingdom";

                retVal = retVal + "<tr><td><font color='#00FF00'><b>(" + tcou +")-</b></font></b>" + tname + "<b></td></tr>";
                i++;
            }
            // Passing true keeps the text on the clipboard after the application exits. Clipboard
            // calls need an STA thread; otherwise they throw, and the catch returns null.
            Clipboard.SetDataObject(retVal, true);
            return retVal;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// Fills each out value from a tagged string made by generateXMLString. Every output starts as
    /// "", so a missing field or any exception leaves "" instead of stale data. When txtString is a
    /// node Tag, url is the plain URL, because generateXMLString decrypted it.
    /// </summary>
    public static void Admin_getAllItemData(string txtString, out string file, out string  url, out string name, out string country, out string address, out string genre, out string ver, out string resume, out string sch)
    {
        url = "";
        file = "";
       name = "";
       country = "";
       address = "";
       resume = "";
       genre = "";
       ver = "";
       sch = "";
       try
       {
           url = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_URL);
           name = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_NAME);
           country = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_COUNTRY);
           address = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_ADDRESS);
           resume = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_RESUME);
           genre = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_GENRE);
           ver = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_VER);
           file = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_FILE);
           sch = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_SCHEDULE);
       }
       catch
       {
          
       }
    }
    /// <summary>
    /// Finds the first row whose stored URL equals Cryption.Encrypt(url) and overwrites its
    /// editable fields, storing newUrl encrypted. It then raises the version by one and writes the
    /// whole DataSet back to sfile. The match works only if Encrypt gives the same text for the
    /// same input as when the row was saved. Nothing changes when no row matches, and the method
    /// returns null in every case.
    /// </summary>
    public static string Admin_saveAllItemData(string url, string newUrl, string sfile, string name, string address, string genre, string resume, string country, string sch)
    {
        if (sfile.Equals("")) return null;
        try
        {
            DataSet Datos;
            Datos = new DataSet();
            //Carga el XML
            Datos.ReadXml(sfile);
            // Unlike Admin_getAllIChannelsList, the games and webs paths are also mapped here;
            // every other path falls to the on-demand table.
            string table = RadiosStructure.TABLE_ONDEMAND_NAME;
            if (sfile == RadiosStructure.APP_FILE_NAME_RADIO) table = RadiosStructure.TABLE_RADIO_NAME;
            if (sfile == RadiosStructure.APP_FILE_NAME_TV) table = RadiosStructure.TABLE_TV_NAME;
            if (sfile == RadiosStructure.APP_FILE_NAME_GAMES) table = RadiosStructure.TABLE_ONDEMAND_GAMES;
            if (sfile == RadiosStructure.APP_FILE_NAME_WEBS) table = RadiosStructure.TABLE_ONDEMAND_WEBS;

            if (table.Equals("")) return null;
            UpdateDataFromWeb.checkColumns(table, Datos);
            string rurl = Cryption.Encrypt(url);
            DataRow[] foundRows;
            // The comparison is on encrypted text, because SaveToXML stores URLs encrypted.
            foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_URL + " ='" + rurl + "'");
            if (foundRows.Length > 0)
            {
                
                foundRows[0][RadiosStructure.TABLE_COLUMNS_NAME] = name;
                foundRows[0][RadiosStructure.TABLE_COLUMNS_COUNTRY] = country;
                foundRows[0][RadiosStructure.TABLE_COLUMNS_URL] = Cryption.Encrypt(newUrl);
                foundRows[0][RadiosStructure.TABLE_COLUMNS_ADDRESS] = address;
                foundRows[0][RadiosStructure.TABLE_COLUMNS_RESUME] = resume;
                foundRows[0][RadiosStructure.TABLE_COLUMNS_GENRE] = genre;
                foundRows[0][RadiosStructure.TABLE_COLUMNS_SCHEDULE] = sch;
                // Example: a stored version "3" becomes 4. A missing or non-numeric version leaves
                // nver at 1, so "2" is stored.
                int nver = 1;
                try { nver = int.Parse(foundRows[0][RadiosStructure.TABLE_COLUMNS_VER].ToString()); }
                catch { }
                nver++;
                foundRows[0][RadiosStructure.TABLE_COLUMNS_VER] = nver.ToString();
                // Commits the edits in memory, then WriteXml replaces the file with the full
                // DataSet.
                Datos.AcceptChanges();
                Datos.WriteXml(sfile);
                
            }
          
            return null;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// Builds a tagged string with only the name and URL, and uses the URL as given without
    /// decrypting it, unlike generateXMLString.
    /// </summary>
    public static string generate_Local_XMLString(string name, string url)
    {
        string retVal = "";
        retVal = retVal + _generateXMLString(name, RadiosStructure.TABLE_COLUMNS_NAME);
        return retVal + _generateXMLString(url, RadiosStructure.TABLE_COLUMNS_URL);
    }
    /// <summary>
    /// Builds an entry's Tag from nine fields in a fixed order, each wrapped by _generateXMLString.
    /// The stored URL is decrypted here so the Tag holds the playable address, and sfile is kept so
    /// the entry's file can be read back. Every value is trimmed, so a null argument throws at
    /// Trim.
    /// </summary>
    public static string generateXMLString(string name, string url, string add, string des,  string cou,   string gen, string ver, string sfile, string schedule)
    {
        string retVal = "";
        retVal = retVal + _generateXMLString(name, RadiosStructure.TABLE_COLUMNS_NAME);
        retVal = retVal + _generateXMLString(Cryption.Decrypt(url), RadiosStructure.TABLE_COLUMNS_URL);
        retVal = retVal + _generateXMLString(add, RadiosStructure.TABLE_COLUMNS_ADDRESS);
        retVal = retVal + _generateXMLString(des, RadiosStructure.TABLE_COLUMNS_RESUME);
        retVal = retVal + _generateXMLString(cou, RadiosStructure.TABLE_COLUMNS_COUNTRY);
        retVal = retVal + _generateXMLString(gen, RadiosStructure.TABLE_COLUMNS_GENRE);
        retVal = retVal + _generateXMLString(ver, RadiosStructure.TABLE_COLUMNS_VER);
        retVal = retVal + _generateXMLString(sfile, RadiosStructure.TABLE_COLUMNS_FILE);
        retVal = retVal + _generateXMLString(schedule, RadiosStructure.TABLE_COLUMNS_SCHEDULE);
        return retVal;
    }
    /// <summary>
    /// Exports the web entries of every country as HTML tables to tvbar3.txt in the working
    /// directory. Each run appends at the end of the file.
    /// </summary>
    public static void jobs_getAllChannelsByCountry()
    {

        // Each country name returned by CountriesClass becomes one table in the output, in that
        // order, even when it has no entries.
        ArrayList mnu = CountriesClass.loadArray();
        
        
        string html = "";
        string rows = "";
        string sfile = "";
        
        for (int i = 0; i < mnu.Count; i++)
        {
            string scountry = mnu[i].ToString();
            sfile = RadiosStructure.APP_FILE_NAME_WEBS;
            // jobs_getList rereads the webs file for every country and queries with the raw name
            // before it is relabelled for display. So "USA (A-G)" rows are found under that name
            // but shown under a "USA" heading, and the three USA buckets give three separate USA
            // tables.
            rows = jobs_getList(sfile, scountry);
            if (scountry == "USA (A-G)" || scountry == "USA (H-P)" || scountry == "USA (Q-Z)")
            {
                scountry = "USA";
            }
            if (scountry == "U. KINGDOM") scountry = "United Kingdom"; 
            html = html + "<table>" + Environment.NewLine;
            html = html + "<tr>" + Environment.NewLine;
            html = html + "<td width='5%'>&nbsp;</td>";
            html = html + "<td width='95%'><b><font color='#000080'>" + scountry + " *********************** </font></b></td>" + Environment.NewLine;
            html = html + "</tr>" + Environment.NewLine;
            html = html + rows + Environment.NewLine;
            html = html + "</table>" + Environment.NewLine;
        }


        // A relative path, so the file lands in the current working directory.
        string path = "tvbar3.txt";
        // OpenOrCreate keeps the existing bytes, and the Seek to the end makes each run append;
        // without the Seek, new text would overwrite the start of the file.
        FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter m_streamWriter = new StreamWriter(fs);
        m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
        m_streamWriter.Write(html);
        m_streamWriter.Flush();
        // Closing the writer also closes fs. There is no catch here, so write errors reach the
        // caller.
        m_streamWriter.Close();

    }
    /// <summary>
    /// Returns HTML rows for every entry of one country: the name, a "web" link to the address
    /// column and a "Play" link to the decrypted URL. Only the radio, TV and webs paths map to a
    /// table, and country matching is exact. There is no try block, so a missing file or table
    /// throws to the caller.
    /// </summary>
    private static string jobs_getList(string sfile, string country)
    {
        string retVal = "";

            DataSet Datos;
            Datos = new DataSet();
            //Carga el XML
            Datos.ReadXml(sfile);
            string table = "";
            if (sfile == RadiosStructure.APP_FILE_NAME_RADIO) table = RadiosStructure.TABLE_RADIO_NAME;
            if (sfile == RadiosStructure.APP_FILE_NAME_TV) table = RadiosStructure.TABLE_TV_NAME;
            if (sfile == RadiosStructure.APP_FILE_NAME_WEBS) table = RadiosStructure.TABLE_ONDEMAND_WEBS;
            DataRow[] foundRows;
            foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_COUNTRY + "='" + escapeFilterValue(country) + "'");
            foreach (System.Data.DataRow dr in foundRows)
            {
                string tname = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                string turl = Cryption.Decrypt(dr[RadiosStructure.TABLE_COLUMNS_URL].ToString());

                retVal = retVal + "<tr>" + Environment.NewLine;
                retVal = retVal + "<td width='5%'>&nbsp;</td>" + Environment.NewLine;
                retVal = retVal + "<td width='95%'>" + Environment.NewLine;
                retVal = retVal + tname + "<a href='" + dr[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString() +"' target='_blank' > web</a>";
                retVal = retVal + "<a href='" + turl + "' > Play</a>";
                retVal = retVal + "</td>" + Environment.NewLine;
                retVal = retVal + "</tr>" + Environment.NewLine;
            }

        return retVal;
    }
    /// <summary>
    /// Builds one NEWPAPERS block per webs entry of the given country, holding the country, name
    /// and decrypted URL, and copies the text to the clipboard; nothing is returned. There is no
    /// try block, so a missing file or table throws to the caller.
    /// </summary>
    public static void jobs_newPapersByCountry(string country)
    {
        
        string sfile = RadiosStructure.APP_FILE_NAME_WEBS;
        string table = RadiosStructure.TABLE_ONDEMAND_WEBS;
        
        string sdatos = "";
        DataSet Datos;
        Datos = new DataSet();
        //Carga el XML
        Datos.ReadXml(sfile);
        DataRow[] foundRows;
        foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_COUNTRY + "='" + escapeFilterValue(country) + "'");
        foreach (System.Data.DataRow dr in foundRows)
        {
            string tname = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
            string turl = dr[RadiosStructure.TABLE_COLUMNS_URL].ToString();

            sdatos += "  <NEWPAPERS>" + Environment.NewLine;
            sdatos += "    <country>" + country +"</country>"+Environment.NewLine;
            sdatos += "    <name>" + tname +"</name>" + Environment.NewLine;
            sdatos += "    <url>" + Cryption.Decrypt(turl) + "</url>" + Environment.NewLine;
            sdatos += "  </NEWPAPERS>" + Environment.NewLine;
        }
        Clipboard.SetDataObject(sdatos, true);
    }
    /// <summary>
    /// Adds one child per trimmed country name, tagged "COUNTRY", with image 5 closed and 6
    /// selected. These children hold no entries; loadCountryData is what adds entries under a given
    /// node.
    /// </summary>
    private static void loadCountries(System.Windows.Forms.TreeNode fillNode)
    {
    
        ArrayList mnu = CountriesClass.loadArray();

        for (int i = 0; i < mnu.Count; i++)
        {
            TreeNode newNode1 = new TreeNode();
            string tname = mnu[i].ToString().Trim();
            newNode1.Text = tname;
            newNode1.Tag = "COUNTRY";
            newNode1.ImageIndex = 5;
            newNode1.SelectedImageIndex = 6;
            fillNode.Nodes.Add(newNode1);
        }

    }
    /// <summary>
    /// Adds three group nodes under fillNode (radio, TV and webs), each filled with entries whose
    /// country equals newItem. A missing file leaves its group empty and its count at 0. An empty
    /// newItem loads every entry. A repeat call adds another set of groups and another prefix.
    /// </summary>
    public static void loadCountryData(System.Windows.Forms.TreeNode fillNode, string newItem)
    {
        int newCountsRadio = 0;
        int newCountsTV = 0;
        System.Windows.Forms.TreeNode n = new System.Windows.Forms.TreeNode();
        n.Text = RadiosStructure.TABLE_RADIO_NAME;
        n.ImageIndex = 1;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_RADIO))
        {
           newCountsRadio = LoadFromXML_Radios(n, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1, newItem);
        }
        fillNode.Nodes.Add(n);
        System.Windows.Forms.TreeNode n1 = new System.Windows.Forms.TreeNode();
        n1.Text = RadiosStructure.TABLE_TV_NAME;
        n1.ImageIndex = 2;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_TV))
        {
            newCountsTV = LoadFromXML_Radios(n1, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, newItem);
        }
        fillNode.Nodes.Add(n1);
        //List of webs newsewers
        n1 = new System.Windows.Forms.TreeNode();
        n1.Text = RadiosStructure.TABLE_ONDEMAND_WEBS;
        n1.Tag = RadiosStructure.TABLE_ONDEMAND_WEBS;
        n1.ImageIndex = 9;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_WEBS))
        {
            LoadFromXML_Radios(n1, RadiosStructure.APP_FILE_NAME_WEBS, RadiosStructure.TABLE_ONDEMAND_WEBS, 9, newItem);
        }
        fillNode.Nodes.Add(n1);
        // Example: 5 radios and 12 TV entries for "Spain" turn "Spain" into "(05/12) Spain"; webs
        // entries are not counted, and counts of 100 or more show three digits.
        fillNode.Text = "(" + newCountsRadio.ToString("00") + "/" + newCountsTV.ToString("00") + ") " +  fillNode.Text;
    }
    /// <summary>
    /// Builds the fixed tree under a "List" root: favorites, on-demand categories, countries,
    /// genres and several placeholder nodes. Only favorites get entries here; the other nodes carry
    /// a Tag string that identifies them. It also sets the shared searchNode.
    /// </summary>
    public static TreeNode LoadFromXML()
    {
        try
        {
            // Crea el nodo raiz
            TreeNode rootNode = new TreeNode();

            // Inicializa los datos del nodo raiz
            rootNode.Text = "List";
            TreeNode n = new TreeNode();
            n.Text = RadiosStructure.TABLE_FAVORITES_NAME;
            n.ImageIndex = 3;
            if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_FAVORITES))
            {
                LoadFromXML_Radios(n, RadiosStructure.APP_FILE_NAME_FAVORITES, RadiosStructure.TABLE_FAVORITES_NAME, 3,"");
            }
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = RadiosStructure.TABLE_ONDEMAND_NAME;
            n.ImageIndex = 4;
            loadOndemand(n);
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "By Country";
            n.ImageIndex = 4;
            loadCountries(n);
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "By Genre";
            n.Tag = "GENRE";
            n.ImageIndex = 4;
            loadGenre(n);
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "All Radios";
            n.Tag = "ALLRADIOS";
            n.ImageIndex = 1;
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "All TV's";
            n.Tag = "ALLTV";
            n.ImageIndex = 2;
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "Movies Channel";
            n.Tag = "MOVIES";
            n.ImageIndex = 2;
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "Sports Channel";
            n.Tag = "SPORTS";
            n.ImageIndex = 2;
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "GAMES";
            n.Tag = "GAMES";
            n.ImageIndex = 8;
            n.SelectedImageIndex = 8;
            // searchNode is assigned again for the Search node below, and that later assignment
            // wins, so searches fill the Search node, not GAMES.
            searchNode = n;
            rootNode.Nodes.Add(n);
            n = new TreeNode();
            n.Text = "Search";
            n.Tag = "SEARCH";
            n.ImageIndex = 7;
            n.SelectedImageIndex = 7;
            searchNode = n;
            rootNode.Nodes.Add(n);

            return rootNode;
        }
        catch (Exception e)
        {
            // "throw e" rethrows the same exception object, but its stack trace restarts at this
            // line.
            throw e;
        }
    }
    /// <summary>
    /// The node that searchAllChannelList clears and refills. It is null until LoadFromXML runs; a
    /// search before then throws inside its try and quietly does nothing.
    /// </summary>
    private static TreeNode searchNode;
    /// <summary>
    /// Replaces the Search node's children with one group per selected kind, in the order TV,
    /// on-demand, radio, each filled by _searchAllChannelList. A group is added even when it finds
    /// nothing. Errors are swallowed, so a failure can leave only the groups added so far.
    /// </summary>
    public static void searchAllChannelList( string word, bool od,bool tv,bool rd)
    {
        try
        {
            searchNode.Nodes.Clear();
            if (tv)
            {
                TreeNode n1 = new TreeNode();
                n1.Text = RadiosStructure.TABLE_TV_NAME;
                n1.ImageIndex = 2;
                _searchAllChannelList(n1, word, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2);
                searchNode.Nodes.Add(n1);
            }
            if (od)
            {
                TreeNode n3 = new TreeNode();
                n3.Text = RadiosStructure.TABLE_ONDEMAND_NAME;
                n3.ImageIndex = 4;
                _searchAllChannelList(n3, word, RadiosStructure.APP_FILE_NAME_ONDEMAND, RadiosStructure.TABLE_ONDEMAND_NAME, 4);
                searchNode.Nodes.Add(n3);
            }

          
            if (rd)
            {
                TreeNode n2 = new TreeNode();
                n2.Text = RadiosStructure.TABLE_RADIO_NAME;
                n2.ImageIndex = 1;
                _searchAllChannelList(n2, word, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1);
                searchNode.Nodes.Add(n2);
            }
            searchNode.Expand();
            searchNode.EnsureVisible();
        }
        catch
        {
           
        }
    }
    /// <summary>
    /// Same pattern as loadCountries, using the genre list and the Tag "GENRE".
    /// </summary>
    private static void loadGenre(System.Windows.Forms.TreeNode fillNode)
        {
    
        ArrayList mnu = CountriesClass.loadArrayGenre();

        for (int i = 0; i < mnu.Count; i++)
        {
            TreeNode newNode1 = new TreeNode();
            string tname = mnu[i].ToString().Trim();
            newNode1.Text = tname;
            newNode1.Tag = "GENRE";
            newNode1.ImageIndex = 5;
            newNode1.SelectedImageIndex = 6;
            fillNode.Nodes.Add(newNode1);
        }

    }
    /// <summary>
    /// Works like loadCountryData but prefixes "#" to newItem, so LoadFromXML_Radios filters on the
    /// genre column; "#Jazz" selects rows whose genre is exactly "Jazz".
    /// </summary>
    public static void loadGenreData(System.Windows.Forms.TreeNode fillNode, string newItem)
    {
        System.Windows.Forms.TreeNode n = new System.Windows.Forms.TreeNode();
        int newCountsRadio = 0;
        int newCountsTV = 0;
        n.Text = RadiosStructure.TABLE_RADIO_NAME;
        n.ImageIndex = 1;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_RADIO))
        {
            newCountsRadio = LoadFromXML_Radios(n, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1, "#" + newItem);
        }
        fillNode.Nodes.Add(n);
        System.Windows.Forms.TreeNode n1 = new System.Windows.Forms.TreeNode();
        n1.Text = RadiosStructure.TABLE_TV_NAME;
        n1.ImageIndex = 2;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_TV))
        {
            newCountsTV = LoadFromXML_Radios(n1, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, "#" + newItem);
        }
        fillNode.Nodes.Add(n1);
        //Loading webs NEWspapers
        n1 = new System.Windows.Forms.TreeNode();
        n1.Text = RadiosStructure.TABLE_ONDEMAND_WEBS;
        n1.Tag = RadiosStructure.TABLE_ONDEMAND_WEBS;
        n1.ImageIndex = 9;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_WEBS))
        {
            LoadFromXML_Radios(n1, RadiosStructure.APP_FILE_NAME_WEBS, RadiosStructure.TABLE_ONDEMAND_WEBS, 9, "#" + newItem);
        }
        fillNode.Nodes.Add(n1);
        // The count prefix is added only when the radio or TV group found something; webs entries
        // do not count.
        if (newCountsRadio > 0 || newCountsTV > 0)
        {
            fillNode.Text = "(" + newCountsRadio.ToString("00")  + "/" + newCountsTV.ToString("00") + ") " + fillNode.Text;
        }
    }
    /// <summary>
    /// Adds on-demand categories tagged "ONDEMAND". Only a category named exactly "Free Music" also
    /// gets music sub-genre children.
    /// </summary>
    private static void loadOndemand(System.Windows.Forms.TreeNode fillNode)
    {

        ArrayList mnu = CountriesClass.loadArrayOnDemandGenre();
        

        for (int i = 0; i < mnu.Count; i++)
        {
            TreeNode newNode1 = new TreeNode();
            string tname = mnu[i].ToString().Trim();
            newNode1.Text = tname;
            newNode1.Tag = "ONDEMAND";
            newNode1.ImageIndex = 5;
            newNode1.SelectedImageIndex = 6;
            if (tname.Equals("Free Music")) loadOndemandMusicSubgenre(newNode1);
            fillNode.Nodes.Add(newNode1);
        }

    }
    /// <summary>
    /// Loads on-demand entries whose genre equals newItem directly under fillNode with image 1,
    /// then prefixes the count when it is above zero, for example "(07) Free Music".
    /// </summary>
    public static void loadOnDemandGenreData(System.Windows.Forms.TreeNode fillNode, string newItem)
    {
        int newCounts = 0;
        if (System.IO.File.Exists(RadiosStructure.APP_FILE_NAME_ONDEMAND))
        {
            newCounts = LoadFromXML_Radios(fillNode, RadiosStructure.APP_FILE_NAME_ONDEMAND, RadiosStructure.TABLE_ONDEMAND_NAME, 1, "#" + newItem);
        }
        if (newCounts > 0)
        {
            fillNode.Text = "(" + newCounts.ToString("00") + ") " + fillNode.Text;
        }
    }
    /// <summary>
    /// Adds one child per music genre name, tagged "ONDEMANDMUSIC", with image 5 closed and 6
    /// selected.
    /// </summary>
    private static void loadOndemandMusicSubgenre(System.Windows.Forms.TreeNode fillNode)
    {

        ArrayList mnu = CountriesClass.loadArrayMusicGenre();


        for (int i = 0; i < mnu.Count; i++)
        {
            TreeNode newNode1 = new TreeNode();
            string tname = mnu[i].ToString().Trim();
            newNode1.Text = tname;
            newNode1.Tag = "ONDEMANDMUSIC";
            newNode1.ImageIndex = 5;
            newNode1.SelectedImageIndex = 6;
            fillNode.Nodes.Add(newNode1);
        }

    }
    /// <summary>
    /// Loads rows of table from sfile under fillNode, sorted by name, and returns how many rows the
    /// query found. The last argument picks the filter: "" selects all rows, a leading "#" filters
    /// the genre column by the rest, and anything else filters the country column. On an exception
    /// it returns num: 0 if the failure came before the query finished, or the full count if it
    /// came while nodes were built, keeping those nodes.
    /// </summary>
    public static int LoadFromXML_Radios(System.Windows.Forms.TreeNode fillNode, string sfile, string table, int imageIn, string country)
    {
        int num = 0;
        try
        {
            DataSet Datos;
            Datos = new DataSet();
            //Carga el XML
            Datos.ReadXml(sfile);

            DataRow[] foundRows;
            UpdateDataFromWeb.checkColumns(table, Datos);
            if (country.Equals ("")) foundRows = Datos.Tables[table].Select("", RadiosStructure.TABLE_COLUMNS_NAME);
            else
            {
                // Example: "#Rock" becomes "Rock" and matches genre = 'Rock', while plain "Rock"
                // would match the country column instead.
                if (country.Substring(0,1) == "#")
                {
                  country =  country.Substring(1,country.Length-1);
                  foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_GENRE + " ='" + escapeFilterValue(country) + "'", RadiosStructure.TABLE_COLUMNS_NAME);
                }
                else
                {
                    foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_COUNTRY + " ='" + escapeFilterValue(country) + "'", RadiosStructure.TABLE_COLUMNS_NAME);
                }
              
            }
            // Counted before the loop, so the value is the full row total even if node building
            // fails partway.
            num = foundRows.Length;
            foreach (System.Data.DataRow dr in foundRows)
            {
                int imagen=imageIn;
                TreeNode newNode1 = new TreeNode();
                string tname = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                string turl = dr[RadiosStructure.TABLE_COLUMNS_URL].ToString();
                string tadd = dr[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
                string tdec = dr[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
                string tcou = dr[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
                string tgen = dr[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
                string tver = dr[RadiosStructure.TABLE_COLUMNS_VER].ToString();
                string tsch = dr[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();
                newNode1.Text = tname;
                newNode1.Tag = generateXMLString(tname, turl, tadd, tdec,tcou,tgen, tver,sfile, tsch);
                newNode1.ImageIndex=imagen;newNode1.SelectedImageIndex=imagen;
                fillNode.Nodes.Add(newNode1);

            }
            return num;
        }
        catch
        {
            return num;
        }
    }
    /// <summary>
    /// Public entry point for reading one field out of a tagged string.
    /// </summary>
    public static string parseXMLField(string txtstring, string field)
    {
        return _parseXMLString(txtstring, field);
    }

    /// <summary>
    /// Pulls the URL and the source file path from an entry's Tag; an absent field comes back as
    /// "".
    /// </summary>
    public static void parseXMLString(string txtString, out string url, out string file)
    {
         url = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_URL);
         file = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_FILE);
    }
    public static void parseXMLString(string txtString, out string url, out string add, out string des,  out string sch,out string gen)
    {
        url = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_URL);
        add = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_ADDRESS);
        des = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_RESUME);
        sch = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_SCHEDULE);
        gen = _parseXMLString (txtString, RadiosStructure.TABLE_COLUMNS_GENRE);
    }

    private static string _parseXMLString(string txtstring, string field)
    {

        string xmlOpen = "<" + field + ">";
        string xmlClose = "<\\" + field + ">";
        int l, i, k = 0;
        string retVal = "";
        l = txtstring.IndexOf(xmlOpen);

        if (l < 0) return "";
        l = l + xmlOpen.Length;
        i = txtstring.IndexOf(xmlClose);
        k = i - l;
        if (k > 0)
        {
            retVal = txtstring.Substring(l, k);
        }
        return retVal;

    }
    #region

    /// <summary>
    /// Builds three characters from the shared Random. Each is 26 * NextDouble() + 65, rounded by
    /// Convert.ToInt32 to a code from 65 to 91, and the string is then lowercased.
    /// </summary>
    private static string RandomNumber()
    {
        int numberOfCharacters = 3;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for (int i = 0; i < numberOfCharacters; i++)
        {
            char ch = Convert.ToChar(Convert.ToInt32((26 * random.NextDouble() + 65)));
            sb.Append(ch);

        }


        return sb.ToString().ToLower();
    }
    /// <summary>
    /// Puts three RandomNumber characters before each character of the lowercased data, so the
    /// result is four times as long; "ab" could become "kqza" followed by "mtrb".
    /// </summary>
    private static string reload(string data)
    {
        string retVal = "";
        string ndata = data.ToLower();
        for (int i = 0; i < ndata.Length; i++)
        {
            retVal = retVal + RandomNumber() + ndata.Substring(i, 1);
        }


        return retVal;
    }
   
    /// <summary>
    /// Deletes the first row of the file's table whose stored URL equals Cryption.Encrypt(url) and
    /// rewrites the file; only that one row goes, even when duplicates exist. An empty path, an
    /// unmapped file, a missing table or any other failure is swallowed, and nothing is written.
    /// </summary>
    public static void removeItem(string sfile, string url)
    {
        try
        {
            if (!sfile.Equals(""))
            {
                string table = "";
                if (sfile == RadiosStructure.APP_FILE_NAME_RADIO) table = RadiosStructure.TABLE_RADIO_NAME;
                if (sfile == RadiosStructure.APP_FILE_NAME_TV) table = RadiosStructure.TABLE_TV_NAME;
                if (sfile == RadiosStructure.APP_FILE_NAME_ONDEMAND) table = RadiosStructure.TABLE_ONDEMAND_NAME;
                if (sfile == RadiosStructure.APP_FILE_NAME_FAVORITES) table = RadiosStructure.TABLE_FAVORITES_NAME;
                if (sfile == RadiosStructure.APP_FILE_NAME_GAMES) table = RadiosStructure.TABLE_ONDEMAND_GAMES;
                if (sfile == RadiosStructure.APP_FILE_NAME_WEBS) table = RadiosStructure.TABLE_ONDEMAND_WEBS;
                DataSet Datos;
                Datos = new DataSet();
                //Carga el XML
                Datos.ReadXml(sfile);
                DataRow[] foundRows;
                foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_URL + " ='" + Cryption.Encrypt(url) + "'");
                if (foundRows.Length > 0)
                {
                    foundRows[0].Delete();
                    Datos.AcceptChanges();
                    Datos.WriteXml(sfile);
                }
                
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Appends a new entry with version 1. If the category's file does not exist or holds no
    /// table, a table is created first. An unrecognised category leaves sfile as "", so the save
    /// throws, and the error is passed on to the caller.
    /// </summary>
    public static void SaveToXML(string categorie, string name, string url, string country, string address, string resume, string genre, string sch)
    {
        try
        {
            string sfile = "";
            DataSet Datos;
            Datos = new DataSet();
            if (categorie == RadiosStructure.TABLE_RADIO_NAME) sfile = RadiosStructure.APP_FILE_NAME_RADIO ;
            if (categorie == RadiosStructure.TABLE_TV_NAME) sfile = RadiosStructure.APP_FILE_NAME_TV;
            if (categorie == RadiosStructure.TABLE_ONDEMAND_NAME) sfile = RadiosStructure.APP_FILE_NAME_ONDEMAND;
            if (categorie == RadiosStructure.TABLE_FAVORITES_NAME) sfile = RadiosStructure.APP_FILE_NAME_FAVORITES;
            if (categorie == RadiosStructure.TABLE_ONDEMAND_GAMES) sfile = RadiosStructure.APP_FILE_NAME_GAMES;
            if (categorie == RadiosStructure.TABLE_ONDEMAND_WEBS) sfile = RadiosStructure.APP_FILE_NAME_WEBS;
            if (System.IO.File.Exists(sfile))
            {
                Datos.ReadXml(sfile);
            }
            if (Datos.Tables[categorie] == null)
            {
                // A newly created table has no columns yet; checkColumns must add them before the
                // row is filled.
                Datos.Tables.Add(categorie);
            }
            UpdateDataFromWeb.checkColumns(categorie, Datos);
            DataRow row = Datos.Tables[categorie].NewRow();
            row[RadiosStructure.TABLE_COLUMNS_NAME] = name;
            row[RadiosStructure.TABLE_COLUMNS_COUNTRY] = country;
            row[RadiosStructure.TABLE_COLUMNS_ADDRESS] = address;
            row[RadiosStructure.TABLE_COLUMNS_RESUME] = resume;
            row[RadiosStructure.TABLE_COLUMNS_URL] = Cryption.Encrypt(url);
            // The version is stored as the integer 1; Admin_saveAllItemData later reads it back
            // through ToString and int.Parse.
            row[RadiosStructure.TABLE_COLUMNS_VER] = 1;
            row[RadiosStructure.TABLE_COLUMNS_GENRE] = genre;
            row[RadiosStructure.TABLE_COLUMNS_SCHEDULE] = sch;
            Datos.Tables[categorie].Rows.Add(row);
            Datos.AcceptChanges();
            // WriteXml rewrites the whole file with every table in the DataSet, not just the one
            // that changed.
            Datos.WriteXml(sfile);
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    /// <summary>
    /// Looks up a URL in the named table and returns "country: name" from the first match, for
    /// example "Spain: Station A". Returns null when nothing matches or on any failure. It also
    /// returns null when the table name is not mapped, favorites included, because sfile stays ""
    /// and File.Exists is false.
    /// </summary>
    public static string searchForChannel(string url,  string table)
    {
        try
        {
            string sfile = "";
            string retVal = null;
            if (table == RadiosStructure.TABLE_RADIO_NAME) sfile = RadiosStructure.APP_FILE_NAME_RADIO;
            if (table == RadiosStructure.TABLE_TV_NAME) sfile = RadiosStructure.APP_FILE_NAME_TV;
            if (table == RadiosStructure.TABLE_ONDEMAND_NAME) sfile = RadiosStructure.APP_FILE_NAME_ONDEMAND;
            if (table == RadiosStructure.TABLE_ONDEMAND_GAMES) sfile = RadiosStructure.APP_FILE_NAME_GAMES;
            if (table == RadiosStructure.TABLE_ONDEMAND_WEBS) sfile = RadiosStructure.APP_FILE_NAME_WEBS;
            
            if (System.IO.File.Exists(sfile))
            {
                DataSet Datos;
                Datos = new DataSet();
                //Carga el XML
                Datos.ReadXml(sfile);
                UpdateDataFromWeb.checkColumns(table, Datos);
                DataRow[] foundRows;
                foundRows = Datos.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_URL + " ='" + Cryption.Encrypt(url) + "'");
                if (foundRows.Length >0)
                {
                    retVal = foundRows[0][RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString() + ": " + foundRows[0][RadiosStructure.TABLE_COLUMNS_NAME].ToString() ;
                    
                }
            }
            return retVal ;
            
        }
        catch
        {
            return null;
        }
    }

#endregion
}
}
