/*
 * Sets the map control's zoom limits, starting zoom and starting center from the type of the
 * chosen map provider. The zoom limits come from the provider itself, with 24 as the maximum when
 * the provider gives none. Providers that implement IDynamicProvider are centered on their own
 * bounds at a midpoint zoom. A long else-if chain gives groups of provider classes a fixed zoom
 * and coordinate, and one group also places three markers. Any other provider falls back to the
 * form's stored CurrentLevel and CurrentCenter, and fills them in when they are unset.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Data;
using GalbeRo.WindowsForms;
using GalbeRo.MapProviders;
using System.Runtime.CompilerServices;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
		/// <summary>
		/// Only one branch of the chain below runs per call, and the zoom limits are written before
		/// any branch assigns Zoom.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitPositionAndZoomByMapProviderType(GalbeRoProvider mapProvider)
		{
			MapControl.MinZoom = mapProvider.MinZoom;
			
			// A MaxZoom of null becomes 24, and a set value such as 18 is used as is.
			MapControl.MaxZoom = !mapProvider.MaxZoom.HasValue ? 24 : mapProvider.MaxZoom.Value;
			
			// This test comes first, so a provider that implements IDynamicProvider takes this
			// branch even if its class also appears in a later group.
			if (mapProvider is IDynamicProvider)
            {
				// The raise from 0 to 1 only affects the midpoint calculation. MapControl.MinZoom
				// above keeps the provider's own value, including 0.
				int minZoom = mapProvider.MinZoom;
				if (minZoom == 0)
				{
					minZoom = 1;
				}
				// This cannot be null after the ?? fallback, so the .Value below cannot throw.
				int? maxZoom = mapProvider.MaxZoom ?? 24;
				// The midpoint uses integer division, so min 0 (raised to 1) and max 18 give 1 +
				// 17 / 2 = 1 + 8 = 9. A null MaxZoom is read as 24, the same default used above.
				MapControl.Zoom = (minZoom + (maxZoom - minZoom) / 2).Value;
				// The view is centered on the middle point of the bounds the provider reports, not
				// on a hard-coded coordinate.
				IDynamicProvider dynamicMapProvider = mapProvider as IDynamicProvider;
				MapControl.Position = dynamicMapProvider.GetBounds().LocationMiddle; //初始位置
			}
			else if (mapProvider is TiandiTuShanDongAggDigitalMapProvider ||
				mapProvider is TiandituShanDongSatelliteMapProvider ||
				mapProvider is TiandiTuShanDongSatelliteHybridMapProvider)
			{
				// From here on, each group of provider classes gets its own fixed zoom and center.
				// Because `is` also matches subclasses, a class derived from one in an earlier
				// group stops at that earlier branch.
				MapControl.Zoom = 8;
				MapControl.Position = new PointLatLng(36.2274169921875, 117.83935546875);
			}
			else if (mapProvider is TiandiTuJiangSuMapProviderWithAnno ||
				mapProvider is TiandiTuJiangSuSatelliteMapProvider ||
				mapProvider is TiandiTuJiangSuHybridMapProvider)
			{
				MapControl.Zoom = 8;
				MapControl.Position = new PointLatLng(32.7965101095167, 120.091552734375);
			}
			else if (mapProvider is TiandiTuXuZhouMapProviderWithAnno || 
				mapProvider is TiandiTuXuZhouSatelliteMapProvider ||
				mapProvider is TiandiTuXuZhouHybridMapProvider ||
				mapProvider is TiandiTuXuZhouAnnoProvider)
			{
				MapControl.Zoom = 10;
				MapControl.Position = new PointLatLng(34.2618942260742, 117.185153961182);
			}
			else if (mapProvider is TiandiTuFengXianSatelliteMapProvider || mapProvider is TiandiTuFengXianHybridMapProvider)
			{
				MapControl.Zoom = 12;
				MapControl.Position = new PointLatLng(34.6969619393349, 116.592890024185);
			}
			else if (mapProvider is TiandiTuPeiXianSatelliteMapProvider || mapProvider is TiandiTuPeiXianHybridMapProvider)
			{
				MapControl.Zoom = 12;
				MapControl.Position = new PointLatLng(34.7290572524071, 116.937178373337);
			}
			else if (mapProvider is TiandiTuPiZhouSatelliteMapProvider || mapProvider is TiandiTuPiZhouHybridMapProvider)
			{
				MapControl.Zoom = 12;
				MapControl.Position = new PointLatLng(34.3183279037476, 117.962511777878);
			}
			else if (mapProvider is TiandiTuSuiNingSatelliteMapProvider || 
				mapProvider is TiandiTuSuiNingHybridMapProvider)
			{
				MapControl.Zoom = 12;
				MapControl.Position = new PointLatLng(33.8991737365723, 117.951107025146);
			}
			else if (mapProvider is TiandiTuXinYiSatelliteMapProvider ||
				mapProvider is TiandiTuXinYiHybridMapProvider) 
			{
				MapControl.Zoom = 12;
				MapControl.Position = new PointLatLng(34.3691825866699, 118.345756530762);
			}
			else if (mapProvider is TiandiTuZheJiangMapProviderWithAnno ||
				mapProvider is TiandiTuZheJiangAnnoProvider ||
				mapProvider is TiandiTuZheJiangSatelliteMapProvider ||
				mapProvider is TiandiTuZheJiangHybridMapProvider)
			{
				MapControl.Zoom = 8;
				MapControl.Position = new PointLatLng(29.168701171875, 120.08056640625);
			}
			else if (mapProvider is TiandiTuJinHuaMapProviderWithAnno || 
				mapProvider is TiandiTuJinHuaSatelliteMapProvider || 
				mapProvider is TiandiTuJinHuaHybridMapProvider)
			{
				MapControl.Zoom = 10;
				MapControl.Position = new PointLatLng(29.0787506103516, 119.646949768066);
			}
			else if (mapProvider is TiandituChongQingMapProvider || mapProvider is TiandituChongQingSatelliteMapProvider || 
				mapProvider is TiandituChongQingHybridMapProvider || mapProvider is TiandituChongQingTerrainMapProvider)
			{
				MapControl.Zoom = 8;
				MapControl.Position = new PointLatLng(29.5337360073814, 106.505241394043);
			}
			else if (mapProvider is TiandituSiChuanMapProvider || mapProvider is TiandituSiChuanSatelliteMapProvider ||
				mapProvider is TiandituSiChuanHybridMapProvider || mapProvider is TiandituChengDuMapProvider ||
				mapProvider is TiandituChengDuSatelliteMapProvider || mapProvider is TiandituChengDuHybridMapProvider)
			{
				MapControl.Zoom = 9;
				MapControl.Position = new PointLatLng(30.728759765625, 103.742523193359);
			}
			else if (mapProvider is TiandituAnHuiAnnoMapProvider || mapProvider is TiandituAnHuiSatelliteMapProvider ||
				mapProvider is TiandituAnHuiHybridMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(31.849365234375, 117.213134765625);
			}
			else if (mapProvider is TiandituYaanSatelliteMapProvider)
			{
				// The view starts on the first of three fixed points, and each of the three also
				// gets a marker below.
				MapControl.Zoom = 13;
				//雅安风景
				PointLatLng yaan = new PointLatLng(30.144084, 102.92826);
				//大渡河
				PointLatLng dadu = new PointLatLng(30.066713, 102.758317);
				//空港城A区
				PointLatLng airport = new PointLatLng(30.368126, 102.814531);
				MapControl.Position = yaan;

				// All three markers use the blue_dot style with empty tooltip text.
				// MarkerTooltipMode.Always shows the tooltip without hovering.
				GalbeRoMarkerGoogle yaanMarker = new GalbeRoMarkerGoogle(yaan, Util.GalbeRoMarkerGoogleType.blue_dot);
				yaanMarker.ToolTipText = "";
				yaanMarker.ToolTipMode = MarkerTooltipMode.Always;
				GalbeRoMarkerGoogle daduMarker = new GalbeRoMarkerGoogle(dadu, Util.GalbeRoMarkerGoogleType.blue_dot);
				daduMarker.ToolTipText = "";
				daduMarker.ToolTipMode = MarkerTooltipMode.Always;
				GalbeRoMarkerGoogle airportMarker = new GalbeRoMarkerGoogle(airport, Util.GalbeRoMarkerGoogleType.blue_dot);
				airportMarker.ToolTipText = "";
				airportMarker.ToolTipMode = MarkerTooltipMode.Always;
				MapControl.AddMarker(yaanMarker);
				MapControl.AddMarker(daduMarker);
				MapControl.AddMarker(airportMarker);
			}
			else if (mapProvider is TiandituGuangDongMapProvider || mapProvider is TiandituGuangDongSatelliteMapProvider ||
				mapProvider is TiandituGuangDongHybridMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(23.1591796875, 113.2470703125);
			}
			else if (mapProvider is TiandituXinJiangMapProvider || mapProvider is TiandituXinJiangSatelliteMapProvider ||
				mapProvider is TiandituXinJiangHybridMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(41.6162109375, 86.28662109375);
			}
			else if (mapProvider is TiandituHaiNanMapProvider || mapProvider is TiandituHaiNanSatelliteMapProvider ||
				mapProvider is TiandituHaiNanHybridMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(19.1436767578125, 109.79736328125);
			}
			else if (mapProvider is TiandituHuBeiMapProvider || mapProvider is TiandituHuBeiSatelliteMapProvider ||
				mapProvider is TiandituHuBeiHybridMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(30.60791015625, 114.290771484375);
			}
			else if (mapProvider is TiandituBeiJingMapProvider || mapProvider is TiandituBeiJingSatelliteMapProvider ||
				mapProvider is TiandituBeiJingHybridMapProvider)
			{
				MapControl.Zoom = 9;
				MapControl.Position = new PointLatLng(40.14404296875, 116.38916015625);
			}
			else if (mapProvider is TiandituYunNanMapProvider || mapProvider is TiandituYunNanSatelliteMapProvider ||
				mapProvider is TiandituYunNanHybridMapProvider || mapProvider is TiandituYunNanTerrainMapProvider ||
				mapProvider is TiandituYunNanTerrainNoAnnoMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(25.037841796875, 101.53564453125);
			}
			else if (mapProvider is TiandituHuNanMapProvider || mapProvider is TiandituHuNanSatelliteMapProvider ||
				mapProvider is TiandituHuNanHybridMapProvider)
			{
				MapControl.Zoom = 7;
				MapControl.Position = new PointLatLng(27.421875, 111.4892578125);
			}
			else if (mapProvider is TiandituHeilongjiangMapProvider || mapProvider is TiandituHeilongjiangSatelliteMapProvider ||
				mapProvider is TiandituHeilongjiangHybridMapProvider)
			{
				MapControl.Zoom = 6;
				MapControl.Position = new PointLatLng(48.18603515625, 128.29833984375);
			}
			else if (mapProvider is Baidu3DMapProvider)
			{
				// This coordinate is set directly, without the CurrentCenter checks used in the
				// fallback branch.
				MapControl.Zoom = 14;
				MapControl.Position = new PointLatLng(85.0369663269598, -179.691438674927);
			}
			else
			{
				// A CurrentLevel of 0 means no level is stored. The zoom starts at 4, and 4 is
				// saved so the next call that reaches this branch reuses it.
				if (CurrentLevel == 0)
				{
					MapControl.Zoom = 4;
					CurrentLevel = 4;
				}
				else
				{
					MapControl.Zoom = CurrentLevel;
				}

				PointLatLng point = CurrentCenter;
				// The stored center counts as unset when either coordinate is exactly 0. It also
				// counts as unset when Math.Ceiling gives Lng -179 and Lat 85, which means Lng in
				// (-180, -179] and Lat in (84, 85]. For example, Lat 84.6 and Lng -179.5 round up
				// to 85 and -179, so that center is replaced.
				if (point.Lng == 0 || point.Lat == 0 ||
					(Math.Ceiling(point.Lng) == -179 && Math.Ceiling(point.Lat) == 85))
				{
					// The result of IPLocation only decides whether Position is set here. When it
					// returns true, this method leaves Position unchanged.
					if (!IPLocation())
					{
						MapControl.Position = new PointLatLng(35.1019340572461, 106.34765625);
					}
					// This fallback coordinate is stored whatever IPLocation returned, so the next
					// call finds a usable center and takes the else branch.
					CurrentCenter = new PointLatLng(35.1019340572461, 106.34765625);
				}
				else
				{
					// A stored center that passed both checks is reused unchanged as the start
					// position.
					MapControl.Position = CurrentCenter; //初始位置
				}
			}
		}
	}
}
