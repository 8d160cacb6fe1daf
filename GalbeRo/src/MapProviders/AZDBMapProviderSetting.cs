using System.Xml.Serialization;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// 使用本地数据文件中生成基于SQLite的地图库
	/// </summary>
	[XmlRoot("Config")]
	public class AZDBMapProviderSetting : DynamicProviderSetting
	{
		/// <summary>
		/// Path to the SQLite tile file; Initialize copies it into DBPath.
		/// </summary>
		string azDBFile;//从地图数据库中加载图层集需要的地图文件路径

		/// <summary>
		/// The lowest and highest levels the file holds.
		/// </summary>
		public int Min { get; set; }
		public int Max { get; set; } = 18;

		public string AZDBFile
		{
			get
			{
				return azDBFile;
			}
			set
			{
				azDBFile = value;
			}
		}
	}
}
