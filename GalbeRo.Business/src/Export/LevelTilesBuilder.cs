/*
 * Describes one zoom level of a download task. It derives that level's tile index rectangle from
 * the task's bounding box and opens a SQLite connection to the task's tile file. It then offers
 * queries on the MapTile table: counts, rectangular range reads, and pages sorted by
 * DownloadStatus ascending, then TileX and TileY descending. Rows that carry image data become
 * Tile objects, which pass through an optional watermark overlay. Readers returned to callers use
 * the shared connection, so they must be consumed before Close disposes it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using System.IO;
using GalbeRo.Util;

using GalbeRo.MapProviders;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GalbeRo.Business.Download;


namespace GalbeRo.Business.Export
{
    /// <summary>
    /// 按级别构建瓦片信息、一页一页读取
    /// </summary>
    public class LevelTilesBuilder
    {
        /// <summary>
        /// 经纬度范围
        /// </summary>
        public RectLatLng LatlngLevelBounds;
        private long TurnStartX = 1;
        private long TurnEndX = 1;
        private long TurnStartY = 1;
        private long TurnEndY = 1;
        private double _resolution;
        private double _scale;
        private int _z;
        private SQLiteConnection m_Conn;
        private long turnCEndX = 1;
        private byte[] alphaImagData;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="z">级别</param>
        /// <param name="resolution">分辨率</param>
        /// <param name="scale">比例尺</param>
        /// <param name="downloadTask">下载任务</param>
        public LevelTilesBuilder(int z, double resolution, double scale,
            GalbeRo.Business.Download.DownloadTask downloadTask)
        {
            _resolution = resolution;
            _scale = scale;
            _z = z;
            Resolution = resolution;
            Scale = scale;
            Z = z;

            // The bounds passed to CalculateXYStartEnd are built from the task's four coordinates.
            LatlngLevelBounds = RectLatLng.FromLTRB(downloadTask.X1, downloadTask.Y1, downloadTask.X2, downloadTask.Y2);
            CalculateXYStartEnd();

            TurnStartX = MinXIndex;
            TurnStartY = MinYIndex;
            TurnEndX = MinXIndex;
            turnCEndX = MaxXIndex;
            TurnEndY = MinYIndex;

            // The task's tile file, read page by page until Close.
            m_Conn = GalbeRo.Business.DB.AZDBSQLiteHelper.GetConnection(downloadTask.dbPath);
        }

        /// <summary>
        /// 关闭瓦片库连接
        /// </summary>
        public void Close()
        {
            if (m_Conn != null)
            {
                // Nulling the field makes repeated Close calls harmless.
                m_Conn.Dispose();
                m_Conn = null;
            }
        }

        /// <summary>
        /// 本级别在瓦片库中的瓦片数：全部（storedOnly 为 false）或已下载的
        /// </summary>
        public long GetRowCount(bool storedOnly)
        {
            // With storedOnly set, only rows marked DownloadStatus 1 that actually hold data are
            // counted; otherwise every row of this level counts.
            string sql = "select count(*) from MapTile where ZoomLevel == @z" + (storedOnly ? " and DownloadStatus == 1 and TileData is not null" : string.Empty);
            using (SQLiteCommand command = new SQLiteCommand(sql, m_Conn))
            {
                command.Parameters.AddWithValue("@z", _z);
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// 总的瓦片数量
        /// </summary>
        public long TilesCount
        {
            // Both index ranges are inclusive, e.g. X 10..12 and Y 5..8 give 3 × 4 = 12 tiles.
            get { return (MaxXIndex - MinXIndex + 1) * (MaxYIndex - MinYIndex + 1); }
        }
        public long MaxXIndex { get; private set; }
        public long MaxYIndex { get; private set; }
        public long MinXIndex { get; private set; }
        public long MinYIndex { get; private set; }
        public double Resolution { get; private set; }
        public double Scale { get; private set; }
        public int Z { get; private set; }

        #region 计算起止XY
        /// <summary>
        /// 计算起止XY
        /// </summary>
        private void CalculateXYStartEnd()
        {
            //左上
            PointLatLng leftTopLatLng = new PointLatLng(LatlngLevelBounds.Bottom, LatlngLevelBounds.Left);
            //右下
            PointLatLng RigthTopLatLng = new PointLatLng(LatlngLevelBounds.Top, LatlngLevelBounds.Right);

            // The bottom-left point supplies MinX and MaxY and the top-right point MaxX and MinY,
            // so Y indices grow toward the bottom edge of the bounds.
            GPoint p1 = TileUtil.FromLatLngToTileXY(leftTopLatLng, _z);
            GPoint p2 = TileUtil.FromLatLngToTileXY(RigthTopLatLng, _z);

            MaxXIndex = p2.X;
            MaxYIndex = p1.Y;
            MinXIndex = p1.X;
            MinYIndex = p2.Y;
        }
        #endregion

        /// <summary>
        /// 按行列范围读取本级别的瓦片
        /// </summary>
        public SQLiteDataReader GetTilesByPartition(long startX, long endX, long startY, long endY)
        {
            // All four limits are inclusive. The caller owns the returned reader and must dispose
            // it.
            SQLiteCommand command = new SQLiteCommand("select ZoomLevel,TileX,TileY,TileData,DownloadStatus,Mark from MapTile where ZoomLevel == @z and TileX >= @startX and TileX <= @endX and TileY >= @startY and TileY <= @endY", m_Conn);
            command.Parameters.AddWithValue("@z", _z);
            command.Parameters.AddWithValue("@startX", startX);
            command.Parameters.AddWithValue("@endX", endX);
            command.Parameters.AddWithValue("@startY", startY);
            command.Parameters.AddWithValue("@endY", endY);
            return command.ExecuteReader();
        }

        /// <summary>
        /// 获取总的Block数
        /// </summary>
        public int GetBlockCount(Tile startTile = null, Tile endTile = null)
        {
            // Without tiles, the whole level's rectangle is counted. When startTile is given,
            // endTile must be given too.
            if (startTile == null)
            {
                return (int)TilesCount;
            }
            // The long product is cast to int, so counts above int.MaxValue do not fit.
            return (int)((endTile.X - startTile.X + 1L) * (endTile.Y - startTile.Y + 1L));
        }

        /// <summary>
        /// 获取一页的sql语句
        /// </summary>
        public string BuildOnePageSql(int pageIndex, int pageLimit = 500, Tile startTile = null, Tile endTile = null)
        {
            string text;
            if (startTile == null)
            {
                // The offset is pageIndex × pageLimit; for example, page 2 with the default 500
                // gives "limit 1000 , 500", i.e. rows 1000 to 1499. The fixed ordering keeps
                // successive pages from overlapping.
                text = "select ZoomLevel,TileX,TileY,TileData,DownloadStatus,Mark from MapTile where (ZoomLevel == " + _z + ") order by DownloadStatus asc , TileX desc , TileY desc limit " + pageIndex * pageLimit + " , " + pageLimit;
            }
            else
            {
                // Selects tiles on startTile.Z between the two tiles in column order: every column
                // strictly between the start and end X, plus start-column tiles with Y at or above
                // startY and end-column tiles with Y at or below endY. The values are concatenated
                // into the SQL text rather than bound as parameters.
                text = string.Concat(new object[]
                {
                    "select ZoomLevel,TileX,TileY,TileData,DownloadStatus,Mark from MapTile where ZoomLevel == ",
                    startTile.Z,
                    " and ( TileX > ",
                    startTile.X,
                    " or (TileX  == ",
                    startTile.X,
                    " and (TileY  >=  ",
                    startTile.Y,
                    " )) ) and ( TileX < ",
                    endTile.X,
                    " or (TileX  == ",
                    endTile.X,
                    " and (TileY  <=  ",
                    endTile.Y,
                    " )) )  order by DownloadStatus asc ,  TileX desc, TileY desc limit ",
                    pageIndex * pageLimit,
                    " , ",
                    pageLimit
                });
            }
            return text;
        }

        /// <summary>
        /// 获取一页数据的读取器
        /// </summary>
        /// <param name="sql">查询语句</param>
        public SQLiteDataReader GetOnePageReader(string sql)
        {
            // The caller must dispose the reader before Close releases the connection.
            SQLiteCommand command = new SQLiteCommand(sql, m_Conn);
            return command.ExecuteReader();
        }

        /// <summary>
        /// 根据数据转成对应的瓦片
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="function">任务</param>
        /// <param name="mapProvider">地图源</param>
        public Tile TransReaderRowToTile(SQLiteDataReader row, Function function, GalbeRoProvider mapProvider)
        {
            object data = row["TileData"];
            // Rows without image data yield null, so callers must skip null tiles.
            if (data == null || data == DBNull.Value)
            {
                return null;
            }
            Tile tile = new Tile();
            tile.X = Convert.ToInt64(row["TileX"]);
            tile.Y = Convert.ToInt64(row["TileY"]);
            tile.Z = Convert.ToInt32(row["ZoomLevel"]);
            tile.Data = (byte[])data;
            AddWaterMarkIfNecessary(ref tile, function, mapProvider);
            return tile;
        }

        /// <summary>
        /// 添加水印
        /// </summary>
        /// <param name="tile">瓦片</param>
        /// <param name="function">任务</param>
        /// <param name="mapProvider">地图源</param>
        /// <returns>是否需要加水印</returns>
        public bool AddWaterMarkIfNecessary(ref Tile tile, Function function, GalbeRoProvider mapProvider)
        {
            // The tile is left untouched and false is returned when there is no tile data, no
            // watermark image, or no watermark requirement.
            if (tile == null || tile.Data == null || alphaImagData == null || !IsWaterMarkRequired(function, mapProvider))
            {
                return false;
            }
            // The tile is redrawn at 256×256 in 32-bit ARGB with the watermark stretched over it
            // at the same size.
            using (Bitmap bitmap = new Bitmap(256, 256, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Bitmap tileImage = new Bitmap(new MemoryStream(tile.Data)))
                using (Bitmap waterMarkImage = new Bitmap(new MemoryStream(alphaImagData)))
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.DrawImage(tileImage, 0, 0, 256, 256);
                    graphics.DrawImage(waterMarkImage, 0, 0, 256, 256);
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    // The result is always re-encoded as PNG, whatever the tile's original format
                    // was.
                    tile.Data = stream.ToArray();
                }
            }
            tile.IsWaterMark = true;
            return true;
        }

        #region 增加图片水印
        private bool IsWaterMarkRequired(Function function, GalbeRoProvider mapProvider)
        {
            // Always true, so whether a watermark is added depends only on the data checks in
            // AddWaterMarkIfNecessary.
            return true;
        }
        #endregion
    }
}
