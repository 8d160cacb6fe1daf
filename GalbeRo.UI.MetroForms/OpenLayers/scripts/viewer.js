// A plain tile viewer for the preview pages of a published service (no map library: the pages
// run offline). The service is the folder the page was copied into
// (OfflineSite/<service>/OpenLayers or OfflineSite/<service>/ArcGIS); the server address, the
// service name, the level and, for WMTS, the tile matrix set can be changed on the page (the
// set is read from the layer in the service's capabilities). Drag the map to move it; + and -
// change the level.
var TileViewer = (function () {
    var TILE = 256;
    var DEFAULT_ROOT = "http://localhost:8089";
    // The map starts around this point (latitude, longitude).
    var START_LAT = 33.231954, START_LNG = 106.8368, START_LEVEL = 4;

    var kind, level, centerX, centerY, map, fields = {};

    function serviceFromLocation() {
        var parts = decodeURIComponent(window.location.pathname).split(/[\\\/]/);
        for (var i = parts.length - 1; i > 0; i--) {
            if (parts[i] === "OpenLayers" || parts[i] === "ArcGIS") {
                return parts[i - 1];
            }
        }
        return "";
    }

    // Pixel of a point at a level in the spherical Mercator grid of 256-pixel tiles.
    function pixelOf(lat, lng, z) {
        var size = TILE * Math.pow(2, z);
        var sin = Math.sin(lat * Math.PI / 180);
        var x = (lng + 180) / 360 * size;
        var y = (0.5 - Math.log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size;
        return { x: x, y: y };
    }

    function tileUrl(x, y, z) {
        var root = fields.root.value.replace(/\/+$/, "");
        var name = encodeURIComponent(fields.name.value);
        switch (kind) {
            case "tms":
                return root + "/tms/" + name + "/" + z + "/" + x + "/" + (Math.pow(2, z) - 1 - y) + ".png";
            case "google":
                return root + "/google/" + name + "/" + z + "/" + x + "/" + y + ".png";
            case "arcgis":
                return root + "/arcgis/rest/services/" + name + "/MapServer/tile/" + z + "/" + y + "/" + x;
            default:
                return root + "/wmts/" + name + "?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=" + name +
                    "&STYLE=default&TILEMATRIXSET=" + encodeURIComponent(fields.matrixSet.value) +
                    "&TILEMATRIX=" + z + "&TILEROW=" + y + "&TILECOL=" + x + "&FORMAT=image/png";
        }
    }

    function serviceUrl() {
        var root = fields.root.value.replace(/\/+$/, "");
        var name = encodeURIComponent(fields.name.value);
        switch (kind) {
            case "tms": return root + "/tms/" + name;
            case "google": return root + "/google/" + name;
            case "arcgis": return root + "/arcgis/rest/services/" + name + "/MapServer?f=json";
            default: return root + "/wmts/" + name + "?SERVICE=WMTS&REQUEST=GetCapabilities";
        }
    }

    function draw() {
        var width = map.clientWidth, height = map.clientHeight, count = Math.pow(2, level);
        var left = centerX - width / 2, top = centerY - height / 2;
        map.innerHTML = "";
        for (var ty = Math.floor(top / TILE); ty * TILE < top + height; ty++) {
            for (var tx = Math.floor(left / TILE); tx * TILE < left + width; tx++) {
                if (ty < 0 || ty >= count) {
                    continue;
                }
                var img = document.createElement("img");
                img.style.position = "absolute";
                img.style.width = img.style.height = TILE + "px";
                img.style.left = Math.round(tx * TILE - left) + "px";
                img.style.top = Math.round(ty * TILE - top) + "px";
                img.alt = "";
                img.onerror = function () { this.style.visibility = "hidden"; };
                img.src = tileUrl(((tx % count) + count) % count, ty, level);
                map.appendChild(img);
            }
        }
        fields.level.value = level;
        fields.link.href = serviceUrl();
    }

    function zoom(step) {
        var next = Math.max(0, Math.min(22, level + step));
        var factor = Math.pow(2, next - level);
        centerX *= factor;
        centerY *= factor;
        level = next;
        draw();
    }

    function field(id) {
        return document.getElementById(id);
    }

    function start(serviceKind) {
        kind = serviceKind;
        map = field("map");
        fields = {
            root: field("root"), name: field("name"), matrixSet: field("matrixSet"),
            level: field("level"), link: field("serviceLink")
        };
        var meta = (typeof metadata === "object" && metadata) ? metadata : {};
        fields.root.value = meta.root || DEFAULT_ROOT;
        fields.name.value = meta.Layer || serviceFromLocation();
        fields.matrixSet.value = meta.cID || "";
        field("matrixSetRow").style.display = kind === "wmts" ? "" : "none";
        level = START_LEVEL;
        var center = pixelOf(START_LAT, START_LNG, level);
        centerX = center.x;
        centerY = center.y;

        field("zoomIn").onclick = function () { zoom(1); };
        field("zoomOut").onclick = function () { zoom(-1); };
        field("show").onclick = function () {
            var wanted = parseInt(fields.level.value, 10);
            zoom(isNaN(wanted) ? 0 : wanted - level);
        };

        var drag = null;
        map.onmousedown = function (e) { drag = { x: e.clientX, y: e.clientY }; return false; };
        document.onmouseup = function () { drag = null; };
        document.onmousemove = function (e) {
            if (!drag) {
                return;
            }
            centerX -= e.clientX - drag.x;
            centerY -= e.clientY - drag.y;
            drag = { x: e.clientX, y: e.clientY };
            draw();
        };
        draw();
        if (kind === "wmts" && !fields.matrixSet.value) {
            var request = new XMLHttpRequest();
            request.onload = function () {
                var layers = request.responseXML ? request.responseXML.getElementsByTagNameNS("*", "Layer") : [];
                for (var i = 0; i < layers.length; i++) {
                    var id = layers[i].getElementsByTagNameNS("*", "Identifier")[0];
                    var set = layers[i].getElementsByTagNameNS("*", "TileMatrixSet")[0];
                    if (id && set && id.textContent === fields.name.value) {
                        fields.matrixSet.value = set.textContent;
                        draw();
                        return;
                    }
                }
            };
            request.open("GET", serviceUrl());
            request.send();
        }
    }

    return { start: start };
})();
