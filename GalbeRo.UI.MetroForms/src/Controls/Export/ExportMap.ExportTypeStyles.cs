using GalbeRo.Business.Export;
using GalbeRo.MapProviders;
using System;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    public partial class ExportMap : UserControl
    {
        private void comboexporttype_SelectedIndexChanged(object sender, EventArgs e)
        {
            var sel = comboexporttype.SelectedItem as ExportTypeListItem;

            buttonexport.Enabled = true;
            settingGroupBox1.Enabled = true;
            settingGroupBox2.Enabled = false;
            metaDataPanel.Enabled = true;
            compressCheckBox.Checked = false;
            splitCheckBox.Enabled = false;
            splitStartCountLabel.Enabled = false;
            splitStartCountTextBox.Enabled = false;
            if (!_hasMarkers)
            {
                isDrawMarkerPanel.Enabled = false;
            }
            buildOfflineSiteCheckBox.Enabled = false;
            buildOfflineSiteCheckBox.Checked = false;
            offlineBrowseCheckBox.Visible = false;

            if (sel == null)
            {
                return;
            }

            var exptype = sel.ExportType;
            switch (exptype)
            {
                case ExportType.Excel2007:
#if RELEASE
                    if (!SN.Registered(Function.ExportExcel2007, Function.Export))
                    {
                        LogHandler("Excel格式不开放。", true, 0, false);
                        buttonexport.Enabled = false;
                    }
#endif
                    this.labelnote.Text = @"Excel2007格式,压缩成ZIP文件,仅实时下载的地图。";
                    InitStylesForPackage(true);
                    break;
                case ExportType.Excel:
#if RELEASE
                    if (!SN.Registered(Function.ExportExcel, Function.Export))
                    {
                        LogHandler(@"Excel格式不开放。", true, 0, false);
                        buttonexport.Enabled = false;
                    }
#endif
                    this.labelnote.Text = @"Excel格式,压缩成ZIP文件,仅实时下载的地图,目前国内行业大都使用Excel格式。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.IphoneDb:
#if RELEASE
                    if (!SN.Registered(Function.ExportIphoneDb, Function.Export))
                    {
                        LogHandler(@"IphoneDb格式不开放。", true, 0, false);
                        buttonexport.Enabled = false;
                    }
#endif
                    this.labelnote.Text = @"IPhone数据包，压缩成ZIP文件,仅实时下载的地图。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.GlobalMapperDb:
#if RELEASE
                    if (!SN.Registered(Function.ExportGlobalMapperDb, Function.Export))
                    {
                        LogHandler(@"GlobalMapperDb格式不开放。", true, 0, false);
                        buttonexport.Enabled = false;
                    }
#endif
                    this.labelnote.Text = @"GlobalMapperDb格式,压缩成ZIP文件,仅实时下载的地图,用来给GlobalMapper引擎使用的。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.Html:
#if RELEASE
                    if (!SN.Registered(Function.ExportHtml, Function.Export))
                    {
                        LogHandler(@"Html格式不开放。", true, 0, false);
                    }
#endif
                    var str = @"Html地图格式,可以在本地快速浏览，实时下载地图会打包成ZIP文件，请先选择加载合适的底图，缩放级别推荐范围在12–17之间，如果超出范围的区域则显示不了。";
                    this.labelnote.Text = string.Format(str, "Html5");
                    InitStylesForTiles(true, true, true);
                    break;
                case ExportType.Html9:
#if RELEASE
                    if (!SN.Registered(Function.ExportHtml9, Function.Export))
                    {
                        LogHandler(@"Html9格式不开放。", true, 0, false);
                    }
#endif
                    if (MapProvider != null
                        && !(MapProvider is BaiduMapProvider)
                        && !(MapProvider is BaiduSatelliteMapProvider)
                        && !(MapProvider is BaiduHybridMapProvider)
                        && !(MapProvider is BaiduBigFontMapProvider)
                        && !(MapProvider is BaiduBigFontHybridMapProvider))
                    {
                        LogHandler(@"Html9格式只支持百度地图。", true, 1, false);
                        buttonexport.Enabled = false;
                    }

                    var s = @"Html地图格式,可以直接热点链接到这个地图进行浏览。文件体积小，加载快，可以表格的形式进行标记点编辑或修改。地图数据文件为javascript script脚本格式。绝大部分设备和操作系统支持，兼容性好。";
                    this.labelnote.Text = s;
                    InitStylesForTiles(false, true, true);
                    break;
                case ExportType.AZInternetMap:
                case ExportType.ArcGISServer:
                case ExportType.GeoServer:
#if RELEASE
                    if (!SN.Registered(Function.ExportAZInternetMap, Function.Export))
                    {
                        LogHandler(@"AZInternetMap格式不开放。", true, 0, false);
                    }
#endif
                    InitStylesForTiles(false, true, true);
                    var fmt = @"AZ二次开发功能，支持多种格式，可以覆盖和其他地图融合。请先选择加载合适的底图。如果不清楚{0}相关内容，请勿使用。";
                    if (exptype == ExportType.AZInternetMap)
                    {
                        this.labelnote.Text = string.Format(fmt, "");
                    }
                    else if (exptype == ExportType.ArcGISServer)
                    {
                        this.labelnote.Text = string.Format(fmt, "ArcGIS Server");
                    }
                    else
                    {
                        fmt = fmt.Replace("可以覆盖和其他地图融合。", "");
                        this.labelnote.Text = string.Format(fmt, "GeoServer");
                        buildOfflineSiteCheckBox.Checked = false;
                        buildOfflineSiteCheckBox.Enabled = false;
                        offlineBrowseCheckBox.Visible = false;
                    }
                    break;
                case ExportType.OfflinePack:
#if RELEASE
                    if (!SN.Registered(Function.ExportOfflinePack, Function.Export))
                    {
                        LogHandler(@"OfflinePack格式不开放。", true, 0, false);
                    }
#endif
                    this.labelnote.Text = @"AZ离线数据包格式（*.azmdf）当天系统日期及以前时间的数据采集失效，需要使用ZIP压缩包进行交换，压缩包可以作为地图SDK({0})和手机APP客户端加载的一种方式,用来提供2–17米精度的地图瓦片。地图数据文件为数据库格式(MBTiles)。<br/>
<font color=""blue"">并支持使用微软SqlServer，MongoDb，MySql，SQLite等多种数据库引擎。</font>";
                    InitStylesForTiles(false, false, false);
                    break;
                case ExportType.Dem:
#if RELEASE
                    if (!SN.Registered(Function.ExportDem, Function.Export))
                    {
                        LogHandler(@"Dem格式不开放。", true, 0, false);
                        buttonexport.Enabled = false;
                    }
#endif
                    this.labelnote.Text = @"当文件采集体积小于2G时，推荐使用PDS格式，当前地区绘制的点，线，面等，可以包含注记的多边形图形，自动生成本地数据库（*.azdbf 格式），建立空间索引，非常适合现在的终端设备使用，可以快速视图中的图形。当经纬度的范围较大或其它采集数据源的原因，建议使用BigTiff格式。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.Tile:
                    this.labelnote.Text = @"瓦片格式，每张瓦片一个文件，按 级别/列/行 分目录保存，可直接作为离线地图的瓦片目录。";
                    InitStylesForTiles(false, true, true);
                    break;
                case ExportType.Kmz:
                    this.labelnote.Text = @"KMZ格式，每张瓦片一个地面叠加层，按级别分区显示，可在谷歌地球中直接打开。";
                    InitStylesForTiles(false, false, true);
                    break;
                case ExportType.MtvMap:
                    this.labelnote.Text = @"MBTiles数据库格式（*.mbtiles），一个文件保存所选级别的全部瓦片，可用MBTiles浏览器打开。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.Vector:
                    this.labelnote.Text = @"矢量格式（Shapefile），包含任务范围、各级别的瓦片格网与标注点。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.MultitemperalMap:
                    this.labelnote.Text = @"多时相地图，需要同一范围多个时相的影像。";
                    InitStylesForPackage(false);
                    break;
                case ExportType.Map:
                    this.labelnote.Text = @"拼接大图，每个级别拼成一幅图，覆盖任务范围内的整张瓦片，可附带世界文件与元数据文件。";
                    InitStylesForImage();
                    break;
                case ExportType.SplicedMap:
                    this.labelnote.Text = @"拼接图，每个级别拼成一幅图，按任务矩形范围精确裁切，可附带世界文件与元数据文件。";
                    InitStylesForImage();
                    break;
                case ExportType.Photo:
                    this.labelnote.Text = @"数码相片，每个级别一幅按任务矩形范围裁切的JPEG图片。";
                    InitStylesForImage();
                    break;
                case ExportType.Rangeimage:
                    this.labelnote.Text = @"范围影像，按任务范围（多边形边界或矩形）裁切，范围以外透明或为无效色。";
                    InitStylesForImage();
                    break;
                case ExportType.Grid:
                    this.labelnote.Text = @"栅格格式（GeoTIFF或Erdas Imagine），内含坐标系与金字塔。";
                    InitStylesForImage();
                    break;
                case ExportType.Kml:
                    this.labelnote.Text = @"可以在谷歌,微软VirtualEarth,GalbeRo.NET,GEOSERVER,Bing等各外部互联网上进行加载使用，压缩后文件加载速度会更快。<br/>
<font color=""blue"">*.kmz是用来在谷歌、微软地球，GEOSERVER等WMS引擎环境中使用的。</font>";
                    InitAllSaveType();
                    comboBoxsavetype.Enabled = true;
                    rectifyPanel.Enabled = true;
                    prjPanel.Enabled = true;
                    settingGroupBox2.Enabled = true;
                    splitCheckBox.Enabled = true;
                    splitStartCountLabel.Enabled = true;
                    splitStartCountTextBox.Enabled = true;
                    compressCheckBox.Checked = true;
                    worldFileCheckBox.Enabled = true;
                    if (_hasMarkers)
                    {
                        isDrawMarkerPanel.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="isRectify"></param>
        /// <param name="isOfflineBrowse"></param>
        /// <param name="canDrawMakers"></param>
        private void InitStylesForTiles(bool isRectify = false, bool isOfflineBrowse = true, bool canDrawMakers = true)
        {
            InitTileSaveType();

            comboBoxsavetype.Enabled = true;
            prjPanel.Enabled = false;
            projTransformCheckBox.Checked = false;
            worldFileCheckBox.Enabled = true;

            if (isRectify)
            {
                rectifyPanel.Enabled = true;
            }
            else
            {
                rectifyPanel.Enabled = false;
                rectifyCheckBox.Checked = false;
            }

            if (isOfflineBrowse && _dispStyle == ExportDisplayStyle.ClickMarkers)
            {
                buildOfflineSiteCheckBox.Checked = true;
                buildOfflineSiteCheckBox.Enabled = true;
                offlineBrowseCheckBox.Visible = true;
            }
            else
            {
                buildOfflineSiteCheckBox.Enabled = false;
                offlineBrowseCheckBox.Visible = false;
            }

            if (canDrawMakers)
            {
                if (_hasMarkers)
                {
                    isDrawMarkerPanel.Enabled = true;
                }
            }
            else
            {
                isDrawMarkerPanel.Enabled = false;
            }

            return;
        }

        /// <summary>
        /// The styles of the exports that make one image a level (the spliced map, photo, range
        /// image and grid): every save format, with rectify, reprojection, the image settings
        /// (split, transparency) and the world file on offer, as for Kml.
        /// </summary>
        private void InitStylesForImage()
        {
            InitAllSaveType();
            comboBoxsavetype.Enabled = true;
            rectifyPanel.Enabled = true;
            prjPanel.Enabled = true;
            settingGroupBox2.Enabled = true;
            splitCheckBox.Enabled = true;
            splitStartCountLabel.Enabled = true;
            splitStartCountTextBox.Enabled = true;
            worldFileCheckBox.Enabled = true;
            if (_hasMarkers)
            {
                isDrawMarkerPanel.Enabled = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="isRectify"></param>
        private void InitStylesForPackage(bool isRectify = false)
        {
            InitTileSaveType();

            comboBoxsavetype.Enabled = false;

            if (isRectify)
            {
                rectifyPanel.Enabled = true;
            }
            else
            {
                rectifyPanel.Enabled = false;
                rectifyCheckBox.Checked = false;
            }

            prjPanel.Enabled = false;
            projTransformCheckBox.Checked = false;

            metaDataPanel.Enabled = false;
            settingGroupBox1.Enabled = false;

            return;
        }
    }
}
