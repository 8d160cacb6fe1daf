namespace GalbeRo.UI.MetroForms.Controls
{
	/// <summary>
	/// Carries one overview build's inputs and its result between the form and the raster tool.
	/// </summary>
	internal class OverviewParam
	{
		/// <summary>
		/// One build: the image srcFile, its resampling method, the overview levels (factors) and
		/// the tool that builds them.
		/// </summary>
		internal OverviewParam(string srcFile, string resampling, int[] levels, GalbeRo.Business.GridTool.GDALTool overviewTool)
		{
			this.SrcFile = srcFile;
			this.Resampling = resampling;
			this.Levels = levels;
			this.OverviewTool = overviewTool;
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		/// <summary>
		/// Only meaningful after the build runs; Msg holds the accompanying message.
		/// </summary>
		protected internal bool IsSuc;

		protected internal int[] Levels;

		protected internal string Msg;

		protected internal GalbeRo.Business.GridTool.GDALTool OverviewTool;

		protected internal string Resampling;

		protected internal string SrcFile;
	}
}
