using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.CommonTypes
{
    /// <summary>
    /// Describes one map service. Every setting, including bounds, levels and DPI values, is held
    /// as a string, so parsing and range checks fall to the code that reads them.
    /// </summary>
    public class ServiceInstance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceInstance()
        {
        }

        /// <summary>
        /// With the parameterless constructor, every property starts as null.
        /// </summary>
        public string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Interface { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Provider { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Component { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string LocalPath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// CustomBounds is free text; no format is enforced here.
        /// </summary>
        public string CustomBounds { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Levels { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string RectifyReference { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// DPI values are kept as strings; a null or empty value is stored as given, with no
        /// default applied.
        /// </summary>
        public string WMTSDPI { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string ArcGISDPI { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string VisualStyle { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceInstance Copy()
        {
            return null;
        }
    }
}
