/*
 * Serves map tiles and map metadata that are read from a read-only SQLite file. The file has a
 * metadata table of name/value pairs and a tiles table keyed by zoom_level, tile_column and
 * tile_row. Initialize must run first: it sets DBPath and reads the "format" entry, which decides
 * whether tile blobs are decoded as WebP. Each query opens its own connection through
 * GetAZDBFileConn and disposes it afterwards. The first connection opened for each path is also
 * recorded in the shared static map under the objAz lock. Bounds are read lazily from the "bounds"
 * entry and cached once they are ready.
 */
namespace GalbeRo.MapProviders
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Text;
	using System.Data.SQLite;
	using GalbeRo.Util;
	using System.Xml.Serialization;
	using GalbeRo.Projections;

	public class AZDBMapProvider : GalbeRoProvider, IDynamicProvider
	{	
		#region 成员变量

		private string cnName;
		private string name;
		/// <summary>
		/// Zoom range copied from the setting by Initialize; the defaults 0 and 18 match those of
		/// AZDBMapProviderSetting.
		/// </summary>
		private int min = 0;
		private int max = 18;

		static readonly string remoteProtocal ;

		static object objAz = new object();
		/// <summary>
		/// Keyed by database path and shared by all instances; it is touched only inside the
		/// handler run with objAz, and a path keeps the first connection added for it.
		/// </summary>
		static Dictionary<string, SQLiteConnection> pathConnectionMap = new Dictionary<string, SQLiteConnection>();
		public string DBPath = "";
		public bool IsWebP = false;
		Guid id;
		RectLatLng _bounds;
		#endregion

		#region 构造函数

		static AZDBMapProvider()
		{
			remoteProtocal = @"Remote";
		}

		public AZDBMapProvider()
		{
		}

		#endregion

		#region 成员属性

		public override Guid Id
		{
			get
			{
				return id;
			}
		}

		public override bool BypassCache
		{
			get
			{
				return true;//数据行数多、原始数据体积较大
			}
		}

		public override string Name
		{
			get
			{
				return name;
			}
		}

		public override GalbeRoProvider[] Overlays
		{
			get
			{
				return null;
			}
		}

		public override PureProjection Projection
		{
			get
			{
				return MercatorProjection.Instance;
			}
		}

		public override string CnName
		{
			get
			{
				return cnName;
			}
		}
		/// <summary>
		/// 地图数据边界范围信息（与像素之间的转换不太一致）
		/// </summary>
		public override RectLatLng Bounds
		{
			get
			{			
				// If the file has no "bounds" entry, GetBounds returns the value still not ready,
				// so every later access queries the file again.
				if ( _bounds.IsReady == false )
				{
					_bounds = GetBounds();
				}
				return _bounds;
			}
			// Assigning a ready value here stops the getter from reading the file at all.
			set
			{
				_bounds = value;
			}
		}
		#endregion

		#region 成员函数
		/// <summary>
		/// 从xml中初始化地图源信息
		/// </summary>
		/// <param name="setting"></param>
		public void Initialize(DynamicProviderSetting setting)
		{
			// A setting of any other type leaves min, max and DBPath unchanged, but the format is
			// still read with whatever DBPath holds.
			if ( setting is AZDBMapProviderSetting )
			{
				AZDBMapProviderSetting frmf = setting as AZDBMapProviderSetting;
				this.min = frmf.Min;
				this.max = frmf.Max;
				DBPath = frmf.AZDBFile;
			}
			// The match is exact and case-sensitive; a missing entry gives null, so IsWebP becomes
			// false.
			IsWebP = AZDBMapProvider.GetMetadataItemFromDB(DBPath, "format") == "webp";
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			// GPoint.Empty and positions with no stored row both give a null image.
			if ( pos != GPoint.Empty )
			{
				byte[] tile = AZDBMapProvider.GetImageFromDB(DBPath, pos, zoom);
				if ( tile != null )
				{
					return GetImage(tile);
				}
			}
			return null;
		}
		#endregion
		/// <summary>
		/// Reads a stored tile, as WebP when the file says so.
		/// </summary>
		PureImage GetImage(byte[] tile)
		{
			return TileImageProxy.FromStream(new MemoryStream(tile), true, IsWebP);
		}

		#region 静态方法
		/// <summary>
		/// 创着联机管理器
		/// 创建时开启联机管理器的监控
		/// </summary>
		/// <param name="dbPath"></param>
		/// <returns></returns>
		static internal SQLiteConnection GetAZDBFileConn(string dbPath)
		{
			SQLiteConnection conn = null;		
			// An empty path returns null without creating or opening any connection.
			if ( dbPath!="" )
			{
				SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
				sb.DataSource = dbPath;
				sb.Add("Version", 3);
				// ReadOnly and FailIfMissing together make Open throw for a missing file instead
				// of creating an empty database there.
				sb.ReadOnly = true;
				sb.FailIfMissing = true;
			
				conn = new SQLiteConnection();
				
				conn.ConnectionString =sb.ConnectionString;//包含一些地图库特有的配置 否则无法读取 DB.db
				try
				{
					conn.Open();	//默认开启连接
					//创建连接后添加监控
					_HandleWithCacheLocker.Handle(objAz, new Action(() =>
						{
							// The connection is recorded only after Open succeeded, and a path
							// that is already present keeps its earlier entry.
							if ( !pathConnectionMap.ContainsKey(dbPath) )
							{
								pathConnectionMap.Add(dbPath, conn);
							}
						}));
				}
				catch ( Exception ex )
				{
					// The failure is only written to the console, and the unopened connection is
					// still returned to the caller.
					Console.WriteLine(string.Format("Open sqlite db file failed: {0}", ex.Message));
				}
			}
			return conn;
		}

		/// <summary>
		/// 从DB文件中获取地图资源的属性值
		/// </summary>
		/// <param name="dbPath"></param>
		/// <param name="proName"></param>
		/// <returns></returns>
		public static string GetMetadataItemFromDB(string dbPath, string proName)
		{
			string ret = null;
			using ( SQLiteConnection conn = GetAZDBFileConn(dbPath) )//每次读数据库启动一个连接即可
			{
				using ( SQLiteCommand readCommand = new SQLiteCommand(conn) )
				{
					SQLiteParameter parameter = new SQLiteParameter();
					readCommand.CommandType = System.Data.CommandType.Text;
					// The single positional parameter takes proName; only the first matching row
					// is read, and no row leaves the result null.
					readCommand.CommandText = "SELECT value FROM metadata WHERE name = ?;";
					readCommand.Parameters.Add(parameter);
					parameter.Value = proName;
					using ( SQLiteDataReader ret1 = readCommand.ExecuteReader(System.Data.CommandBehavior.SingleResult) )
					{
						if ( ret1.Read() )
						{
							ret = ret1.GetString(0);
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 下载综合图层集里的一张图片
		/// </summary>
		/// <param name="dbPath"></param>
		/// <param name="pos"></param>
		/// <param name="zoom"></param>
		/// <returns></returns>
		internal static byte[] GetImageFromDB(string dbPath, GPoint pos, int zoom)
		{
			byte[] bt = null;
			using ( SQLiteConnection conn = GetAZDBFileConn(dbPath) )//每次读数据库启动一个连接即可,读完数据判断时若该连接为断开的则不进入监控
			{
				using ( SQLiteCommand readCommand = new SQLiteCommand(conn) )
				{
					SQLiteParameter p1, p2, p3;
					p1 = new SQLiteParameter();
					p2 = new SQLiteParameter();
					p3 = new SQLiteParameter();
					readCommand.CommandType = System.Data.CommandType.Text;
					// Coordinates go in unchanged: for pos (3,5) at zoom 4, the query asks for
					// zoom_level 4, tile_column 3 and tile_row 5.
					readCommand.CommandText = "SELECT tile_data FROM tiles WHERE zoom_level = ? AND tile_column = ? AND tile_row = ?;";
					readCommand.Parameters.Add(p1);
					readCommand.Parameters.Add(p2);
					readCommand.Parameters.Add(p3);
					p1.Value = zoom;
					p2.Value = pos.X;
					p3.Value = pos.Y;
					using ( SQLiteDataReader iii = readCommand.ExecuteReader(System.Data.CommandBehavior.SingleResult) )
					{
						if ( iii.Read() )
						{
							System.IO.Stream stream = iii.GetStream(0);//.	GetBlob将读取整个图层数据			

							// The buffer is sized from the blob stream's length and filled by one
							// Read call.
							bt = new byte[stream.Length];//取出内容
							stream.Read(bt, 0, bt.Length);
						}
					}
				}
			}
			return bt;
		}

		/// <summary>
		/// 获取查看的地图的有效边界信息
		/// </summary>
		/// <returns></returns>
		public RectLatLng GetBounds()
		{
			if ( _bounds.IsReady )
			{
				return _bounds;
			}
			string bounds = GetMetadataItemFromDB(DBPath, "bounds");//经纬度1，纬度2 百度瓦片格式还是标准格式?
			if ( bounds == null )
			{
				return _bounds;
			}
			// Four comma-separated numbers map in order to left, top, right and bottom. For
			// example, "116.1,39.7,116.7,40.2" gives FromLTRB(116.1, 39.7, 116.7, 40.2). An item
			// that fails to parse becomes 0, and fewer than four items throw
			// IndexOutOfRangeException.
			string[] wids = bounds.Split(',');
			double w1, h1, w2, h2;
			double.TryParse(wids[0], out w1);
			double.TryParse(wids[1], out h1);
			double.TryParse(wids[2], out w2);
			double.TryParse(wids[3], out h2);

			// The result is not stored here; the Bounds getter is what caches it.
			return RectLatLng.FromLTRB(w1, h1, w2, h2);
		}

		#region 地图属性数据
		/// <summary>
		/// 在数据库中生成综合图层集前，从原始图层集的元数据表中读取当前地图源支持的缩放层级（不是连续的）
		/// </summary>
		/// <returns></returns>
		public string GetLevelsStr()
		{
			// Returns the raw "MapLevels" string, or null when the file has no such entry.
			return AZDBMapProvider.GetMetadataItemFromDB(DBPath, "MapLevels");
		}
		#endregion
		#endregion
	}
}
