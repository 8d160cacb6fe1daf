/*
 * Selects one map tile provider from the shared MapParam settings and hands it to
 * ChangeMapProvider. It narrows the choice with nested switches: first on manufacturer, then (for
 * TiandituAll only) on projection, then on map type, and finally on language and the
 * ShowAnnotation, ShowOffsetMap or BigFont flags. Each path makes at most one ChangeMapProvider
 * call, and combinations that match no case return without requesting any provider change. The
 * ThreeD path is different: it takes the provider object first, sets its City, recentres the view
 * through LocationByLatlng, then selects it and clears the current cache. The method takes no
 * arguments, so callers must set every relevant MapParam field before calling it.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using GalbeRo;
using GalbeRo.Bat;

using GalbeRo.Controls;
using DevComponents.DotNetBar;
using GalbeRo.GeoProviders;
using System.Net.Mail;
using DevComponents.DotNetBar.Rendering;
using GalbeRo.Vista3DPalette.Core.Utilities;
using GalbeRo.MapProviders;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// 改变图层
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeMapProviderByMapParam()
        {
            // The outer switch has no default, so a manufacturer value with no case label leaves
            // the method without calling ChangeMapProvider. Every case must end in break because
            // C# does not allow fall-through between switch sections.
            switch (MapParam.MapManufacturer)
            {
                // Only this manufacturer checks MapParam.MapProjection. Any projection other than
                // WGS84 or Mercator matches neither if branch and reaches the break with no
                // provider change.
                case MapManufacturer.TiandituAll:
                    // The WGS84 branch picks providers whose names end in 4326. The Mercator
                    // branch below mirrors it with providers ending in 3857, so a new map type
                    // added here usually needs a matching case there too.
                    if (MapParam.MapProjection == MapProjection.WGS84)
                    {
                        // Map types other than Street, Satellite, Terrain, Water and Road have no
                        // case here, so they select nothing under this projection.
                        switch (MapParam.MapType)
                        {
                            case MapType.Street:
                                // Only ZhCn is handled in each language switch of this
                                // manufacturer. Any other MapLanguage makes no provider change,
                                // even though MapType and ShowAnnotation would otherwise decide
                                // the result.
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // With ShowAnnotation false the NoAnno provider is chosen;
                                        // true selects the annotated one. For example, WGS84 +
                                        // Street + ZhCn + ShowAnnotation true gives
                                        // TiandituMap4326.
                                        if (MapParam.ShowAnnotation==false)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituMapNoAnno4326);
                                        }
                                        else
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituMap4326);
                                        }
                                        // This break only leaves the language switch. The break
                                        // that follows is still needed to leave the MapType case.
                                        break;
                                }
                                break;
                            case MapType.Satellite:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // Satellite follows the same two-way rule, but the
                                        // annotated choice is the Hybrid provider rather than a
                                        // separate annotation-suffixed one.
                                        if (MapParam.ShowAnnotation==false)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituSatelliteMap4326);
                                        }
                                        else
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituHybridMap4326);
                                        }
                                        break;
                                }
                                break;
                            case MapType.Terrain:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // Terrain uses the same NoAnno and annotated pair as
                                        // Street, keyed on ShowAnnotation.
                                        if (MapParam.ShowAnnotation==false)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituTerrainMapNoAnno4326);
                                        }
                                        else
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituTerrainMap4326);
                                        }
                                        break;
                                }
                                break;
                            case MapType.Water:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // Under WGS84, Water is only selected when ShowAnnotation
                                        // is true. With it false the case does nothing, so the
                                        // previously selected provider is not replaced.
                                        if (MapParam.ShowAnnotation)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituWaterMap4326);
                                        }
                                        break;
                                }
                                break;
                            case MapType.Road:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // Road follows the same rule as Water here: it calls
                                        // ChangeMapProvider only when ShowAnnotation is true.
                                        if (MapParam.ShowAnnotation)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituRoadMap4326);
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                    else if (MapParam.MapProjection == MapProjection.Mercator)
                    {
                        // This Mercator branch has the same shape as the WGS84 one and the same
                        // ZhCn-only language rule. It differs only for Water and Road, which are
                        // not gated on ShowAnnotation.
                        switch (MapParam.MapType)
                        {
                            case MapType.Street:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // ShowAnnotation false picks TiandituMapNoAnno3857. True
                                        // picks TiandituMap3857.
                                        if (MapParam.ShowAnnotation==false)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituMapNoAnno3857);
                                        }
                                        else
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituMap3857);
                                        }
                                        break;
                                }
                                break;
                            case MapType.Satellite:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // For example, Mercator + Satellite + ZhCn +
                                        // ShowAnnotation false gives TiandituSatelliteMap3857;
                                        // true gives TiandituHybridMap3857.
                                        if (MapParam.ShowAnnotation==false)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituSatelliteMap3857);
                                        }
                                        else
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituHybridMap3857);
                                        }
                                        break;
                                }
                                break;
                            case MapType.Terrain:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        if (MapParam.ShowAnnotation==false)
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituTerrainMapNoAnno3857);
                                        }
                                        else
                                        {
                                            ChangeMapProvider(GalbeRoProviders.TiandituTerrainMap3857);
                                        }
                                        break;
                                }
                                break;
                            case MapType.Water:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // Unlike the WGS84 Water case, this one ignores
                                        // ShowAnnotation and always selects TiandituWaterMap3857
                                        // when the language is ZhCn.
                                        ChangeMapProvider(GalbeRoProviders.TiandituWaterMap3857);
                                        break;
                                }
                                break;
                            case MapType.Road:
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        // Road under Mercator likewise ignores ShowAnnotation and
                                        // selects TiandituRoadMap3857 for ZhCn.
                                        ChangeMapProvider(GalbeRoProviders.TiandituRoadMap3857);
                                        break;
                                }
                                break;
                        }
                    }
                    // This break ends the TiandituAll case after whichever projection branch ran,
                    // or after neither ran.
                    break;
                // This case has an empty body, so choosing this manufacturer never changes the
                // provider.
                case MapManufacturer.TiandituProvice:
                    break;
                // This manufacturer ignores MapProjection entirely. The provider depends only on
                // MapType plus the ShowAnnotation, ShowOffsetMap and MapLanguage flags.
                case MapManufacturer.Google:
                    switch (MapParam.MapType)
                    {
                        case MapType.Street:
                            // Language is only read when annotations are on. With ShowAnnotation
                            // false, GoogleMapNoAnno is chosen for every language.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.GoogleMapNoAnno);
                            }
                            else
                            {
                                // ZhCn picks the China variant. Every other language falls to
                                // default, so new languages get GoogleMap without any code change.
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        ChangeMapProvider(GalbeRoProviders.GoogleChinaMap);
                                        break;
                                    default:
                                        ChangeMapProvider(GalbeRoProviders.GoogleMap);
                                        break;
                                }
                            }
                            break;
                        case MapType.Satellite:
                            // ShowOffsetMap is the first test for Satellite. When true, the choice
                            // is GoogleSatelliteMap or GoogleHybridMap by ShowAnnotation alone,
                            // and language is ignored.
                            if (MapParam.ShowOffsetMap)
                            {
                                if (MapParam.ShowAnnotation==false)
                                {
                                    ChangeMapProvider(GalbeRoProviders.GoogleSatelliteMap);
                                }
                                else
                                {
                                    ChangeMapProvider(GalbeRoProviders.GoogleHybridMap);
                                }
                            }
                            else
                            {
                                // With ShowOffsetMap false, the unannotated case is
                                // GoogleChinaSatelliteMap for every language. Language only
                                // matters for the annotated case below.
                                if (MapParam.ShowAnnotation==false)
                                {
                                    ChangeMapProvider(GalbeRoProviders.GoogleChinaSatelliteMap);
                                }
                                else
                                {
                                    // For example, ShowOffsetMap false, ShowAnnotation true and a
                                    // non-ZhCn language reach default and select
                                    // GoogleHybridEnMap. ZhCn selects GoogleChinaHybridMap
                                    // instead.
                                    switch (MapParam.MapLanguage)
                                    {
                                        case MapLanguage.ZhCn:
                                            ChangeMapProvider(GalbeRoProviders.GoogleChinaHybridMap);
                                            break;
                                        default:
                                            ChangeMapProvider(GalbeRoProviders.GoogleHybridEnMap);
                                            break;
                                    }
                                }
                            }
                            break;
                        case MapType.Terrain:
                            // Terrain has the same shape as Street: the unannotated case ignores
                            // language, and the annotated case splits into the ZhCn China variant
                            // and a default.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.GoogleTerrainNoAnnoMap);
                            }
                            else
                            {
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        ChangeMapProvider(GalbeRoProviders.GoogleChinaTerrainMap);
                                        break;
                                    default:
                                        ChangeMapProvider(GalbeRoProviders.GoogleTerrainMap);
                                        break;
                                }
                            }
                            break;
                        case MapType.Road:
                            // Road selects GoogleChinaAnno regardless of ShowAnnotation and
                            // language.
                            ChangeMapProvider(GalbeRoProviders.GoogleChinaAnno);
                            break;
                        // Water has an empty case, so it makes no provider change for this
                        // manufacturer.
                        case MapType.Water:
                            break;
                        case MapType.Night:
                            // Night reads only ShowAnnotation: false gives GoogleNightMap and true
                            // gives GoogleNightHybridMap.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.GoogleNightMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.GoogleNightHybridMap);
                            }
                            break;
                    }
                    break;
                // None of this manufacturer's cases read MapLanguage or MapProjection. Types not
                // listed here, such as Terrain, make no change.
                case MapManufacturer.Baidu:
                    switch (MapParam.MapType)
                    {
                        case MapType.Street:
                            // Street reads only BigFont. ShowAnnotation is not consulted, so
                            // turning annotations off does not remove labels from this choice.
                            if (MapParam.BigFont)
                            {
                                ChangeMapProvider(GalbeRoProviders.BaiduBigFontMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.BaiduMap);
                            }
                            break;
                        case MapType.Satellite:
                            // The order of tests matters. ShowAnnotation false wins over BigFont,
                            // so ShowAnnotation false with BigFont true still yields
                            // BaiduSatelliteMap. BigFont only picks the big-font hybrid when
                            // annotations are on.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.BaiduSatelliteMap);
                            }
                            else if (MapParam.BigFont)
                            {
                                ChangeMapProvider(GalbeRoProviders.BaiduBigFontHybridMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.BaiduHybridMap);
                            }
                            break;
                        case MapType.Night:
                            // Night ignores every flag and always selects BaiduNightMap.
                            ChangeMapProvider(GalbeRoProviders.BaiduNightMap);
                            break;
                        case MapType.ThreeD:
                            // City is assigned on the object returned by
                            // GalbeRoProviders.Baidu3DMap before that object is passed to
                            // ChangeMapProvider. The provider therefore already carries the new
                            // city when it is selected.
                            Baidu3DMapProvider provider = GalbeRoProviders.Baidu3DMap;
                            // The string switch compares CityName for exact equality, so a name
                            // differing in case or spacing matches nothing. An unmatched or null
                            // name skips both the City assignment and the relocation, but the
                            // provider is still selected and the cache still cleared below.
                            switch (MapParam.CityName)
                            {
                                case "City0":
                                    // Each case writes back the same string it matched. It then
                                    // moves the view to that case's fixed PointLatLng, so the view
                                    // moves before the provider switch further down.
                                    provider.City = "City0";
                                    LocationByLatlng(new PointLatLng(85.0369663269598, -179.691438674927));
                                    break;
                                case "太原":
                                    // Named and placeholder city labels are handled the same way.
                                    // The only per-case data is the City string and the
                                    // coordinates passed to LocationByLatlng.
                                    provider.City = "太原";
                                    LocationByLatlng(new PointLatLng(85.037248486818, -179.74705696106));
                                    break;
                                case "郑州":
                                    provider.City = "郑州";
                                    LocationByLatlng(new PointLatLng(85.0365579093491, -179.672727584839));
                                    break;
                                case "上海":
                                    provider.City = "上海";
                                    LocationByLatlng(new PointLatLng(85.0172983259642, -179.597325325012));
                                    break;
                                case "City4":
                                    provider.City = "City4";
                                    LocationByLatlng(new PointLatLng(85.0425100622862, -179.903612136841));
                                    break;
                                case "City5":
                                    provider.City = "City5";
                                    LocationByLatlng(new PointLatLng(85.0440822591949, -179.921379089355));
                                    break;
                                case "City6":
                                    provider.City = "City6";
                                    LocationByLatlng(new PointLatLng(85.0442157247026, -179.877862930298));
                                    break;
                                case "北京":
                                    provider.City = "北京";
                                    LocationByLatlng(new PointLatLng(85.0446754117865, -179.944038391113));
                                    break;
                                case "City8":
                                    provider.City = "City8";
                                    LocationByLatlng(new PointLatLng(85.0416941037064, -179.842329025269));
                                    break;
                                case "武汉":
                                    provider.City = "武汉";
                                    LocationByLatlng(new PointLatLng(85.0395126113883, -179.873399734497));
                                    break;
                                case "City10":
                                    provider.City = "City10";
                                    LocationByLatlng(new PointLatLng(85.0467508882453, -179.902153015137));
                                    break;
                                case "City11":
                                    provider.City = "City11";
                                    LocationByLatlng(new PointLatLng(85.0477216169626, -179.903869628906));
                                    break;
                                case "City12":
                                    provider.City = "City12";
                                    LocationByLatlng(new PointLatLng(85.0469657987456, -179.932107925415));
                                    break;
                            }
                            // This runs after the switch whether or not a city matched, so the
                            // provider is selected even when its City keeps its earlier value.
                            ChangeMapProvider(provider);
                            // Cache clearing comes only after ChangeMapProvider in this branch. No
                            // other branch of the method clears the cache.
                            ClearCurrentCache();
                            ClearCurrentCache();
                            break;
                    }
                    break;
                // This manufacturer handles Street, Satellite and Terrain. Street ignores
                // ShowAnnotation, and other map types make no change.
                case MapManufacturer.Tencent:
                    switch (MapParam.MapType)
                    {
                        case MapType.Street:
                            ChangeMapProvider(GalbeRoProviders.SoSoMap);
                            break;
                        case MapType.Satellite:
                            // ShowAnnotation false gives SoSoSatelliteMap; true gives
                            // SoSoHybridMap.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.SoSoSatelliteMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.SoSoHybridMap);
                            }
                            break;
                        case MapType.Terrain:
                            // Terrain follows the same pattern: SoSoTerrainMap without annotation,
                            // SoSoTerrainWithAnnoMap with it.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.SoSoTerrainMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.SoSoTerrainWithAnnoMap);
                            }
                            break;
                    }
                    break;
                // Only Street and Satellite are handled here. Street has a single provider, while
                // Satellite splits on ShowAnnotation into ASatelliteMap or AHybridMap.
                case MapManufacturer.AMap:
                    switch (MapParam.MapType)
                    {
                        case MapType.Street:
                            ChangeMapProvider(GalbeRoProviders.AMap);
                            break;
                        case MapType.Satellite:
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.ASatelliteMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.AHybridMap);
                            }
                            break;
                    }
                    break;
                // Street and Terrain each map to one provider whatever the flags. Only Satellite
                // reads ShowAnnotation.
                case MapManufacturer.Here:
                    switch (MapParam.MapType)
                    {
                        case MapType.Street:
                            ChangeMapProvider(GalbeRoProviders.NokiaMap);
                            break;
                        case MapType.Satellite:
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.NokiaSatelliteMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.NokiaHybridMap);
                            }
                            break;
                        case MapType.Terrain:
                            ChangeMapProvider(GalbeRoProviders.NokiaTerrainMap);
                            break;
                    }
                    break;
                // Street reads only language. Satellite reads ShowAnnotation first and language
                // only when annotations are on.
                case MapManufacturer.Bing:
                    switch (MapParam.MapType)
                    {
                        case MapType.Street:
                            switch (MapParam.MapLanguage)
                            {
                                case MapLanguage.ZhCn:
                                    ChangeMapProvider(GalbeRoProviders.BingChinaMap);
                                    break;
                                default:
                                    ChangeMapProvider(GalbeRoProviders.BingMap);
                                    break;
                            }
                            break;
                        case MapType.Satellite:
                            // For example, Satellite with ShowAnnotation true and a non-ZhCn
                            // language selects BingHybridEnMap. ZhCn selects BingHybridMap, and
                            // ShowAnnotation false gives BingSatelliteMap for any language.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.BingSatelliteMap);
                            }
                            else
                            {
                                switch (MapParam.MapLanguage)
                                {
                                    case MapLanguage.ZhCn:
                                        ChangeMapProvider(GalbeRoProviders.BingHybridMap);
                                        break;
                                    default:
                                        ChangeMapProvider(GalbeRoProviders.BingHybridEnMap);
                                        break;
                                }
                            }
                            break;
                    }
                    break;
                // ArcGIS and OpenStreet both have empty cases, so selecting them leaves the
                // provider unchanged.
                case MapManufacturer.ArcGIS:
                    break;
                case MapManufacturer.OpenStreet:
                    break;
                // This manufacturer only responds to the sea-specific map types Sea, SeaWithShip
                // and AISBasicSeaLand. Street, Satellite and the other general types have no case
                // and make no change.
                case MapManufacturer.SeaMap:
                    switch (MapParam.MapType)
                    {
                        case MapType.Sea:
                            ChangeMapProvider(GalbeRoProviders.SeaMap);
                            break;
                        case MapType.SeaWithShip:
                            ChangeMapProvider(GalbeRoProviders.ShipMap);
                            break;
                        case MapType.AISBasicSeaLand:
                            ChangeMapProvider(GalbeRoProviders.AISBasicSeaLandMap);
                            break;
                    }
                    break;
                // Sougou and Aliyun ignore MapType and every flag. Each always selects its single
                // provider.
                case MapManufacturer.Sougou:
                    ChangeMapProvider(GalbeRoProviders.SougouMap);
                    break;
                case MapManufacturer.Aliyun:
                    ChangeMapProvider(GalbeRoProviders.ALiYunMap);
                    break;
                // Each of the six thematic map types pairs a plain provider with an Anno provider,
                // chosen by ShowAnnotation. MapLanguage is not read.
                case MapManufacturer.SolarGIS:
                    switch (MapParam.MapType)
                    {
                        case MapType.Landscape:
                            // For example, Landscape with ShowAnnotation true selects
                            // LandscapeAnnoMap. Any map type outside the six listed makes no
                            // provider change.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.LandscapeMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.LandscapeAnnoMap);
                            }
                            break;
                        case MapType.GlobalHorizontal:
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.GlobalHorizontalMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.GlobalHorizontalAnnoMap);
                            }
                            break;
                        case MapType.DirectNormal:
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.DirectNormalMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.DirectNormalAnnoMap);
                            }
                            break;
                        case MapType.ThematicTerrain:
                            // ThematicTerrain maps to providers named TerrainMap and
                            // TerrainAnnoMap. These are separate from the Terrain providers used
                            // by the other manufacturers above.
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.TerrainMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.TerrainAnnoMap);
                            }
                            break;
                        case MapType.Population:
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.PopulationMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.PopulationAnnoMap);
                            }
                            break;
                        case MapType.Temperature:
                            if (MapParam.ShowAnnotation==false)
                            {
                                ChangeMapProvider(GalbeRoProviders.TemperatureMap);
                            }
                            else
                            {
                                ChangeMapProvider(GalbeRoProviders.TemperatureAnnoMap);
                            }
                            break;
                    }
                    break;
            }
        }
    }
}
