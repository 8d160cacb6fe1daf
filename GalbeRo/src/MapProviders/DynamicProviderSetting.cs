/*
 * Empty abstract base; its protected constructor allows only subclasses to construct it.
 */
namespace GalbeRo.MapProviders
{
	public abstract class DynamicProviderSetting
	{
		protected DynamicProviderSetting()
		{
		}
	}
}
