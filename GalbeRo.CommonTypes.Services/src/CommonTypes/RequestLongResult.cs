/*
 * Carries a single 64-bit Count, which stays zero until set.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.CommonTypes
{
    public class RequestLongResult
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestLongResult()
        {
        }

        public long Count { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
