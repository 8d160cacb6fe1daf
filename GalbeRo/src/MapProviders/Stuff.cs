using System;

namespace GalbeRo
{
    /// <summary>
    /// Small shared helpers of the map core.
    /// </summary>
    public static class Stuff
    {
        /// <summary>
        /// One random-number source for the whole process, so values drawn in quick succession
        /// (user agents, server letters) do not repeat as they would with new Random() each time.
        /// </summary>
        public static readonly Random random = new Random();

        /// <summary>
        /// The same shared source as <see cref="random"/>, under the name some sources use.
        /// </summary>
        public static Random Random
        {
            get { return random; }
        }
    }
}
