"""Stand-in for the geocoding, reverse-geocoding and place-search web services the program asks
(Tencent apis.map.qq.com, AMap restapi.amap.com, Baidu api.map.baidu.com, Tianditu
api.tianditu.gov.cn, Google maps.google.cn), which can't be reached here. The answers come from
the small place list in places.json, in the JSON shape of each service. Keys are not checked.

answer(host, path, query) gives the JSON answer (a dict) of a request, or None when the address
is not one of these services."""

import json
import math
import os
from urllib.parse import parse_qsl

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "places.json"), encoding="utf-8") as f:
    PLACES = json.load(f)
for _n, _p in enumerate(PLACES):
    _p["id"] = "place%02d" % _n

# A point further than this (km) from every place of the list has no address.
NEAR_KM = 2.0


def distance_km(lat1, lng1, lat2, lng2):
    """Great-circle distance."""
    p1, p2 = math.radians(lat1), math.radians(lat2)
    dp, dl = p2 - p1, math.radians(lng2 - lng1)
    a = math.sin(dp / 2) ** 2 + math.cos(p1) * math.cos(p2) * math.sin(dl / 2) ** 2
    return 6371.0 * 2 * math.asin(math.sqrt(min(1.0, a)))


def geocode(address):
    """The place of an address: the one with that address, else the first whose name or address
    holds the text or is held in it."""
    address = (address or "").strip()
    if not address:
        return None
    for p in PLACES:
        if p["address"] == address:
            return p
    for p in PLACES:
        if address in p["address"] or address in p["name"] or p["name"] in address or p["address"] in address:
            return p
    return None


def near(lat, lng):
    """The places within NEAR_KM of a point, nearest first, with their distances in metres."""
    found = [(distance_km(lat, lng, p["lat"], p["lng"]), p) for p in PLACES]
    return [(round(d * 1000), p) for d, p in sorted(found, key=lambda t: t[0]) if d <= NEAR_KM]


def in_region(p, region):
    """Whether a place lies in a region named like "北京市", "海淀区" or "杭州"."""
    region = (region or "").strip()
    if region in ("", "全国", "中国"):
        return True
    short = region[:-1] if len(region) > 2 and region[-1] in "省市区县" else region
    return short in p["province"] + p["city"] + p["district"] + p["address"]


def matches(p, keyword):
    keyword = (keyword or "").strip()
    return not keyword or keyword in p["name"] or keyword in p["category"] or keyword in p["address"]


def in_box(p, south, west, north, east):
    return south <= p["lat"] <= north and west <= p["lng"] <= east


def numbers(text, count):
    """count numbers from comma-separated text, or None."""
    try:
        values = [float(v) for v in (text or "").replace(" ", ",").split(",") if v]
    except ValueError:
        return None
    return values if len(values) == count else None


def location(p):
    return {"lat": p["lat"], "lng": p["lng"]}


# Tencent (ws/geocoder/v1, ws/place/v1/suggestion)

def tencent(path, q):
    if path.rstrip("/") == "/ws/geocoder/v1":
        if "location" in q:
            point = numbers(q["location"], 2)
            if point is None:
                return {"status": 310, "message": "请求参数信息有误"}
            lat, lng = point
            nearby = near(lat, lng)
            result = {"location": {"lat": lat, "lng": lng}, "address": "", "formatted_addresses": {"recommend": "", "rough": ""},
                      "address_component": {}, "ad_info": {}}
            if nearby:
                p = nearby[0][1]
                result.update(address=p["address"], formatted_addresses={"recommend": p["name"], "rough": p["name"]},
                              address_component={"nation": "中国", "province": p["province"], "city": p["city"], "district": p["district"]})
            if q.get("get_poi") == "1":
                result["pois"] = [{"id": p["id"], "title": p["name"], "address": p["address"], "category": p["category"],
                                   "location": location(p), "_distance": d} for d, p in nearby]
            return {"status": 0, "message": "query ok", "result": result}
        p = geocode(q.get("address"))
        if p is None:
            return {"status": 347, "message": "查询无结果"}
        return {"status": 0, "message": "query ok", "result": {
            "title": p["name"], "location": location(p), "ad_info": {},
            "address_components": {"province": p["province"], "city": p["city"], "district": p["district"], "street": "", "street_number": ""},
            "similarity": 0.8, "deviation": 1000, "reliability": 7, "level": 9}}
    if path.rstrip("/") == "/ws/place/v1/suggestion":
        found = [p for p in PLACES if matches(p, q.get("keyword")) and in_region(p, q.get("region"))]
        return {"status": 0, "message": "query ok", "count": len(found), "data": [
            {"id": p["id"], "title": p["name"], "address": p["address"], "category": p["category"], "tel": p["tel"],
             "province": p["province"], "city": p["city"], "district": p["district"], "type": 0, "location": location(p)}
            for p in found]}
    return None


# AMap (v3/geocode/geo, v3/geocode/regeo)

def amap(path, q):
    if path == "/v3/geocode/geo":
        p = geocode(q.get("address"))
        geocodes = [] if p is None else [{"formatted_address": p["address"], "country": "中国", "province": p["province"],
                                          "city": p["city"], "district": p["district"], "location": "%.6f,%.6f" % (p["lng"], p["lat"]),
                                          "level": "兴趣点"}]
        return {"status": "1", "info": "OK", "infocode": "10000", "count": str(len(geocodes)), "geocodes": geocodes}
    if path == "/v3/geocode/regeo":
        point = numbers(q.get("location"), 2)
        if point is None:
            return {"status": "0", "info": "INVALID_PARAMS", "infocode": "20000"}
        lng, lat = point
        nearby = near(lat, lng)
        if nearby:
            p = nearby[0][1]
            regeocode = {"formatted_address": p["address"], "addressComponent": {"country": "中国", "province": p["province"], "city": p["city"], "district": p["district"]}}
        else:
            # AMap writes an empty list where it has no text.
            regeocode = {"formatted_address": [], "addressComponent": {"country": [], "province": [], "city": [], "district": []}}
        return {"status": "1", "info": "OK", "infocode": "10000", "regeocode": regeocode}
    return None


# Baidu (place/v2/search)

def baidu(path, q):
    if path.rstrip("/") != "/place/v2/search":
        return None
    if not q.get("ak"):
        return {"status": 101, "message": "AK参数不存在"}
    found = [p for p in PLACES if matches(p, q.get("query"))]
    if "bounds" in q:
        box = numbers(q["bounds"], 4)  # south, west, north, east
        if box is None:
            return {"status": 2, "message": "Parameter Invalid"}
        found = [p for p in found if in_box(p, *box)]
    else:
        found = [p for p in found if in_region(p, q.get("region"))]
    size = max(1, min(20, int(q.get("page_size") or 10)))
    page = int(q.get("page_num") or 0)
    return {"status": 0, "message": "ok", "total": len(found), "results": [
        {"name": p["name"], "location": location(p), "address": p["address"], "province": p["province"], "city": p["city"],
         "area": p["district"], "telephone": p["tel"], "uid": p["id"], "detail": 1, "detail_info": {"tag": p["category"]}}
        for p in found[page * size:(page + 1) * size]]}


# Tianditu (v2/search)

def tianditu(path, q):
    if path.rstrip("/") != "/v2/search":
        return None
    try:
        post = json.loads(q.get("postStr") or "")
    except ValueError:
        return {"status": {"infocode": 1001, "cndesc": "参数错误"}}
    found = [p for p in PLACES if matches(p, post.get("keyWord"))]
    kind = str(post.get("queryType", "1"))
    if kind == "2":
        box = numbers(post.get("mapBound"), 4)  # west, south, east, north
        if box is None:
            return {"status": {"infocode": 1001, "cndesc": "参数错误"}}
        west, south, east, north = box
        found = [p for p in found if in_box(p, south, west, north, east)]
    elif kind in ("1", "12"):
        found = [p for p in found if in_region(p, post.get("specify"))]
    start = int(post.get("start") or 0)
    count = int(post.get("count") or 10)
    return {"resultType": 1, "count": str(len(found)), "keyWord": post.get("keyWord", ""),
            "status": {"infocode": 1000, "cndesc": "服务正常"}, "pois": [
                {"name": p["name"], "address": p["address"], "phone": p["tel"], "lonlat": "%.6f,%.6f" % (p["lng"], p["lat"]),
                 "hotPointID": p["id"], "typeName": p["category"], "province": p["province"], "city": p["city"],
                 "county": p["district"], "poiType": "101"}
                for p in found[start:start + count]]}


# Google (maps/api/geocode/json)

def google(path, q):
    if path != "/maps/api/geocode/json":
        return None
    p = geocode(q.get("address"))
    if p is None:
        return {"status": "ZERO_RESULTS", "results": []}
    return {"status": "OK", "results": [{
        "formatted_address": p["address"],
        "address_components": [{"long_name": p["name"], "short_name": p["name"], "types": ["point_of_interest"]},
                               {"long_name": p["district"], "short_name": p["district"], "types": ["sublocality"]},
                               {"long_name": p["city"], "short_name": p["city"], "types": ["locality"]}],
        "geometry": {"location": location(p), "location_type": "APPROXIMATE",
                     "viewport": {"northeast": {"lat": p["lat"] + 0.005, "lng": p["lng"] + 0.005},
                                  "southwest": {"lat": p["lat"] - 0.005, "lng": p["lng"] - 0.005}}},
        "types": ["point_of_interest"]}]}


SERVICES = {
    "apis.map.qq.com": tencent,
    "restapi.amap.com": amap,
    "api.map.baidu.com": baidu,
    "api.tianditu.gov.cn": tianditu,
    "maps.google.cn": google,
}


def answer(host, path, query):
    service = SERVICES.get(host)
    if service is None:
        return None
    return service(path, dict(parse_qsl(query, keep_blank_values=True)))
