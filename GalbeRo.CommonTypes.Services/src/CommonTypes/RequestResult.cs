/*
 * Pairs a success flag with a RequestError. Succed starts false and Error starts null.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.CommonTypes
{
    public class RequestResult
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestResult()
        {
        }

        public bool Succed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Nothing here keeps Error in line with Succed, so the caller must set both.
        /// </summary>
        public RequestError Error { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
