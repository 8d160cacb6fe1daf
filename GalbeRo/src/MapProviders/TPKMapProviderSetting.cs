/*
 * Holds the tile package path for TPKMapProvider, serialized under XML root Config.
 */
using System.Xml.Serialization;

namespace GalbeRo.MapProviders
{
	[XmlRoot("Config")]
	public class TPKMapProviderSetting : DynamicProviderSetting
	{
		public string TPKPath { get; set; }

		public TPKMapProviderSetting()
		{
		}
	}
}
