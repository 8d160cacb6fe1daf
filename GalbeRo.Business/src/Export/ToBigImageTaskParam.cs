/*
 * Carries settings and progress between the steps of a big-image export task: block counts and
 * index, level tiles, compression options, temporary format, tile size, target projection WKT and
 * resampling.
 */
using System.Drawing.Imaging;

using GalbeRo.Util;
using GalbeRo.Business.GridTool;
using OSGeo.GDAL;
using GalbeRo;

namespace GalbeRo.Business.Export
{
    class ToBigImageTaskParam
    {
        internal int blockCount;
        internal string currentBlock;
        internal int currentBlockIndex;
        internal LevelTilesBuilder levelTiles;
        internal bool isProj;
        internal string tempCompressOption;
        internal string dstCompressOption;
        internal bool useTemp;
        internal GalbeRo.Business.GridTool.GridFormat tempFormat;
        internal long tileWidth;
        internal long tileHeight;
        internal string finalDstProjWkt;
        internal GalbeRo.Business.GridTool.ResampleFormat projResample;
    }
}
