/*
 * Callback type that receives a List of CommonTypes Geometry objects and returns nothing.
 */
using GalbeRo.CommonTypes;
using System.Collections.Generic;

namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate void MapDownload_FillResult_Delegate(List<Geometry> geos);
}
