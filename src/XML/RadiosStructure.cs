using System;
using System.Drawing;

namespace BeldeRio.XML
{
	/// <summary>
	/// Names and settings shared by the whole program: the catalogue tables, their columns and
	/// files, the guide addresses, the colours and the values read from the setup file.
	/// </summary>
	public class RadiosStructure
	{
		// Table names are both the tree's texts and XML element names, so they hold no spaces.
		public const string TABLE_RADIO_NAME = "Radios";
		public const string TABLE_TV_NAME = "TV";
		public const string TABLE_ONDEMAND_NAME = "OnDemand";
		public const string TABLE_FAVORITES_NAME = "Favorites";
		public const string TABLE_ONDEMAND_GAMES = "Games";
		public const string TABLE_ONDEMAND_WEBS = "Webs";

		public const string TABLE_COLUMNS_NAME = "name";
		public const string TABLE_COLUMNS_URL = "url";
		public const string TABLE_COLUMNS_ADDRESS = "address";
		public const string TABLE_COLUMNS_RESUME = "resume";
		public const string TABLE_COLUMNS_COUNTRY = "country";
		public const string TABLE_COLUMNS_GENRE = "genre";
		public const string TABLE_COLUMNS_VER = "ver";
		public const string TABLE_COLUMNS_SCHEDULE = "schedule";
		// Only ever in the tree nodes' tags, never a stored column.
		public const string TABLE_COLUMNS_FILE = "file";

		public const string APP_FILE_NAME_RADIO = "radios.xml";
		public const string APP_FILE_NAME_TV = "tv.xml";
		public const string APP_FILE_NAME_ONDEMAND = "ondemand.xml";
		public const string APP_FILE_NAME_FAVORITES = "favorites.xml";
		public const string APP_FILE_NAME_GAMES = "games.xml";
		public const string APP_FILE_NAME_WEBS = "webs.xml";
		public const string APP_FILE_NAME_SETUP = "setup.xml";

		public static Color APP_BACKCOLOR_FRAME = Color.Gray;
		public static Color APP_BACKCOLOR_BODY = Color.FromArgb(64, 64, 64);

		public const string APP_ONLINE_MEDIAGUIDE_FREE = "http://www.media-portal.example/guide.php";
		public const string APP_ONLINE_MEDIAGUIDE_FULL = "http://www.media-portal.example/guidefull.php";
		public const string APP_ONLINE_MEDIAGUIDE_FREE_ABOUT = "http://www.media-portal.example/about.php";
		public const string APP_ONLINE_MEDIAGUIDE_FULL_ABOUT = "http://www.media-portal.example/aboutfull.php";
		// Lower case on purpose: an address holding "Adult" is swapped for this one.
		public const string APP_ONLINE_MEDIAGUIDE_ADULTFULL = "http://www.media-portal.example/adultguide.php";
		public const string APP_EXPIRED = "The trial of Satellite TV To PC is over. Please register to go on watching.";

		public static bool APP_USER_BLOCK = false;
		public static bool APP_ADMIN_MODE = false;
		public static bool APP_ADULT_WARNING = false;
		public static string APP_USER_PIN = "1234";
		public static bool APP_USER_REGISTRED = false;
		public static string APP_USER_KEY = "";
		public static bool APP_USER_EXPIRED = false;
		// Where the catalogue is read: the catalogue server, or a folder ending in a slash.
		public static string APP_URL_UPDATE = "http://localhost:8642/";
	}
}
