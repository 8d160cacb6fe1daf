using System;
using System.Collections.Generic;
using System.Reflection;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// AZMap地图提供程序
    /// </summary>
    public class GalbeRoProviders
    {
        #region -- 基本数据

        /// <summary>
        /// 空白地图
        /// </summary>
        public static readonly EmptyProvider EmptyProvider = GalbeRo.MapProviders.EmptyProvider.Instance;

        /// <summary>
        /// 微软(必应 Bing)地图
        /// </summary>
        public static readonly BingMapProvider BingMap = BingMapProvider.Instance;

        /// <summary>
        /// 必应卫星地图(无国界)
        /// </summary>
        public static readonly BingSatelliteMapProvider BingSatelliteMap = BingSatelliteMapProvider.Instance;

        /// <summary>
        /// 必应卫星混合图
        /// </summary>
        public static readonly BingHybridMapProvider BingHybridMap = BingHybridMapProvider.Instance;

        /// <summary>
        /// 必应卫星混合图(英文)
        /// </summary>
        public static readonly BingHybridEnMapProvider BingHybridEnMap = BingHybridEnMapProvider.Instance;

        /// <summary>
        /// 必应中国地图
        /// </summary>
        public static readonly BingChinaMapProvider BingChinaMap = BingChinaMapProvider.Instance;

        /// <summary>
        /// 百度地图
        /// </summary>
        public static readonly BaiduMapProvider BaiduMap = BaiduMapProvider.Instance;

        /// <summary>
        /// 百度卫星图
        /// </summary>
        public static readonly BaiduSatelliteMapProvider BaiduSatelliteMap = BaiduSatelliteMapProvider.Instance;

        /// <summary>
        /// 百度卫星混合图
        /// </summary>
        public static readonly BaiduHybridMapProvider BaiduHybridMap = BaiduHybridMapProvider.Instance;

        /// <summary>
        /// 百度地图(大字体)
        /// </summary>
        public static readonly BaiduBigFontMapProvider BaiduBigFontMap = BaiduBigFontMapProvider.Instance;

        /// <summary>
        /// 百度地图(大字体)卫星混合图
        /// </summary>
        public static readonly BaiduBigFontHybridMapProvider BaiduBigFontHybridMap = BaiduBigFontHybridMapProvider.Instance;

        /// <summary>
        /// 百度影像地图
        /// </summary>
        public static readonly BaiduStyleMapProvider BaiduStyleMap = BaiduStyleMapProvider.Instance;

        /// <summary>
        /// 百度(road)图
        /// </summary>
        public static readonly BaiduRoadMapProvider BaiduAnnoMap = BaiduRoadMapProvider.Instance;

        /// <summary>
        /// Google地图卫星地图(地球)
        /// </summary>
        public static readonly GoogleEarthSatelliteMapProvider GoogleEarthSatelliteMap = GoogleEarthSatelliteMapProvider.Instance;

        /// <summary>
        /// Google地图卫星混合地图(地球)
        /// </summary>
        public static readonly GoogleEarthHybridMapProvider GoogleEarthHybridMap = GoogleEarthHybridMapProvider.Instance;

        /// <summary>
        /// Google地图地形图(地球)
        /// </summary>
        public static readonly GoogleEarthTerrainMapProvider GoogleEarthTerrainMap = GoogleEarthTerrainMapProvider.Instance;

        /// <summary>
        /// 谷歌街道图
        /// </summary>
        public static readonly GoogleMapProvider GoogleMap = GoogleMapProvider.Instance;

        /// <summary>
        /// 谷歌卫星图混合(无国界)
        /// </summary>
        public static readonly GoogleSatelliteMapProvider GoogleSatelliteMap = GoogleSatelliteMapProvider.Instance;

        /// <summary>
        /// 谷歌卫星混合图
        /// </summary>
        public static readonly GoogleHybridMapProvider GoogleHybridMap = GoogleHybridMapProvider.Instance;

        /// <summary>
        /// 谷歌地形图
        /// </summary>
        public static readonly GoogleTerrainMapProvider GoogleTerrainMap = GoogleTerrainMapProvider.Instance;

        /// <summary>
        /// 谷歌中国地图
        /// </summary>
        public static readonly GoogleChinaMapProvider GoogleChinaMap = GoogleChinaMapProvider.Instance;

        /// <summary>
        /// 百度三维地图
        /// </summary>
        public static readonly Baidu3DMapProvider Baidu3DMap = Baidu3DMapProvider.Instance;

        /// <summary>
        /// 谷歌中国卫星图
        /// </summary>
        public static readonly GoogleChinaSatelliteMapProvider GoogleChinaSatelliteMap = GoogleChinaSatelliteMapProvider.Instance;

        /// <summary>
        /// 谷歌中国卫星混合图
        /// </summary>
        public static readonly GoogleChinaHybridMapProvider GoogleChinaHybridMap = GoogleChinaHybridMapProvider.Instance;

        /// <summary>
        /// 谷歌中国地形图(大图)
        /// </summary>
        public static readonly GoogleChinaTerrainBigMapProvider GoogleChinaTerrainBigMap = GoogleChinaTerrainBigMapProvider.Instance;

        /// <summary>
        /// 谷歌夜间地图
        /// </summary>
        public static readonly GoogleNightMapProvider GoogleNightMap = GoogleNightMapProvider.Instance;

        /// <summary>
        /// 谷歌夜间地图(混合)
        /// </summary>
        public static readonly GoogleNightHybridMapProvider GoogleNightHybridMap = GoogleNightHybridMapProvider.Instance;

        /// <summary>
        /// 谷歌中国风格-主题图(红色)
        /// </summary>
        public static readonly GoogleChinaStyleRedMapProvider GoogleChinaStyleRedMap = GoogleChinaStyleRedMapProvider.Instance;

        /// <summary>
        /// 谷歌中国风格-主题图(蓝色)
        /// </summary>
        public static readonly GoogleChinaStyleBlueMapProvider GoogleChinaStyleBlueMap = GoogleChinaStyleBlueMapProvider.Instance;

        /// <summary>
        /// 天地图(全球)影像图(带注记3857下载)
        /// </summary>
        public static readonly TiandituMapProviderWithAnno3857 TiandituMap3857 = TiandituMapProviderWithAnno3857.Instance;

        /// <summary>
        /// 天地图(全球)影像图(3857下载)
        /// </summary>
        public static readonly TiandituMapProvider3857 TiandituMapNoAnno3857 = TiandituMapProvider3857.Instance;

        /// <summary>
        /// 天地图注记图(3857下载)
        /// </summary>
        public static readonly TiandituAnnoMapProvider3857 TiandituAnnoMap3857 = TiandituAnnoMapProvider3857.Instance;

        /// <summary>
        /// 天地图卫星图(3857下载)
        /// </summary>
        public static readonly TiandituSatelliteMapProvider3857 TiandituSatelliteMap3857 = TiandituSatelliteMapProvider3857.Instance;

        /// <summary>
        /// 天地图地形图带注记(3857下载)
        /// </summary>
        public static readonly TiandituTerrainMapProviderWithAnno3857 TiandituTerrainMap3857 = TiandituTerrainMapProviderWithAnno3857.Instance;

        /// <summary>
        /// 天地图地形图(无注记 3857下载)
        /// </summary>
        public static readonly TiandituTerrainMapProvider3857 TiandituTerrainMapNoAnno3857 = TiandituTerrainMapProvider3857.Instance;

        /// <summary>
        /// 天地图卫星混合带注记(3857下载)
        /// </summary>
        public static readonly TiandituSatelliteMapProviderWithAnno3857 TiandituHybridMap3857 = TiandituSatelliteMapProviderWithAnno3857.Instance;

        /// <summary>
        /// 天地图影像水系(无注记 3857下载)
        /// </summary>
        public static readonly TiandituWaterMapProvider3857 TiandituWaterMap3857 = TiandituWaterMapProvider3857.Instance;

        /// <summary>
        /// 天地图影像水系(无注记 4326下载)
        /// </summary>
        public static readonly TiandituWaterMapProvider4326 TiandituWaterMap4326 = TiandituWaterMapProvider4326.Instance;

        /// <summary>
        /// 天地图道路(3857下载)
        /// </summary>
        public static readonly TiandituRoadMapProvider3857 TiandituRoadMap3857 = TiandituRoadMapProvider3857.Instance;

        /// <summary>
        /// 天地图道路(4326下载)
        /// </summary>
        public static readonly TiandituRoadMapProvider4326 TiandituRoadMap4326 = TiandituRoadMapProvider4326.Instance;

        /// <summary>
        /// 天地图(全球)影像图(带注记4326下载)
        /// </summary>
        public static readonly TiandituMapProviderWithAnno4326 TiandituMap4326 = TiandituMapProviderWithAnno4326.Instance;

        /// <summary>
        /// 天地图(全球)影像图(4326下载)
        /// </summary>
        public static readonly TiandituMapProvider4326 TiandituMapNoAnno4326 = TiandituMapProvider4326.Instance;

        /// <summary>
        /// 天地图注记图(4326下载)
        /// </summary>
        public static readonly TiandituAnnoMapProvider4326 TiandituAnnoMap4326 = TiandituAnnoMapProvider4326.Instance;

        /// <summary>
        /// 天地图卫星图(4326下载)
        /// </summary>
        public static readonly TiandituSatelliteMapProvider4326 TiandituSatelliteMap4326 = TiandituSatelliteMapProvider4326.Instance;

        /// <summary>
        /// 天地图地形图带注记(4326下载)
        /// </summary>
        public static readonly TiandituTerrainMapProviderWithAnno4326 TiandituTerrainMap4326 = TiandituTerrainMapProviderWithAnno4326.Instance;

        /// <summary>
        /// 天地图地形图(无注记 4326下载)
        /// </summary>
        public static readonly TiandituTerrainMapProvider4326 TiandituTerrainMapNoAnno4326 = TiandituTerrainMapProvider4326.Instance;

        /// <summary>
        /// 天地图卫星混合带注记(4326下载)
        /// </summary>
        public static readonly TiandituSatelliteMapProviderWithAnno4326 TiandituHybridMap4326 = TiandituSatelliteMapProviderWithAnno4326.Instance;


        /// <summary>
        /// 高德地图
        /// </summary>
        public static readonly AMapProvider AMap = AMapProvider.Instance;

        /// <summary>
        /// 高德地图Big
        /// </summary>
        public static readonly ABigMapProvider ABigMap = ABigMapProvider.Instance;

        /// <summary>
        /// 高德卫星混合图
        /// </summary>
        public static readonly ASatelliteMapProvider ASatelliteMap = ASatelliteMapProvider.Instance;

        /// <summary>
        /// 高德地图卫星混合地图
        /// </summary>
        public static readonly AHybridMapProvider AHybridMap = AHybridMapProvider.Instance;

        /// <summary>
        /// 高德实时路况图(不带Anno)
        /// </summary>
        public static readonly ARoadMapNoAnnoProvider ARoadMapNoAnno = ARoadMapNoAnnoProvider.Instance;

        /// <summary>
        /// 高德实时路况图(带Anno)
        /// </summary>
        public static readonly ARoadMapProvider ARoadMap = ARoadMapProvider.Instance;

        /// <summary>
        /// 高德建筑物Data地图
        /// </summary>
        public static readonly AMapBuildingDataProvider AMapBuildingData=AMapBuildingDataProvider.Instance;


        /// <summary>
        /// ArcGIS地图
        /// </summary>
        public static readonly ArcGISMapProvider ArcGISMap = ArcGISMapProvider.Instance;

        /// <summary>
        /// ArcGIS暖色地图
        /// </summary>
        public static readonly ArcGISWarmMapProvider ArcGISWarmMap = ArcGISWarmMapProvider.Instance;

        /// <summary>
        /// ArcGIS灰色地图
        /// </summary>
        public static readonly ArcGISGrayMapProvider ArcGISGrayMap = ArcGISGrayMapProvider.Instance;

        /// <summary>
        /// ArcGIS紫蓝色地图
        /// </summary>
        public static readonly ArcGISPurplishBlueMapProvider ArcGISPurplishBlueMap = ArcGISPurplishBlueMapProvider.Instance;

        /// <summary>
        /// ArcGIS卫星地图
        /// </summary>
        public static readonly ArcGISSatelliteMapProvider ArcGISSatelliteMap = ArcGISSatelliteMapProvider.Instance;

        /// <summary>
        /// ArcGIS混合地图
        /// </summary>
        public static readonly ArcGISHybridMapProvider ArcGISHybridMap = ArcGISHybridMapProvider.Instance;


        /// <summary>
        /// 搜搜地图
        /// </summary>
        public static readonly SoSoMapProvider SoSoMap = SoSoMapProvider.Instance;

        /// <summary>
        /// 搜搜地图(卫星图)
        /// </summary>
        public static readonly SoSoSatelliteMapProvider SoSoSatelliteMap = SoSoSatelliteMapProvider.Instance;

        /// <summary>
        /// 搜搜地图(卫星混合图)
        /// </summary>
        public static readonly SoSoHybridMapProvider SoSoHybridMap = SoSoHybridMapProvider.Instance;

        /// <summary>
        /// 搜搜地图(地形图，只有3级)
        /// </summary>
        public static readonly SoSoTerrainMapWithAnnoProvider SoSoTerrainWithAnnoMap = Hidden(() => SoSoTerrainMapWithAnnoProvider.Instance);

        /// <summary>
        /// 搜搜地图(地形图(无注记))
        /// </summary>
        public static readonly SoSoTerrainMapProvider SoSoTerrainMap = Hidden(() => SoSoTerrainMapProvider.Instance);


        /// <summary>
        /// 开源街道图
        /// </summary>
        public static readonly OpenStreetMapProvider OpenStreetMap = OpenStreetMapProvider.Instance;

        /// <summary>
        /// 开放循环地图
        /// </summary>
        public static readonly OpenCycleMapProvider OpenCycleMap = OpenCycleMapProvider.Instance;

        /// <summary>
        /// 雅虎街道图
        /// </summary>
        public static readonly YahooMapProvider YahooMap = YahooMapProvider.Instance;

        /// <summary>
        /// 海图数据
        /// </summary>
        public static readonly SeaMapProvider SeaMap = SeaMapProvider.Instance;

        /// <summary>
        /// 船舶图瓦片数据
        /// </summary>
        public static readonly ShipMapProvider ShipMap = ShipMapProvider.Instance;

        /// <summary>
        /// AIS高级航海图
        /// </summary>
        public static readonly AISSeniorSeaMapProvider AISSeniorSeaMap = Hidden(() => AISSeniorSeaMapProvider.Instance);

        /// <summary>
        /// 船讯网图
        /// </summary>
        public static readonly DALNOFENMapProvider DALNOFENMap = DALNOFENMapProvider.Instance;


        /// <summary>
        /// NASA全球水平辐照量
        /// </summary>
        public static readonly GlobalHorizontalMapProvider GlobalHorizontalMap = GlobalHorizontalMapProvider.Instance;

        /// <summary>
        /// NASA全球法向直射辐照量
        /// </summary>
        public static readonly DirectNormalMapProvider DirectNormalMap = DirectNormalMapProvider.Instance;

        /// <summary>
        /// NASA温度图2m
        /// </summary>
        public static readonly TemperatureMapProvider TemperatureMap = TemperatureMapProvider.Instance;

        /// <summary>
        /// NASA(全球陆地和海洋地貌地形对比)地形图
        /// </summary>
        public static readonly TerrainMapProvider TerrainMap = TerrainMapProvider.Instance;

        /// <summary>
        /// NASA(真彩色物理地形)地景图
        /// </summary>
        public static readonly LandscapeMapProvider LandscapeMap = LandscapeMapProvider.Instance;

        /// <summary>
        /// NASA(美国网格人口)人口数
        /// </summary>
        public static readonly PopulationMapProvider PopulationMap = PopulationMapProvider.Instance;

        /// <summary>
        /// (行政区润瓷线)行政区边界
        /// </summary>
        public static readonly AdministrativeDivisionBoundaryLineMapProvider AdministrativeDivisionBoundaryLineMap = AdministrativeDivisionBoundaryLineMapProvider.Instance;

        /// <summary>
        /// 行政区划注记
        /// </summary>
        public static readonly AdministrativeDivisionLabelMapProvider AdministrativeDivisionLabelMap = AdministrativeDivisionLabelMapProvider.Instance;

        /// <summary>
        /// 行政区划边界和注记
        /// </summary>
        public static readonly AdministrativeDivisionBoundaryAndLabelMapProvider AdministrativeDivisionBoundaryAndLabelMap = AdministrativeDivisionBoundaryAndLabelMapProvider.Instance;

        /// <summary>
        /// 世界水系
        /// </summary>
        public static readonly WorldHydroMapProvider WorldHydroMap = WorldHydroMapProvider.Instance;

        /// <summary>
        /// 火星
        /// </summary>
        public static readonly MarsMapProvider MarsMap = MarsMapProvider.Instance;


        /// <summary>
        /// MapBox卫星谷歌投影图
        /// </summary>
        public static readonly MapboxSatelliteMapProvider MapboxSatelliteMap = MapboxSatelliteMapProvider.Instance;

        /// <summary>
        /// GeoVIS地球
        /// </summary>
        public static readonly GeoVisEarthMapProvider GeoVisEarthMap = GeoVisEarthMapProvider.Instance;

        /// <summary>
        /// GeoVIS地球混合图
        /// </summary>
        public static readonly GeoVisEarthHybridMapProvider GeoVisEarthHybridMap = GeoVisEarthHybridMapProvider.Instance;



        /// <summary>
        /// E都市安吉地图
        /// </summary>
        public static readonly SelvaNorAnjiMapProvider SelvaNorAnjiMap = SelvaNorAnjiMapProvider.Instance;

        /// <summary>
        /// E都市德清地图
        /// </summary>
        public static readonly SelvaNorDeqingMapProvider SelvaNorDeqingMap = SelvaNorDeqingMapProvider.Instance;

        /// <summary>
        /// E都市东阳地图
        /// </summary>
        public static readonly SelvaNorDongyangMapProvider SelvaNorDongyangMap = SelvaNorDongyangMapProvider.Instance;

        /// <summary>
        /// E都市富阳地图
        /// </summary>
        public static readonly SelvaNorFuyangMapProvider SelvaNorFuyangMap = SelvaNorFuyangMapProvider.Instance;

        /// <summary>
        /// E都市建德地图
        /// </summary>
        public static readonly SelvaNorJiandeMapProvider SelvaNorJiandeMap = SelvaNorJiandeMapProvider.Instance;

        /// <summary>
        /// E都市嘉兴地图
        /// </summary>
        public static readonly SelvaNorJiaxingMapProvider SelvaNorJiaxingMap = SelvaNorJiaxingMapProvider.Instance;

        /// <summary>
        /// E都市缙云地图
        /// </summary>
        public static readonly SelvaNorJinyunMapProvider SelvaNorJinyunMap = SelvaNorJinyunMapProvider.Instance;

        /// <summary>
        /// E都市柯桥地图
        /// </summary>
        public static readonly SelvaNorKeqiaoMapProvider SelvaNorKeqiaoMap = SelvaNorKeqiaoMapProvider.Instance;

        /// <summary>
        /// E都市临安地图
        /// </summary>
        public static readonly SelvaNorLinanMapProvider SelvaNorLinanMap = SelvaNorLinanMapProvider.Instance;

        /// <summary>
        /// E都市上虞地图
        /// </summary>
        public static readonly SelvaNorShangyuMapProvider SelvaNorShangyuMap = SelvaNorShangyuMapProvider.Instance;

        /// <summary>
        /// E都市永康地图
        /// </summary>
        public static readonly SelvaNorYongkangMapProvider SelvaNorYongkangMap = SelvaNorYongkangMapProvider.Instance;

        /// <summary>
        /// E都市北京地图
        /// </summary>
        public static readonly SelvaNorBeijingMapProvider SelvaNorBeijingMap = SelvaNorBeijingMapProvider.Instance;

        /// <summary>
        /// E都市天津地图
        /// </summary>
        public static readonly SelvaNorTianjinMapProvider SelvaNorTianjinMap = SelvaNorTianjinMapProvider.Instance;

        /// <summary>
        /// E都市上海地图
        /// </summary>
        public static readonly SelvaNorShanghaiMapProvider SelvaNorShanghaiMap = SelvaNorShanghaiMapProvider.Instance;

        /// <summary>
        /// E都市杭州地图
        /// </summary>
        public static readonly SelvaNorHangzhouMapProvider SelvaNorHangzhouMap = SelvaNorHangzhouMapProvider.Instance;

        /// <summary>
        /// E都市深圳地图
        /// </summary>
        public static readonly SelvaNorShenzhenMapProvider SelvaNorShenzhenMap = SelvaNorShenzhenMapProvider.Instance;

        /// <summary>
        /// E都市厦门地图
        /// </summary>
        public static readonly SelvaNorXiamenMapProvider SelvaNorXiamenMap = SelvaNorXiamenMapProvider.Instance;

        /// <summary>
        /// E都市武汉地图
        /// </summary>
        public static readonly SelvaNorWuhanMapProvider SelvaNorWuhanMap = SelvaNorWuhanMapProvider.Instance;

        /// <summary>
        /// E都市包头地图
        /// </summary>
        public static readonly SelvaNorBaotouMapProvider SelvaNorBaotouMap = SelvaNorBaotouMapProvider.Instance;

        /// <summary>
        /// E都市长春地图
        /// </summary>
        public static readonly SelvaNorChangchunMapProvider SelvaNorChangchunMap = SelvaNorChangchunMapProvider.Instance;

        /// <summary>
        /// E都市成都地图
        /// </summary>
        public static readonly SelvaNorChengduMapProvider SelvaNorChengduMap = SelvaNorChengduMapProvider.Instance;

        /// <summary>
        /// E都市大连地图
        /// </summary>
        public static readonly SelvaNorDalianMapProvider SelvaNorDalianMap = SelvaNorDalianMapProvider.Instance;

        /// <summary>
        /// E都市呼和浩特地图
        /// </summary>
        public static readonly SelvaNorHuhehaoteMapProvider SelvaNorHuhehaoteMap = SelvaNorHuhehaoteMapProvider.Instance;

        /// <summary>
        /// E都市南昌地图
        /// </summary>
        public static readonly SelvaNorNanchangMapProvider SelvaNorNanchangMap = SelvaNorNanchangMapProvider.Instance;

        /// <summary>
        /// E都市南京地图
        /// </summary>
        public static readonly SelvaNorNanjingMapProvider SelvaNorNanjingMap = SelvaNorNanjingMapProvider.Instance;

        /// <summary>
        /// E都市乌鲁木齐地图
        /// </summary>
        public static readonly SelvaNorWulumuqiMapProvider SelvaNorWulumuqiMap = SelvaNorWulumuqiMapProvider.Instance;

        /// <summary>
        /// E都市济南地图
        /// </summary>
        public static readonly SelvaNorJinanMapProvider SelvaNorJinanMap = SelvaNorJinanMapProvider.Instance;

        /// <summary>
        /// E都市福州地图
        /// </summary>
        public static readonly SelvaNorFuzhouMapProvider SelvaNorFuzhouMap = SelvaNorFuzhouMapProvider.Instance;

        /// <summary>
        /// E都市汉中地图
        /// </summary>
        public static readonly SelvaNorHanzhongMapProvider SelvaNorHanzhongMap = SelvaNorHanzhongMapProvider.Instance;

        /// <summary>
        /// E都市惠州地图
        /// </summary>
        public static readonly SelvaNorHuizhouMapProvider SelvaNorHuizhouMap = SelvaNorHuizhouMapProvider.Instance;

        /// <summary>
        /// E都市湖州地图
        /// </summary>
        public static readonly SelvaNorHuzhouMapProvider SelvaNorHuzhouMap = SelvaNorHuzhouMapProvider.Instance;

        /// <summary>
        /// E都市晋中地图
        /// </summary>
        public static readonly SelvaNorJinzhongMapProvider SelvaNorJinzhongMap = SelvaNorJinzhongMapProvider.Instance;

        /// <summary>
        /// E都市丽江地图
        /// </summary>
        public static readonly SelvaNorLijiangMapProvider SelvaNorLijiangMap = SelvaNorLijiangMapProvider.Instance;

        /// <summary>
        /// E都市抚顺地图
        /// </summary>
        public static readonly SelvaNorFushunMapProvider SelvaNorFushunMap = SelvaNorFushunMapProvider.Instance;

        /// <summary>
        /// E都市南充地图
        /// </summary>
        public static readonly SelvaNorNanchongMapProvider SelvaNorNanchongMap = SelvaNorNanchongMapProvider.Instance;

        /// <summary>
        /// E都市张家界地图
        /// </summary>
        public static readonly SelvaNorZhangjiajieMapProvider SelvaNorZhangjiajieMap = SelvaNorZhangjiajieMapProvider.Instance;

        /// <summary>
        /// E都市荆州地图
        /// </summary>
        public static readonly SelvaNorJingzhouMapProvider SelvaNorJingzhouMap = SelvaNorJingzhouMapProvider.Instance;

        /// <summary>
        /// E都市荆门地图
        /// </summary>
        public static readonly SelvaNorJingmenMapProvider SelvaNorJingmenMap = SelvaNorJingmenMapProvider.Instance;

        /// <summary>
        /// E都市柳州地图
        /// </summary>
        public static readonly SelvaNorLiuzhouMapProvider SelvaNorLiuzhouMap = SelvaNorLiuzhouMapProvider.Instance;

        /// <summary>
        /// E都市桂林地图
        /// </summary>
        public static readonly SelvaNorGuilinMapProvider SelvaNorGuilinMap = SelvaNorGuilinMapProvider.Instance;

        /// <summary>
        /// E都市南通地图
        /// </summary>
        public static readonly SelvaNorNantongMapProvider SelvaNorNantongMap = SelvaNorNantongMapProvider.Instance;

        /// <summary>
        /// E都市潮州地图
        /// </summary>
        public static readonly SelvaNorChaozhouMapProvider SelvaNorChaozhouMap = SelvaNorChaozhouMapProvider.Instance;

        /// <summary>
        /// E都市金华地图
        /// </summary>
        public static readonly SelvaNorJinhuaMapProvider SelvaNorJinhuaMap = SelvaNorJinhuaMapProvider.Instance;

        /// <summary>
        /// E都市秦皇岛市地图
        /// </summary>
        public static readonly SelvaNorQinhuangdaoMapProvider SelvaNorQinhuangdaoMap = SelvaNorQinhuangdaoMapProvider.Instance;

        /// <summary>
        /// E都市衢州地图
        /// </summary>
        public static readonly SelvaNorQuzhouMapProvider SelvaNorQuzhouMap = SelvaNorQuzhouMapProvider.Instance;

        /// <summary>
        /// E都市绍兴地图
        /// </summary>
        public static readonly SelvaNorShaoxingMapProvider SelvaNorShaoxingMap = SelvaNorShaoxingMapProvider.Instance;

        /// <summary>
        /// E都市承德地图
        /// </summary>
        public static readonly SelvaNorChengdeMapProvider SelvaNorChengdeMap = SelvaNorChengdeMapProvider.Instance;

        /// <summary>
        /// E都市广州地图
        /// </summary>
        public static readonly SelvaNorGuangzhouMapProvider SelvaNorGuangzhouMap = SelvaNorGuangzhouMapProvider.Instance;

        /// <summary>
        /// E都市哈尔滨地图
        /// </summary>
        public static readonly SelvaNorHarbinMapProvider SelvaNorHarbinMap = SelvaNorHarbinMapProvider.Instance;

        /// <summary>
        /// E都市石家庄地图
        /// </summary>
        public static readonly SelvaNorShijiazhuangMapProvider SelvaNorShijiazhuangMap = SelvaNorShijiazhuangMapProvider.Instance;

        /// <summary>
        /// E都市贵阳地图
        /// </summary>
        public static readonly SelvaNorGuiyangMapProvider SelvaNorGuiyangMap = SelvaNorGuiyangMapProvider.Instance;

        /// <summary>
        /// E都市西安市地图
        /// </summary>
        public static readonly SelvaNorXianMapProvider SelvaNorXianMap = SelvaNorXianMapProvider.Instance;

        /// <summary>
        /// E都市郑州地图
        /// </summary>
        public static readonly SelvaNorZhengzhouMapProvider SelvaNorZhengzhouMap = SelvaNorZhengzhouMapProvider.Instance;

        /// <summary>
        /// E都市洛阳地图
        /// </summary>
        public static readonly SelvaNorLuoyangMapProvider SelvaNorLuoyangMap = SelvaNorLuoyangMapProvider.Instance;

        /// <summary>
        /// E都市长沙地图
        /// </summary>
        public static readonly SelvaNorChangshaMapProvider SelvaNorChangshaMap = SelvaNorChangshaMapProvider.Instance;

        /// <summary>
        /// E都市苏州地图
        /// </summary>
        public static readonly SelvaNorSuzhouMapProvider SelvaNorSuzhouMap = SelvaNorSuzhouMapProvider.Instance;

        /// <summary>
        /// E都市合肥地图
        /// </summary>
        public static readonly SelvaNorHefeiMapProvider SelvaNorHefeiMap = SelvaNorHefeiMapProvider.Instance;

        /// <summary>
        /// E都市重庆地图
        /// </summary>
        public static readonly SelvaNorChongqingMapProvider SelvaNorChongqingMap = SelvaNorChongqingMapProvider.Instance;

        /// <summary>
        /// E都市宁波地图
        /// </summary>
        public static readonly SelvaNorNingboMapProvider SelvaNorNingboMap = SelvaNorNingboMapProvider.Instance;

        /// <summary>
        /// E都市青岛地图
        /// </summary>
        public static readonly SelvaNorQingdaoMapProvider SelvaNorQingdaoMap = SelvaNorQingdaoMapProvider.Instance;

        /// <summary>
        /// E都市昆明地图
        /// </summary>
        public static readonly SelvaNorKunmingMapProvider SelvaNorKunmingMap = SelvaNorKunmingMapProvider.Instance;

        /// <summary>
        /// E都市沈阳市地图
        /// </summary>
        public static readonly SelvaNorShenyangMapProvider SelvaNorShenyangMap = SelvaNorShenyangMapProvider.Instance;

        /// <summary>
        /// E都市银川地图
        /// </summary>
        public static readonly SelvaNorYinchuanMapProvider SelvaNorYinchuanMap = SelvaNorYinchuanMapProvider.Instance;

        /// <summary>
        /// E都市三亚地图
        /// </summary>
        public static readonly SelvaNorSanyaMapProvider SelvaNorSanyaMap = SelvaNorSanyaMapProvider.Instance;

        /// <summary>
        /// E都市扬州地图
        /// </summary>
        public static readonly SelvaNorYangzhouMapProvider SelvaNorYangzhouMap = SelvaNorYangzhouMapProvider.Instance;

        /// <summary>
        /// E都市绵阳地图
        /// </summary>
        public static readonly SelvaNorMianyangMapProvider SelvaNorMianyangMap = SelvaNorMianyangMapProvider.Instance;

        /// <summary>
        /// E都市泉州地图
        /// </summary>
        public static readonly SelvaNorQuanzhouMapProvider SelvaNorQuanzhouMap = SelvaNorQuanzhouMapProvider.Instance;

        /// <summary>
        /// E都市芜湖地图
        /// </summary>
        public static readonly SelvaNorWuhuMapProvider SelvaNorWuhuMap = SelvaNorWuhuMapProvider.Instance;

        /// <summary>
        /// E都市莆田地图
        /// </summary>
        public static readonly SelvaNorPutianMapProvider SelvaNorPutianMap = SelvaNorPutianMapProvider.Instance;

        /// <summary>
        /// E都市丽水地图
        /// </summary>
        public static readonly SelvaNorLishuiMapProvider SelvaNorLishuiMap = SelvaNorLishuiMapProvider.Instance;

        /// <summary>
        /// E都市安康地图
        /// </summary>
        public static readonly SelvaNorAnkangMapProvider SelvaNorAnkangMap = SelvaNorAnkangMapProvider.Instance;

        /// <summary>
        /// E都市朔州地图
        /// </summary>
        public static readonly SelvaNorShuozhouMapProvider SelvaNorShuozhouMap = SelvaNorShuozhouMapProvider.Instance;

        /// <summary>
        /// E都市临汾地图
        /// </summary>
        public static readonly SelvaNorLinfenMapProvider SelvaNorLinfenMap = SelvaNorLinfenMapProvider.Instance;

        /// <summary>
        /// E都市鄂尔多斯地图
        /// </summary>
        public static readonly SelvaNorEerduosiMapProvider SelvaNorEerduosiMap = SelvaNorEerduosiMapProvider.Instance;

        /// <summary>
        /// E都市赤峰地图
        /// </summary>
        public static readonly SelvaNorChifengMapProvider SelvaNorChifengMap = SelvaNorChifengMapProvider.Instance;

        /// <summary>
        /// E都市丹东地图
        /// </summary>
        public static readonly SelvaNorDandongMapProvider SelvaNorDandongMap = SelvaNorDandongMapProvider.Instance;

        /// <summary>
        /// E都市徐州地图
        /// </summary>
        public static readonly SelvaNorXuzhouMapProvider SelvaNorXuzhouMap = SelvaNorXuzhouMapProvider.Instance;

        /// <summary>
        /// E都市咸宁地图
        /// </summary>
        public static readonly SelvaNorXianningMapProvider SelvaNorXianningMap = SelvaNorXianningMapProvider.Instance;

        /// <summary>
        /// E都市驻马店地图
        /// </summary>
        public static readonly SelvaNorZhumadianMapProvider SelvaNorZhumadianMap = SelvaNorZhumadianMapProvider.Instance;

        /// <summary>
        /// E都市襄阳地图
        /// </summary>
        public static readonly SelvaNorXiangyangMapProvider SelvaNorXiangyangMap = SelvaNorXiangyangMapProvider.Instance;

        /// <summary>
        /// E都市随州地图
        /// </summary>
        public static readonly SelvaNorSuizhouMapProvider SelvaNorSuizhouMap = SelvaNorSuizhouMapProvider.Instance;

        /// <summary>
        /// E都市恩施地图
        /// </summary>
        public static readonly SelvaNorEnshiMapProvider SelvaNorEnshiMap = SelvaNorEnshiMapProvider.Instance;

        /// <summary>
        /// E都市黄石地图
        /// </summary>
        public static readonly SelvaNorHuangshiMapProvider SelvaNorHuangshiMap = SelvaNorHuangshiMapProvider.Instance;

        /// <summary>
        /// E都市安阳地图
        /// </summary>
        public static readonly SelvaNorAnyangMapProvider SelvaNorAnyangMap = SelvaNorAnyangMapProvider.Instance;

        /// <summary>
        /// E都市商丘地图
        /// </summary>
        public static readonly SelvaNorShangqiuMapProvider SelvaNorShangqiuMap = SelvaNorShangqiuMapProvider.Instance;

        /// <summary>
        /// E都市泸州地图
        /// </summary>
        public static readonly SelvaNorLuzhouMapProvider SelvaNorLuzhouMap = SelvaNorLuzhouMapProvider.Instance;

        /// <summary>
        /// E都市新乡地图
        /// </summary>
        public static readonly SelvaNorXinxiangMapProvider SelvaNorXinxiangMap = SelvaNorXinxiangMapProvider.Instance;

        /// <summary>
        /// E都市濮阳地图
        /// </summary>
        public static readonly SelvaNorPuyangMapProvider SelvaNorPuyangMap = SelvaNorPuyangMapProvider.Instance;

        /// <summary>
        /// E都市榆林地图
        /// </summary>
        public static readonly SelvaNorYulinMapProvider SelvaNorYulinMap = SelvaNorYulinMapProvider.Instance;

        /// <summary>
        /// E都市阳泉地图
        /// </summary>
        public static readonly SelvaNorYangquanMapProvider SelvaNorYangquanMap = SelvaNorYangquanMapProvider.Instance;

        /// <summary>
        /// E都市九江地图
        /// </summary>
        public static readonly SelvaNorJiujiangMapProvider SelvaNorJiujiangMap = SelvaNorJiujiangMapProvider.Instance;

        /// <summary>
        /// E都市宣城地图
        /// </summary>
        public static readonly SelvaNorXuanchengMapProvider SelvaNorXuanchengMap = SelvaNorXuanchengMapProvider.Instance;

        /// <summary>
        /// E都市廊坊地图
        /// </summary>
        public static readonly SelvaNorLangfangMapProvider SelvaNorLangfangMap = SelvaNorLangfangMapProvider.Instance;

        /// <summary>
        /// E都市锦州地图
        /// </summary>
        public static readonly SelvaNorJinzhouMapProvider SelvaNorJinzhouMap = SelvaNorJinzhouMapProvider.Instance;

        /// <summary>
        /// E都市常州地图
        /// </summary>
        public static readonly SelvaNorChangzhouMapProvider SelvaNorChangzhouMap = SelvaNorChangzhouMapProvider.Instance;

        /// <summary>
        /// E都市日照地图
        /// </summary>
        public static readonly SelvaNorRizhaoMapProvider SelvaNorRizhaoMap = SelvaNorRizhaoMapProvider.Instance;

        /// <summary>
        /// E都市淄博地图
        /// </summary>
        public static readonly SelvaNorZiboMapProvider SelvaNorZiboMap = SelvaNorZiboMapProvider.Instance;

        /// <summary>
        /// E都市东营地图
        /// </summary>
        public static readonly SelvaNorDongyingMapProvider SelvaNorDongyingMap = SelvaNorDongyingMapProvider.Instance;

        /// <summary>
        /// E都市济宁地图
        /// </summary>
        public static readonly SelvaNorJiningMapProvider SelvaNorJiningMap = SelvaNorJiningMapProvider.Instance;

        /// <summary>
        /// E都市威海地图
        /// </summary>
        public static readonly SelvaNorWeihaiMapProvider SelvaNorWeihaiMap = SelvaNorWeihaiMapProvider.Instance;

        /// <summary>
        /// E都市临沂地图
        /// </summary>
        public static readonly SelvaNorLinyiMapProvider SelvaNorLinyiMap = SelvaNorLinyiMapProvider.Instance;

        /// <summary>
        /// E都市韶关地图
        /// </summary>
        public static readonly SelvaNorShaoguanMapProvider SelvaNorShaoguanMap = SelvaNorShaoguanMapProvider.Instance;

        /// <summary>
        /// E都市沧州地图
        /// </summary>
        public static readonly SelvaNorCangzhouMapProvider SelvaNorCangzhouMap = SelvaNorCangzhouMapProvider.Instance;

        /// <summary>
        /// E都市连云港地图
        /// </summary>
        public static readonly SelvaNorLianyungangMapProvider SelvaNorLianyungangMap = SelvaNorLianyungangMapProvider.Instance;

        /// <summary>
        /// E都市盐城地图
        /// </summary>
        public static readonly SelvaNorYanchengMapProvider SelvaNorYanchengMap = SelvaNorYanchengMapProvider.Instance;

        /// <summary>
        /// E都市无锡地图
        /// </summary>
        public static readonly SelvaNorWuxiMapProvider SelvaNorWuxiMap = SelvaNorWuxiMapProvider.Instance;

        /// <summary>
        /// E都市肇庆地图
        /// </summary>
        public static readonly SelvaNorZhaoqingMapProvider SelvaNorZhaoqingMap = SelvaNorZhaoqingMapProvider.Instance;

        /// <summary>
        /// E都市宜宾地图
        /// </summary>
        public static readonly SelvaNorYibinMapProvider SelvaNorYibinMap = SelvaNorYibinMapProvider.Instance;

        /// <summary>
        /// E都市遂宁地图
        /// </summary>
        public static readonly SelvaNorSuiningMapProvider SelvaNorSuiningMap = SelvaNorSuiningMapProvider.Instance;

        /// <summary>
        /// E都市定西地图
        /// </summary>
        public static readonly SelvaNorDingxiMapProvider SelvaNorDingxiMap = SelvaNorDingxiMapProvider.Instance;

        /// <summary>
        /// E都市云浮地图
        /// </summary>
        public static readonly SelvaNorYunfuMapProvider SelvaNorYunfuMap = SelvaNorYunfuMapProvider.Instance;

        /// <summary>
        /// E都市平凉地图
        /// </summary>
        public static readonly SelvaNorPingliangMapProvider SelvaNorPingliangMap = SelvaNorPingliangMapProvider.Instance;

        /// <summary>
        /// E都市黄山地图
        /// </summary>
        public static readonly SelvaNorHuangshanMapProvider SelvaNorHuangshanMap = SelvaNorHuangshanMapProvider.Instance;

        /// <summary>
        /// E都市马鞍山地图
        /// </summary>
        public static readonly SelvaNorMaanshanMapProvider SelvaNorMaanshanMap = SelvaNorMaanshanMapProvider.Instance;

        /// <summary>
        /// E都市鹤岗地图
        /// </summary>
        public static readonly SelvaNorHegangMapProvider SelvaNorHegangMap = SelvaNorHegangMapProvider.Instance;

        /// <summary>
        /// E都市郴州地图
        /// </summary>
        public static readonly SelvaNorChenzhouMapProvider SelvaNorChenzhouMap = SelvaNorChenzhouMapProvider.Instance;

        /// <summary>
        /// E都市宜昌地图
        /// </summary>
        public static readonly SelvaNorYichangMapProvider SelvaNorYichangMap = SelvaNorYichangMapProvider.Instance;

        /// <summary>
        /// E都市来宾地图
        /// </summary>
        public static readonly SelvaNorLaibinMapProvider SelvaNorLaibinMap = SelvaNorLaibinMapProvider.Instance;

        #endregion


        #region --  静态构造函数，创建 map 的集合

        /// <summary>
        /// Filled once by the static constructor and never rebuilt. Providers cannot be added or
        /// removed after startup through this class.
        /// </summary>
        static List<GalbeRoProvider> _list;

        /// <summary>
        /// Key is the provider's Id. Every entry in _list appears here exactly once.
        /// </summary>
        static Dictionary<Guid, GalbeRoProvider> _GUIDS;
        /// <summary>
        /// Key is the provider's DbId. Every entry in _list appears here exactly once.
        /// </summary>
        static Dictionary<int, GalbeRoProvider> _DbIDS;

        /// <summary>
        /// 静态构造函数，创建 map 的集合
        /// </summary>
        static GalbeRoProviders()
        {
            // This runs once, before the first access to any static member. Every public provider
            // field above is initialized in the static field initializers, which in C# run ahead
            // of this constructor body, so their values are already set when the loop reads them.
            _list = new List<GalbeRoProvider>();

            // Type.GetFields() with no binding flags returns only public fields, static and
            // instance alike, so the private static dictionaries and the list are not picked up
            // here. Any provider meant to appear in the catalogue must be declared as a public
            // field; a private or internal field is silently left out of List and of both lookups.
            FieldInfo[] infos = typeof(GalbeRoProviders).GetFields();

            for (int i = 0; i < infos.Length; ++i)
            {
                // GetValue(null) works because every registered field is static; the null target
                // would not serve an instance field. The "as" cast yields null for any public
                // field whose type is not a GalbeRoProvider, so such fields are skipped rather
                // than causing an exception.
                GalbeRoProvider provider = infos[i].GetValue(null) as GalbeRoProvider;

                // A provider field whose Instance is still null at this point is also dropped
                // here. It then appears in neither List nor the lookups, with no error.
                if (provider == null)
                    continue;

                // List order follows the order GetFields returns. The runtime does not promise
                // declaration order, so code that shows or indexes List must not rely on it
                // matching the order of the fields above.
                _list.Add(provider);
            }

            // Both lookup tables are built only after the list is complete, so they always hold
            // exactly the providers in List and nothing else.
            _GUIDS = new Dictionary<Guid, GalbeRoProvider>();
            // Some sources share an Id (copies of another source, and hidden sources whose Id is
            // never set); a later one replaces an earlier one in the lookup, so lookups by Id
            // cannot tell them apart, but they all stay in List.
            foreach (GalbeRoProvider provider in _list)
                _GUIDS[provider.Id] = provider;

            _DbIDS = new Dictionary<int, GalbeRoProvider>();
            // DbId follows from the Id, so the same holds for the database numbers.
            foreach (GalbeRoProvider provider in _list)
                _DbIDS[provider.DbId] = provider;
        }

        /// <summary>
        /// The private constructor keeps the class from being instantiated; it serves only as a
        /// static catalogue.
        /// </summary>
        private GalbeRoProviders()
        {
        }

        /// <summary>
        /// A source whose Guid is a hidden string can't be built where the string isn't decoded:
        /// its type fails to initialize, and it is left out of the list instead of taking the
        /// whole catalogue with it.
        /// </summary>
        static T Hidden<T>(Func<T> instance) where T : class
        {
            try
            {
                return instance();
            }
            catch (TypeInitializationException)
            {
                return null;
            }
        }

        #endregion

        #region -- 属性 --
        /// <summary>
        /// This returns the live list itself, not a copy. A caller that adds, removes or reorders
        /// items changes what every other caller sees. The two dictionaries are not updated when
        /// that happens, and neither is the name search, which reads this same list.
        /// </summary>
        public static List<GalbeRoProvider> List { get { return _list; } }

        #endregion

        /// <summary>
        /// 通过ID来获得地图
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static GalbeRoProvider TryGetProvider(Guid id)
        {
            // This returns null when no provider has the given Id. Callers holding an Id from
            // stored data should check the result.
            GalbeRoProvider provider;
            _GUIDS.TryGetValue(id, out provider);
            return provider;
        }

        /// <summary>
        /// 通过数据库ID来获得地图
        /// </summary>
        /// <param name="DbId"></param>
        /// <returns></returns>
        public static GalbeRoProvider TryGetProvider(int DbId)
        {
            // This behaves like the Guid overload: an unknown database number returns null.
            GalbeRoProvider provider;
            _DbIDS.TryGetValue(DbId, out provider);
            return provider;
        }

        /// <summary>
        /// 获得地图提供者
        /// </summary>
        /// <param name="name"> 地图提供者名称 </param>
        /// <returns></returns>
        public static GalbeRoProvider GetMapProviderByName(string name)
        {
            // This stays null when nothing matches, so a null result means no provider was found.
            GalbeRoProvider _result = null;

            // The search is a linear scan over List, so its cost grows with the number of
            // providers. It also reads List as it stands now, which can differ from the startup
            // set if a caller has changed the list.
            foreach (GalbeRoProvider item in List)
            {
                // The comparison is ordinal and case-sensitive, with no trimming, so "bingmap"
                // does not match "BingMap". A null name matches only a provider whose Name is
                // null.
                if (item.Name == name)
                {
                    _result = item;
                    // The first match in List order wins. If two providers share a display name,
                    // which one comes back depends on list order rather than on anything the
                    // caller chooses.
                    break;
                }
            }

            // The caller must handle a null result here, as with the two Id lookups.
            return _result;
        }
    }
}
