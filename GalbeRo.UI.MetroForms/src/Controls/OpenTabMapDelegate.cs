/*
 * Declares a void callback type that takes a GalbeRoProvider and a task-name string.
 */
using GalbeRo.MapProviders;
namespace GalbeRo.UI.MetroForms.Controls
{
	public delegate void OpenTabMapDelegate(GalbeRoProvider mapProvider, string taskName);
}
