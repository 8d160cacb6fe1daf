/*
 * Holds the settings of one service as eleven mutable strings. Equals compares all eleven.
 * GetHashCode mixes only Url, Interface and Component, so equal instances always hash alike, and
 * instances that differ only in other settings collide. Changing any of those three fields after
 * adding an instance to a hash-based collection changes its hash. Copy gives a shallow clone whose
 * fields are independent from then on.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.CommonTypes
{
    public class ServiceInstance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceInstance()
        {
        }

        public string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Interface { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Provider { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Component { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string LocalPath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string CustomBounds { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Levels { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string RectifyReference { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string WMTSDPI { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string ArcGISDPI { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string VisualStyle { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// From the address, interface and component, which tell one published service from
        /// another.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes like an empty one, which stays consistent with Equals.
            // Multiplying by 31 before each add makes position matter, so swapping the Url and
            // Interface values usually gives a different hash. Overflow wraps in C#'s default
            // unchecked context.
            return ((Url ?? "").GetHashCode() * 31 + (Interface ?? "").GetHashCode()) * 31 + (Component ?? "").GetHashCode();
        }

        /// <summary>
        /// Equal when every setting is the same text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // The as cast gives null both for null and for an unrelated type, so Equals returns
            // false instead of throwing.
            var other = obj as ServiceInstance;
            // String == is ordinal and case-sensitive. Two nulls match, but null and "" do not.
            return other != null
                && Url == other.Url && Interface == other.Interface && Provider == other.Provider
                && Component == other.Component && LocalPath == other.LocalPath && CustomBounds == other.CustomBounds
                && Levels == other.Levels && RectifyReference == other.RectifyReference && WMTSDPI == other.WMTSDPI
                && ArcGISDPI == other.ArcGISDPI && VisualStyle == other.VisualStyle;
        }

        /// <summary>
        /// A new instance with the same settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceInstance Copy()
        {
            // The clone shares the same string objects. Because strings are immutable, setting a
            // property on one instance never changes the other.
            return (ServiceInstance)MemberwiseClone();
        }
    }
}
