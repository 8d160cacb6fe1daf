/*
 * Reads administrative divisions from an SQLite database through one static connection and turns
 * each row into a typed object: continents, countries, provinces, municipalities, cities, zones
 * and towns. Each query method builds its SQL as a string, runs it through
 * SQLiteHelper.ExecuteDataTable, and maps each row with the matching Data2 converter. Queries that
 * take an argument double the single quotes in it before inserting it. Most list methods cache
 * their result, either in a static list or in a dictionary keyed by the parent division, so a
 * repeated call returns the same list object without touching the database. The static constructor
 * opens the connection with its password before any method runs.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using GalbeRo.CommonTypes;
using AdministrativeDivision = GalbeRo.CommonTypes.AdministrativeDivision;
using System.IO.Compression;

namespace GalbeRo.DB
{
    /// <summary>
    /// 百度地图数据库助手类，提供各种数据库操作的帮助方法。
    /// </summary>
    public class BaiduDBHelper
    {
        /// <summary>
        /// Table names inserted into the SQL text of the queries.
        /// </summary>
        private static readonly string TABLE_CONTINENT = "continent";
        private static readonly string TABLE_COUNTRY = "country";
        private static readonly string TABLE_PROVINCE = "province";
        private static readonly string TABLE_MUNICIPALITY = "municipality";
        private static readonly string TABLE_CITY = "city";
        private static readonly string TABLE_ZONE = "zone";
        private static readonly string TABLE_TOWN = "town";
        /// <summary>
        /// Column names used by the Data2 converters. FIELD_PINYIN names the shortened pinyin
        /// column and FIELD_FULLPINYIN the full one. Queries select these names in lower case; a
        /// DataRow lookup by name falls back to a case-insensitive match, so "PinyinShortened"
        /// still finds pinyinshortened.
        /// </summary>
        readonly static string FIELD_ID = "id";
        readonly static string FIELD_KEY = "key";
        readonly static string FIELD_NAME = "name";
        readonly static string FIELD_FULLNAME = "fullname";
        readonly static string FIELD_PINYIN = "PinyinShortened";
        readonly static string FIELD_FULLPINYIN = "Pinyin";
        readonly static string FIELD_CONVLEVEL = "convertlevel";
        readonly static string FIELD_LONGITUDE = "longitude";
        readonly static string FIELD_LATITUDE = "latitude";

        /// <summary>
        /// The one connection shared by every query. It is opened in the static constructor and
        /// closed after each query.
        /// </summary>
        static SQLiteConnection conn;
        //洲
        private static List<AdministrativeDivision.Continent> conts = null;
        //省
        private static List<AdministrativeDivision.Province> provs = null;
        //地级市
        private static List<AdministrativeDivision.City> cities0 = null;
        //市
        private static List<AdministrativeDivision.City> cities1 = null;
        //区
        private static List<AdministrativeDivision.Town> towns = null;

        /// <summary>
        /// Per-parent caches of child lists, keyed by the parent object itself. A parent built
        /// separately with the same Key counts as a hit only if that division type overrides Equals
        /// and GetHashCode.
        /// </summary>
        private static Dictionary<AdministrativeDivision.Continent, List<AdministrativeDivision.Country>> coutsDic = null;
        private static Dictionary<AdministrativeDivision.Province, List<AdministrativeDivision.City>> provCitiesDic = null;
        private static Dictionary<AdministrativeDivision.City, List<AdministrativeDivision.Zone>> citiesZonesDic = null;
        private static Dictionary<AdministrativeDivision.Zone, List<AdministrativeDivision.Town>> zonetownsDic = null;

        /// <summary>
        /// Runs once, before the class is first used. It creates the connection and the empty
        /// caches, and sets the password before Open so the connection opens with it.
        /// </summary>
        static BaiduDBHelper()
        {
            conn = new SQLiteConnection(SQLiteHelper.CONNECTION);
            conts = new List<AdministrativeDivision.Continent>();
            provs = new List<AdministrativeDivision.Province>();
            cities0 = new List<AdministrativeDivision.City>();
            cities1 = new List<AdministrativeDivision.City>();
            towns = new List<AdministrativeDivision.Town>();

            coutsDic = new Dictionary<AdministrativeDivision.Continent, List<AdministrativeDivision.Country>>();
            provCitiesDic = new Dictionary<AdministrativeDivision.Province, List<AdministrativeDivision.City>>();
            citiesZonesDic = new Dictionary<AdministrativeDivision.City, List<AdministrativeDivision.Zone>>();
            zonetownsDic = new Dictionary<AdministrativeDivision.Zone, List<AdministrativeDivision.Town>>();
            conn.SetPassword(SQLiteHelper.DB_PASSWORD_NEW);
            conn.Open();
        }
        #region Continent
        /// <summary>
        /// 获所有的洲
        /// </summary>
        /// <returns>洲List</returns>
        public static List<AdministrativeDivision.Continent> GetContinents()
        {
            // An empty list counts as not yet loaded. If the table has no rows, every call queries
            // again.
            if (conts.Count > 0) return conts;
            // The continent table supplies only id, key and name. The query fills fullname and
            // Pinyin from name, and sets coordinates and convertlevel to 0, so Data2Continent can
            // read the same columns as the other levels.
            string sql = "select id,key,name,name as fullname, name as Pinyin,0 as longitude,0 as latitude,0 as convertlevel from " + TABLE_CONTINENT ;
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            // Every query method closes the shared connection after reading. The next query relies
            // on SQLiteHelper.ExecuteDataTable to work with the connection closed.
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                conts.Add(Data2Continent(dr));
            }
            return conts;
        }
        #endregion

        #region Country
        /// <summary>
        /// 获取指定洲下的所有国家
        /// </summary>
        /// <param name="continent">指定的洲</param>
        /// <returns>国List</returns>
        public static List<AdministrativeDivision.Country> GetCountries(AdministrativeDivision.Continent continent)
        {
            // A null continent throws here, because Dictionary.ContainsKey rejects null keys.
            if (coutsDic.ContainsKey(continent)) return coutsDic[continent];
            List<AdministrativeDivision.Country> l = new List<AdministrativeDivision.Country>();
            // Matches keys that start with the continent key and a dot: continent key "1" matches
            // "1.5" but not "15.2". Rows whose id equals their key are excluded.
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,longitude,latitude,convertlevel from " + TABLE_COUNTRY + " where key like '" + continent.Key.Replace("'", "''") + ".%' and id != key";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                l.Add(Data2Country(dr));
            }
            // The list is stored even when empty, so unlike GetContinents an empty result is not
            // queried again.
            if (continent != null)
                coutsDic[continent] = l;
            return l;
        }
        #endregion

        #region Province
        /// <summary>
        /// 获得所有的省，直辖市不在此列。
        /// </summary>
        /// <returns>省List</returns>
        public static List<AdministrativeDivision.Province> GetProvinces()
        {
            // Same empty-means-unloaded cache rule as GetContinents.
            if (provs.Count > 0) return provs;
            // Column order differs from the continent query; the converters read columns by name,
            // so order does not matter.
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_PROVINCE;
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                provs.Add(Data2Province(dr));
            }
            return provs;
        }
        #endregion

        #region Municipalitys
        /// <summary>
        /// 获得所有的直辖市。
        /// </summary>
        /// <returns>直辖市List</returns>
        public static List<AdministrativeDivision.City> GetMunicipalities()
        {
            // Municipalities are cached in cities0 and mapped through Data2City, so they come back
            // as City objects.
            if (cities0.Count > 0) return cities0;
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_MUNICIPALITY;
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                cities0.Add(Data2City(dr));
            }
            return cities0;
        }
        #endregion
        #region City
        /// <summary>
        /// 获得所有的市。
        /// </summary>
        /// <returns>市List</returns>
        public static List<AdministrativeDivision.City> GetCities()
        {
            // cities1 is separate from cities0 and from provCitiesDic; the per-province overload
            // neither fills nor reads it.
            if (cities1.Count > 0) return cities1;
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_CITY;
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                cities1.Add(Data2City(dr));
            }
            return cities1;
        }
        #endregion
        #region Zone
        /// <summary>
        /// 获得所有的市级地区。
        /// </summary>
        /// <returns>市级地区List</returns>
        public static List<AdministrativeDivision.Zone> GetZones()
        {
            // Not cached: every call queries and builds a new list. The boundaryid column is
            // selected, but Data2Zone does not read it.
            List<AdministrativeDivision.Zone> l = new List<AdministrativeDivision.Zone>();
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,boundaryid,convertlevel,longitude,latitude from " + TABLE_ZONE;
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                l.Add(Data2Zone(dr));
            }
            return l;
        }
        #endregion
        #region CitiesByProvince
        /// <summary>
        /// 获取指定省下的所有城市。
        /// </summary>
        /// <param name="province">指定的省</param>
        /// <returns>城市List</returns>
        public static List<AdministrativeDivision.City> GetCities(AdministrativeDivision.Province province)
        {
            // A null province throws at ContainsKey, as in GetCountries.
            if (provCitiesDic.ContainsKey(province)) return provCitiesDic[province];
            List<AdministrativeDivision.City> l = new List<AdministrativeDivision.City>();
            // Matches the province key anywhere between two dots. Key "3" matches "1.3.7" but not
            // "3.7" (no leading dot) or "1.37" (no dot after 3).
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_CITY + " where key like '%." + province.Key.Replace("'", "''") + ".%'";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                l.Add(Data2City(dr));
            }
            if (province != null)
                provCitiesDic[province] = l;
            return l;
        }
        #endregion
        #region ZonesByCity
        /// <summary>
        /// 获取指定城市下的所有市级地区
        /// </summary>
        /// <param name="city">指定的城市</param>
        /// <returns>市级地区List</returns>
        public static List<AdministrativeDivision.Zone> GetZones(AdministrativeDivision.City city)
        {
            // Cached per city object; a null city throws at ContainsKey.
            if (citiesZonesDic.ContainsKey(city)) return citiesZonesDic[city];
            List<AdministrativeDivision.Zone> l = new List<AdministrativeDivision.Zone>();
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_ZONE + " where key like '" + city.Key.Replace("'", "''") + ".%'";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                l.Add(Data2Zone(dr));
            }

            if (city != null)
                citiesZonesDic[city] = l;
            return l;
        }
        #endregion
        #region TownsByZone
        /// <summary>
        /// 获取指定市下的所有县。
        /// </summary>
        /// <param name="zone">指定的县</param>
        /// <returns>县List</returns>
        public static List<AdministrativeDivision.Town> GetTowns(AdministrativeDivision.Zone zone)
        {
            // Cached per zone object; a null zone throws at ContainsKey.
            if (zonetownsDic.ContainsKey(zone)) return zonetownsDic[zone];
            List<AdministrativeDivision.Town> l = new List<AdministrativeDivision.Town>();
            // Towns are linked to a zone through boundaryid, not through key. A null Boundaryid is
            // replaced by an empty string before Replace is called, so the call does not throw.
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,boundaryid,convertlevel,longitude,latitude from " + TABLE_TOWN + " where boundaryid='" + (zone.Boundaryid ?? string.Empty).Replace("'", "''") + "'";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                l.Add(Data2Town(dr));
            }
            if (zone != null)
                zonetownsDic[zone] = l;
            return l;
        }
        #endregion

        #region Aid
        /// <summary>
        /// 使用爱地图引擎的地图名称查询百度地图所有地区。
        /// </summary>
        /// <param name="cityName">要查询的名字，使用“北京,上海”的形式</param>
        /// <returns>地区List</returns>
        public static List<AdministrativeDivision.City> GetCityByName(string cityName)
        {
            // Reads the town table and returns rows as City objects. The comma-separated argument
            // becomes an IN list: "A,B" becomes ('A','B'). Spaces are kept, so "A, B" looks for "
            // B".
            List<AdministrativeDivision.City> l = new List<AdministrativeDivision.City>();
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_TOWN + " where name in ('" + cityName.Replace("'", "''").Replace(",", "','") + "')";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                // Substring test against the whole argument, checking name, shortened pinyin and
                // full pinyin. A row found by the IN clause already has its name inside cityName,
                // so the name test accepts it.
                if (cityName.Contains(dr[FIELD_NAME].ToString()) || cityName.Contains(dr[FIELD_PINYIN].ToString()) || cityName.Contains(dr[FIELD_FULLPINYIN].ToString()))
                {
                    l.Add(Data2City(dr));

                }
            }
            return l;
        }
        /// <summary>
        /// 使用爱地图引擎的地图名称查询百度地图所有地区。
        /// </summary>
        /// <param name="zoneName">要查询的名字，使用“北京,上海”的形式</param>
        /// <returns>地区List</returns>
        public static List<AdministrativeDivision.Zone> GetZoneByName(string zoneName)
        {
            List<AdministrativeDivision.Zone> l = new List<AdministrativeDivision.Zone>();
            // Same IN-list build and substring filter as GetCityByName. Rows from the town table
            // are mapped through Data2Zone, which reads only the shared columns.
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,convertlevel,longitude,latitude from " + TABLE_TOWN + " where name in ('" + zoneName.Replace("'", "''").Replace(",", "','") + "')";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                if (zoneName.Contains(dr[FIELD_NAME].ToString()) || zoneName.Contains(dr[FIELD_PINYIN].ToString()) || zoneName.Contains(dr[FIELD_FULLPINYIN].ToString()))
                {
                    l.Add(Data2Zone(dr));

                }
            }
            return l;
        }
        /// <summary>
        /// 使用爱地图引擎的地图名称查询百度地图所有地区。
        /// </summary>
        /// <param name="townName">要查询的名字，使用“北京,上海”的形式</param>
        /// <returns>地区List</returns>
        public static List<AdministrativeDivision.Town> GetTownByName(string townName)
        {
            List<AdministrativeDivision.Town> l = new List<AdministrativeDivision.Town>();
            // boundaryid must be selected here because Data2Town reads it. Without it, the row
            // lookup throws ArgumentException.
            string sql = "select id,key,name,fullname,pinyin,pinyinshortened,boundaryid,convertlevel,longitude,latitude from " + TABLE_TOWN + " where name in ('" + townName.Replace("'", "''").Replace(",", "','") + "')";
            DataTable dt = SQLiteHelper.ExecuteDataTable(conn, sql);
            conn.Close();
            foreach (DataRow dr in dt.Rows)
            {
                if (townName.Contains(dr[FIELD_NAME].ToString()) || townName.Contains(dr[FIELD_PINYIN].ToString()) || townName.Contains(dr[FIELD_FULLPINYIN].ToString()))
                {
                    l.Add(Data2Town(dr));
                }
            }
            return l;
        }
        #endregion

        #region DataConvert
        private static AdministrativeDivision.Continent Data2Continent(DataRow dr)
        {
            AdministrativeDivision.Continent c = new AdministrativeDivision.Continent();
            c.Id = dr[FIELD_ID].ToString();
            c.Key = dr[FIELD_KEY].ToString();
            c.Name = dr[FIELD_NAME].ToString();
            c.Fullname = dr[FIELD_FULLNAME].ToString();
            // For continents this column is the name alias made by the query in GetContinents.
            c.Pinyin = dr[FIELD_FULLPINYIN].ToString();
            c.ConvertLevel = Convert.ToInt32(dr[FIELD_CONVLEVEL]);
            c.Longitude = Convert.ToDouble(dr[FIELD_LONGITUDE]);
            c.Latitude = Convert.ToDouble(dr[FIELD_LATITUDE]);
            return c;
        }

        private static AdministrativeDivision.Country Data2Country(DataRow dr)
        {
            AdministrativeDivision.Country c = new AdministrativeDivision.Country();
            c.Id = dr[FIELD_ID].ToString();
            c.Key = dr[FIELD_KEY].ToString();
            c.Name = dr[FIELD_NAME].ToString();
            c.Fullname = dr[FIELD_FULLNAME].ToString();
            c.Pinyin = dr[FIELD_FULLPINYIN].ToString();
            c.ConvertLevel = Convert.ToInt32(dr[FIELD_CONVLEVEL]);
            c.Longitude = Convert.ToDouble(dr[FIELD_LONGITUDE]);
            c.Latitude = Convert.ToDouble(dr[FIELD_LATITUDE]);
            return c;
        }

        /// <summary>
        /// Unlike the other converters, Pinyin is filled from the shortened pinyin column, and the
        /// full pinyin column is not read.
        /// </summary>
        private static AdministrativeDivision.Province Data2Province(DataRow dr)
        {
            AdministrativeDivision.Province p = new AdministrativeDivision.Province();
            p.Id = dr[FIELD_ID].ToString();
            p.Key = dr[FIELD_KEY].ToString();
            p.Name = dr[FIELD_NAME].ToString();
            p.Fullname = dr[FIELD_FULLNAME].ToString();
            p.Pinyin = dr[FIELD_PINYIN].ToString();
            p.ConvertLevel = Convert.ToInt32(dr[FIELD_CONVLEVEL]);
            p.Longitude = Convert.ToDouble(dr[FIELD_LONGITUDE]);
            p.Latitude = Convert.ToDouble(dr[FIELD_LATITUDE]);
            return p;
        }

        /// <summary>
        /// Fills Pinyin from the full pinyin column and Pinyinshortened from the shortened one.
        /// </summary>
        private static AdministrativeDivision.City Data2City(DataRow dr)
        {
            AdministrativeDivision.City c = new AdministrativeDivision.City();
            c.Id = dr[FIELD_ID].ToString();
            c.Key = dr[FIELD_KEY].ToString();
            c.Name = dr[FIELD_NAME].ToString();
            c.Fullname = dr[FIELD_FULLNAME].ToString();
            c.Pinyin = dr[FIELD_FULLPINYIN].ToString();
            c.Pinyinshortened = dr[FIELD_PINYIN].ToString();
            c.ConvertLevel = Convert.ToInt32(dr[FIELD_CONVLEVEL]);
            c.Longitude = Convert.ToDouble(dr[FIELD_LONGITUDE]);
            c.Latitude = Convert.ToDouble(dr[FIELD_LATITUDE]);
            return c;
        }

        private static AdministrativeDivision.Zone Data2Zone(DataRow dr)
        {
            AdministrativeDivision.Zone c = new AdministrativeDivision.Zone();
            c.Id = dr[FIELD_ID].ToString();
            c.Key = dr[FIELD_KEY].ToString();
            c.Name = dr[FIELD_NAME].ToString();
            c.Fullname = dr[FIELD_FULLNAME].ToString();
            c.Pinyin = dr[FIELD_FULLPINYIN].ToString();
            c.Pinyinshortened = dr[FIELD_PINYIN].ToString();
            c.ConvertLevel = Convert.ToInt32(dr[FIELD_CONVLEVEL]);
            c.Longitude = Convert.ToDouble(dr[FIELD_LONGITUDE]);
            c.Latitude = Convert.ToDouble(dr[FIELD_LATITUDE]);
            return c;
        }

        private static AdministrativeDivision.Town Data2Town(DataRow dr)
        {
            AdministrativeDivision.Town t = new AdministrativeDivision.Town();
            t.Id = dr[FIELD_ID].ToString();
            t.Key = dr[FIELD_KEY].ToString();
            t.Name = dr[FIELD_NAME].ToString();
            t.Fullname = dr[FIELD_FULLNAME].ToString();
            t.Pinyin = dr[FIELD_FULLPINYIN].ToString();
            t.Pinyinshortened = dr[FIELD_PINYIN].ToString();
            // Read by literal name, so every query whose rows reach this converter must select
            // boundaryid.
            t.Boundaryid = dr["boundaryid"].ToString();
            t.ConvertLevel = Convert.ToInt32(dr[FIELD_CONVLEVEL]);
            t.Longitude = Convert.ToDouble(dr[FIELD_LONGITUDE]);
            t.Latitude = Convert.ToDouble(dr[FIELD_LATITUDE]);
            return t;
        }

        /// <summary>
        /// Each value goes through its string form and is parsed with the current culture's number
        /// format. A DBNull becomes an empty string, which the Parse calls reject with
        /// FormatException.
        /// </summary>
        private static MapRoute Data2Route(DataRow dr)
        {
            return new MapRoute()
            {
                Id = long.Parse(dr["id"].ToString()),
                Name = dr["name"].ToString(),
                Distance = double.Parse(dr["distance"].ToString()),
                DistanceMethod = dr["distancemethod"].ToString(),
                Duration = int.Parse(dr["duration"].ToString()),
                DurationMethod = dr["Durationmethod"].ToString(),
                Cost = double.Parse(dr["cost"].ToString()),
                CostMethod = dr["Costmethod"].ToString()
            };
        }
        #endregion
    }
}
