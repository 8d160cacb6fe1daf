/*
 * Callback signature for opening an offline map, given its provider and task name.
 */
using GalbeRo.MapProviders;

namespace GalbeRo.Business.Download
{
    public delegate void OpenOfflineMapDelegate(GalbeRoProvider mapProvider, string taskName);  
}
