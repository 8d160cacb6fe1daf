/*
 * Reads map tiles and metadata from a tile package, which is a zip archive. Initialize must run
 * before any other member: it opens the archive, parses its conf.xml into a tiling schema, builds
 * a global Mercator projection over that schema, and passes the archive plus a second raw file
 * stream to a TilePackageReader. GetBounds and GetLevelsStr report the package's extent and levels
 * from the reader's tile scheme. GetTileBytes maps a schema level to the package's level index,
 * finds the bundle index for the packet holding the tile, and reads the tile bytes from the
 * bundle.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using GalbeRo.CommonTypes.AGS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Xml;

namespace GalbeRo.MapProviders
{
    public class TPKMapProvider : GalbeRoProvider,IDynamicProvider
    {
        //tpk文件所在路径
        private TPKMapProviderSetting _Setting;
        //tpk文件读取器
        private TilePackageReader TpkReader;
        /// <summary>
        /// Parsed from conf.xml; GetTileBytes uses the caller's level as an index into its Levels.
        /// </summary>
        private ArcGISTilingSchema _TilingSchema;
        private PureProjection _Projection;

        private TPKMapProviderSetting Setting
        {
            get { return this._Setting; }
            set { this._Setting = value; }
        }

        public TPKMapProvider()
        {



        }

        public void Initialize(DynamicProviderSetting setting)
        {
            // The setting must be a TPKMapProviderSetting; any other type leaves _Setting null.
            this._Setting = setting as TPKMapProviderSetting;
            ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(this._Setting.TPKPath);
            // Entry names include their folder path, so only files named exactly conf.cdi or
            // conf.xml at the archive root match.
            var ls = zip.Cast<ZipEntry>().Where(entry => entry.IsFile).ToList().Where(r => r.Name == "conf.cdi" || r.Name == "conf.xml").ToList();
            // If there is no conf.xml, IndexOf returns -1 and the indexer throws
            // ArgumentOutOfRangeException.
            ZipEntry tileSchemeXmlFile = ls[ls.IndexOf(ls.FirstOrDefault(r=>r.Name=="conf.xml"))];

            // A separate stream over the same package file, which the reader uses alongside the
            // zip archive.
            Stream tpkStream = File.OpenRead(this._Setting.TPKPath);
            Stream tilingScheme = zip.GetInputStream(tileSchemeXmlFile);
            XmlDocument doc = new XmlDocument();
            doc.Load(tilingScheme);
            this._TilingSchema = new ArcGISTilingSchema(doc);
            // The projection shares the same schema instance, so both use the same levels.
            this._Projection = new ArcGISGlobalMercator()
            {
                ArcGISTilingSchema = this._TilingSchema
            };
            this.TpkReader = new TilePackageReader(tpkStream, zip);
        }
        #region override GalbeRoProvider
        public override Guid Id
        {
            get { return new Guid("22102fa2-7bc7-400c-9d57-ea7a3e8f3f3c"); }
        }

        public override string Name
        {
            get { return "TPK"; }
        }

        public override string CnName
        {
            get { return "TPK瓦片"; }
        }

        public override PureProjection Projection
        {
            get { return this._Projection; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }



        #endregion
        public RectLatLng GetBounds()
        {
            TilePackageTileScheme tileScheme = this.TpkReader.TileScheme;
            // The extent is in the package's Web Mercator metres; the arguments are left, top,
            // right, bottom.
            PointLatLng leftTop = Util.CoordinateTransformUtil.Mercator2lonLat2(new CommonTypes.Point2D(tileScheme.Extent.XMin, tileScheme.Extent.YMax));
            PointLatLng rightBottom = Util.CoordinateTransformUtil.Mercator2lonLat2(new CommonTypes.Point2D(tileScheme.Extent.XMax, tileScheme.Extent.YMin));
            return RectLatLng.FromLTRB(leftTop.Lng, leftTop.Lat, rightBottom.Lng, rightBottom.Lat);

        }

        public string GetLevelsStr()
        {
            // Each level yields "LevelID : resolution  scale" with the resolution to 20 decimals,
            // e.g. "3 : 0.50000000000000000000  1000", and ends in a newline that is added to the
            // join separator, so levels appear separated by blank lines.
            return string.Join(Environment.NewLine, this.TpkReader.TileScheme.LodInfos.Select(r => r.LevelID + " : " + r.Resolution.ToString("f20") + "  " + r.Scale + Environment.NewLine).ToList());
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {

            return null;
        }
        public byte[] GetTileBytes(int level, long row, long col)
        {
            // Get the level ID
            int num = (int)this._TilingSchema.Levels[level].LevelId;
            // Compute the level index within the package
            for (int i = 0; i < this.TpkReader.TileScheme.NumLevelsToCache; i++)
            {
                // If no package LOD has this LevelId, num keeps the LevelId itself and is used as
                // the index.
                if (this.TpkReader.TileScheme.LodInfos[i].LevelID == (long)num)
                {
                    num = i;
                    break;
                }
            }
            // The tile row and column count from the tiling scheme's origin, as the package's
            // bundles do
            long num2 = row;
            long num3 = col;
            // A negative row or column returns null.
            if (num2 >= 0L && num3 >= 0L)
            {
                /*Find the right package index file to retrieve the right tile pos. */
                ZipEntry cacheIndFileEntry1 = this.TpkReader.FindCacheIndexFileEntry((int)num, (long)((int)num2 / (int)this.TpkReader.TileScheme.PacketSize), (long)((int)num3 / (int)this.TpkReader.TileScheme.PacketSize));
                if (cacheIndFileEntry1 == null)
                {
                    return null;
                }
                var indexFile = this.TpkReader.GetIndexFile(cacheIndFileEntry1.Name);

                /*Get the file stream and read the tile in. */
                long num6 = this.TpkReader.GetTileIndex(num, num2, num3, (int)this.TpkReader.TileScheme.PacketSize);
                // 0xFFFFFFFF and larger index values mean there is no tile, and the method returns
                // null.
                if (num6 < 0xFFFFFFFFL)
                {
                    int num7 = indexFile.GetTileSize(num6); // Size of the tile
                    // A size of zero means an empty tile, so null is returned.
                    if (num7 > 0)
                    {
                        this.TpkReader.ReadIndexFile(indexFile, indexFile.CacheItemFile, num6, num7);
                        long  num8 = indexFile.GetTileOffset(num6);
                        if (num8 > 0)
                        {
                            // Stored offsets are reduced by INDEX_FILE_OFFSET before reading; an
                            // offset of 0 is used unchanged.
                            num8 -= (long)((ulong)Constants.INDEX_FILE_OFFSET);
                        }
                        return this.TpkReader.ReadPackageFile(indexFile.CacheFile, num8, num7);
                    }
                }
                return null;
            }
            return null;
        }
    }
}
