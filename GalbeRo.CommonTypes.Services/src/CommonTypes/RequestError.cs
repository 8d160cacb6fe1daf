/*
 * Holds one error as a numeric Code and an ErrorMsg text. Until they are set, Code is zero and
 * ErrorMsg is null.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.CommonTypes
{
    public class RequestError
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestError()
        {
        }

        /// <summary>
        /// Nothing here restricts the range of Code.
        /// </summary>
        public int Code { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ErrorMsg { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
