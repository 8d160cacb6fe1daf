using GalbeRo.Services.Components;

namespace GalbeRo.Services.Interfaces
{
    /// <summary>
    /// An interface of the store reached by address (REST, WMS or SOAP).
    /// </summary>
    public class BasicInterface : InterfaceBase
    {
        public BasicInterface(string interfaceName, InterfaceTypes interfaceType, ComponentBase component, string urlTemplate)
            : base(interfaceName, interfaceType, component, urlTemplate)
        {
        }
    }
}
