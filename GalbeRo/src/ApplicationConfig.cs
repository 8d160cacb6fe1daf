/*
 * Keeps application settings as key/value rows in a SQLite database that the static constructor
 * opens once. Every property goes through GetValue or SetKeyValue, and both hold the SyncRoot
 * lock, so reads and writes from different threads never overlap on the shared Connection. Numeric
 * and flag getters parse the stored text and fall back to a default when the key is missing, the
 * text is unparsable or the read failed. A failed read is reported through ExceptionMessage.Common
 * and surfaces as null. SetProxy and SetProxyUsed check an index before writing, and CheckNetwork
 * only inspects network adapters.
 */
namespace GalbeRo
{
	#nullable enable
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using GalbeRo.DB;

	public static class ApplicationConfig
	{
		/// <summary>
		/// Set once in the static constructor and used by every query; if CreateConnection returns
		/// null it stays null and the table setup is skipped.
		/// </summary>
		private static SQLiteConnection? Connection;

		/// <summary>
		/// Lock object that guards Connection; the static constructor assigns it first because the
		/// lock below needs it.
		/// </summary>
		private static object SyncRoot;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ApplicationConfig()
		{
			// Must come before Monitor.Enter, which throws on a null lock object.
			ApplicationConfig.SyncRoot = new object();
			if (ApplicationConfig.Connection != null)
			{
				return;
			}
			object obj = ApplicationConfig.SyncRoot;
			bool flag = false;
			try
			{
				// The ref flag records whether the lock was actually taken, so finally calls
				// Monitor.Exit only for a lock that is held.
				Monitor.Enter(obj, ref flag);
				if (ApplicationConfig.Connection == null)
				{
					ApplicationConfig.Connection = (SQLiteConnection)ApplicationConfig.CreateConnection(ApplicationConfig.GetText(1016));
					// The setup statement runs only when a connection exists and TableExists
					// reports the named table missing.
					if (ApplicationConfig.Connection != null && !ApplicationConfig.TableExists(ApplicationConfig.Connection, ApplicationConfig.GetText(1044)))
					{
						SQLiteHelper.ExcuteNoneQuery(ApplicationConfig.Connection, ApplicationConfig.GetText(1060));
					}
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public static int NotFoundTileColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// The value is stored as an ARGB integer; missing or unparsable text yields
				// Color.Red.ToArgb(), which is -65536 (0xFFFF0000).
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1076)), out num))
				{
					num = Color.Red.ToArgb();
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// int.ToString writes the signed decimal form, for example -65536 for opaque red,
				// which the getter's int.TryParse reads back.
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1076), value.ToString());
			}
		}

		public static int GridLineColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// Same fallback to opaque red as NotFoundTileColor.
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1090)), out num))
				{
					num = Color.Red.ToArgb();
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1090), value.ToString());
			}
		}

		public static int GridTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// Same fallback to opaque red as NotFoundTileColor.
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1108)), out num))
				{
					num = Color.Red.ToArgb();
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1108), value.ToString());
			}
		}

		public static bool DispErrorInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A missing or non-numeric value reads as 0 (see GetInt). Only the value 1 reads as
				// true.
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1124)) == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1124), value ? ApplicationConfig.GetText(1140) : ApplicationConfig.GetText(1148));
			}
		}

		public static bool WebProxyEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1162)) == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1162), value ? ApplicationConfig.GetText(1180) : ApplicationConfig.GetText(1188));
			}
		}

		public static string? RemoteServerIP
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1203));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A null value reaches SetKeyValue, where EscapeSql returns null and string
				// concatenation treats it as empty, so the statement text gets nothing in the
				// value's place.
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1203), value);
			}
		}

		public static string? RemoteServerPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1241));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1241), value);
			}
		}

		public static string? WebProxyUrl1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1281));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1281), value);
			}
		}

		public static string? WebProxyPort1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1326));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1326), value);
			}
		}

		public static string? WebProxyUrl2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1371));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1371), value);
			}
		}

		public static string? WebProxyPort2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1416));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1416), value);
			}
		}

		public static string? WebProxyUrl3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1461));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1461), value);
			}
		}

		public static string? WebProxyPort3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1507));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1507), value);
			}
		}

		public static int UsedWebProxyIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A missing or non-numeric value reads as 0, like the flag getters.
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1553));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1553), value.ToString());
			}
		}

		public static string? DownloadPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1593));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Unlike the other string setters, this one replaces null with the text from
				// GetText(1615) before writing.
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1593), value ?? ApplicationConfig.GetText(1615));
			}
		}

		public static string? ExportPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1633));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1633), value);
			}
		}

		public static int Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only, so this class never changes the stored number. A missing or
				// non-numeric row reads as 0.
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1651));
			}
		}

		public static bool DownloadPreTileFillEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1673)) == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1673), value ? ApplicationConfig.GetText(1701) : ApplicationConfig.GetText(1709));
			}
		}

		public static bool DownloadColorFillEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1723)) == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1723), value ? ApplicationConfig.GetText(1761) : ApplicationConfig.GetText(1767));
			}
		}

		public static int MaxDownloadTasks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// Unparsable text and any number below 2 both fall back to 8; a stored "1" gives 8
				// and a stored "12" gives 12.
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1788)), out num) || num < 2)
				{
					num = 8;
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1800), value.ToString());
			}
		}

		public static int MaxRectifyThreads
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// Same rule as MaxDownloadTasks: a value below 2 or unparsable text gives 8.
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1818)), out num) || num < 2)
				{
					num = 8;
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1830), value.ToString());
			}
		}

		public static bool UseFeaturesDispPerformance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(1848)) == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1848), value ? ApplicationConfig.GetText(1876) : ApplicationConfig.GetText(1884));
			}
		}

		public static string? FDPPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1898));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1898), value);
			}
		}

		public static string? FDPLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1914));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1914), value);
			}
		}

		public static string? FDPPolygon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1930));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1930), value);
			}
		}

		public static string? DouglasD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetValue(ApplicationConfig.GetText(1948));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1948), value);
			}
		}

		public static int LatlngFormat
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// Only unparsable text falls back to 1; any parsed number, including 0 or a
				// negative, is returned as it is.
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1968)), out num))
				{
					num = 1;
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(1980), value.ToString());
			}
		}

		public static int ConnTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int num;
				// Falls back to 8 only when parsing fails; there is no lower bound as in
				// MaxDownloadTasks, so a stored 0 is returned as 0.
				if (!int.TryParse(ApplicationConfig.GetValue(ApplicationConfig.GetText(1994)), out num))
				{
					num = 8;
				}
				return num;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(2006), value.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string? GetValue(string key)
		{
			object obj = ApplicationConfig.SyncRoot;
			bool flag = false;
			string? result;
			try
			{
				Monitor.Enter(obj, ref flag);
				// Each call runs the query again and scans the first result table row by row, so
				// no value is cached between calls.
				DataSet dataSet = SQLiteHelper.ExcuteDataSet(ApplicationConfig.Connection, ApplicationConfig.GetText(2012), null, null);
				for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
				{
					// Column 0 holds the key and column 1 the value; string == compares ordinally
					// and case-sensitively, and the first matching row wins when a key appears
					// more than once.
					if (key == dataSet.Tables[0].Rows[i][0].ToString())
					{
						// A database NULL arrives as DBNull, whose ToString is an empty string, so
						// such a row reads as "" and not as null.
						result = dataSet.Tables[0].Rows[i][1].ToString();
						// Returning from inside try still runs finally, so the lock is released.
						return result;
					}
				}
				result = null;
			}
			catch (Exception e)
			{
				// An exception is reported and turned into null, so callers get the same result as
				// for a missing key and fall back to their defaults.
				ExceptionMessage.Common(e);
				result = null;
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(obj);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetKeyValue(string key, string value)
		{
			object obj = ApplicationConfig.SyncRoot;
			bool flag = false;
			try
			{
				Monitor.Enter(obj, ref flag);
				// Key and value are spliced into the statement text after EscapeSql doubles each
				// single quote, so a value like a'b becomes a''b, the SQL form of a quote inside a
				// quoted literal.
				string format = ApplicationConfig.GetText(2055) + ApplicationConfig.EscapeSql(value) + ApplicationConfig.GetText(2099) + ApplicationConfig.EscapeSql(key) + ApplicationConfig.GetText(2137);
				SQLiteHelper.ExcuteNoneQuery(ApplicationConfig.Connection, format);
			}
			catch (Exception e)
			{
				// A failed write is reported but not rethrown, so the caller cannot tell that
				// nothing was stored.
				ExceptionMessage.Common(e);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(obj);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SetProxyUsed(int index)
		{
			bool result;
			// An index outside 1..3 returns false and writes nothing.
			if (!ApplicationConfig.IsProxyIndex(index))
			{
				result = false;
			}
			else
			{
				// InvariantCulture keeps the digits plain whatever the current culture is.
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(2162), index.ToString(CultureInfo.InvariantCulture));
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SetProxy(string ip, string port, int index)
		{
			bool result;
			if (!ApplicationConfig.IsProxyIndex(index))
			{
				result = false;
			}
			else
			{
				// The key comes from formatting the GetText(2172) pattern with index, so each
				// index from 1 to 3 gets its own key.
				string text = string.Format(ApplicationConfig.GetText(2172), new object[]
				{
					index
				});
				// IP and port are joined with the separator text from GetText(2192) into one
				// stored value; a null ip or port adds nothing to the joined string.
				ApplicationConfig.SetKeyValue(text, ip + ApplicationConfig.GetText(2192) + port);
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckNetwork()
		{
			bool result;
			// The system-wide check comes first, and when it reports no network the adapter scan
			// is skipped.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				result = false;
			}
			else
			{
				NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
				for (int i = 0; i < networkInterfaces.Length; i++)
				{
					NetworkInterfaceType networkInterfaceType = networkInterfaces[i].NetworkInterfaceType;
					// Only Ethernet, Wi-Fi, PPP, GigabitEthernet and FastEthernetT adapters count,
					// so loopback or tunnel adapters that are up do not make the result true.
					if (networkInterfaceType == NetworkInterfaceType.Ethernet || networkInterfaceType == NetworkInterfaceType.Wireless80211 || networkInterfaceType == NetworkInterfaceType.Ppp || networkInterfaceType == NetworkInterfaceType.GigabitEthernet || networkInterfaceType == NetworkInterfaceType.FastEthernetT)
					{
						if (networkInterfaces[i].OperationalStatus == OperationalStatus.Up)
						{
							// The first qualifying adapter that is up ends the scan.
							result = true;
							return result;
						}
					}
				}
				result = false;
			}
			return result;
		}

		public static bool GoogleEarthWall
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ApplicationConfig.GetInt(ApplicationConfig.GetText(2198)) == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ApplicationConfig.SetKeyValue(ApplicationConfig.GetText(2198), value ? ApplicationConfig.GetText(2216) : ApplicationConfig.GetText(2224));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetText(int id)
		{
			// The result is cast to string, so the call must return a string or null.
			return (string)ForZ.eFrc1fvW5c(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateConnection(string text)
		{
			return ForZ.QlDkmjvXHA(text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TableExists(SQLiteConnection connection, string table)
		{
			return SQLiteHelper.ContainTable(connection, table);
		}

		/// <summary>
		/// The number stored under key; 0 when there is none. The settings store rests on hidden
		/// strings, so where it can't be read every setting keeps its default.
		/// </summary>
		private static int GetInt(string key)
		{
			int value;
			return int.TryParse(ApplicationConfig.GetValue(key), out value) ? value : 0;
		}

		private static bool IsProxyIndex(int index)
		{
			// Inclusive range that matches the three numbered proxy pairs,
			// WebProxyUrl1/WebProxyPort1 to WebProxyUrl3/WebProxyPort3.
			return index >= 1 && index <= 3;
		}

		private static string? EscapeSql(string? text)
		{
			// Null passes through unchanged, and only single quotes are altered.
			return text == null ? text : text.Replace("'", "''");
		}
	}
}
