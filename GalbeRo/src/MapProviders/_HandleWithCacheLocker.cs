using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Runs work on shared state under a lock.
    /// </summary>
    internal static class _HandleWithCacheLocker
    {
        internal static void Handle(object locker, Action action)
        {
            lock (locker)
            {
                action();
            }
        }
    }
}
