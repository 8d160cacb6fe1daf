/*
 * Carries a level-tiles builder and a page SQL string to a tile task.
 */
using System.Data.SQLite;

using GalbeRo.Business.GridTool;
using GalbeRo.Util;

namespace GalbeRo.Business.Export
{
    class ToTileTaskParam
    {
        internal LevelTilesBuilder levelTiles;
        internal string pageSql;
    }
}
