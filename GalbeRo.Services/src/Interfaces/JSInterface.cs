using GalbeRo.Services.Components;

namespace GalbeRo.Services.Interfaces
{
    /// <summary>
    /// An interface of the store reached through a JavaScript API page.
    /// </summary>
    public class JSInterface : InterfaceBase
    {
        public JSInterface(string interfaceName, InterfaceTypes interfaceType, ComponentBase component, string urlTemplate)
            : base(interfaceName, interfaceType, component, urlTemplate)
        {
        }
    }
}
