// Stand-in for the XAML namespace of the ESRI ArcGIS API for WPF (ESRI.ArcGIS.Client): maps
// "http://schemas.esri.com/arcgis/client/2009", which 007's MainWindow.xaml uses as esri:, to the
// stand-in's namespaces.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.esri.com/arcgis/client/2009", "ESRI.ArcGIS.Client")]
[assembly: XmlnsDefinition("http://schemas.esri.com/arcgis/client/2009", "ESRI.ArcGIS.Client.Geometry")]
