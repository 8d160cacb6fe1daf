using System;
using System.Collections.Generic;

namespace GalbeRo.Util
{
    /// <summary>
    /// Keeps the geocoding requests within the number a key may send each second: a visit is
    /// allowed while fewer visits than the limit were allowed in the last second, and is then
    /// counted.
    /// </summary>
    public static class LimitManager
    {
        /// <summary>
        /// Requests a second a Tencent web-service key may send.
        /// </summary>
        private const int TencentVisitsPerSecond = 5;

        /// <summary>
        /// Requests a second an AMap web-service key may send.
        /// </summary>
        private const int AmapVisitsPerSecond = 3;

        private static readonly Queue<DateTime> tencentVisits = new Queue<DateTime>();

        private static readonly Queue<DateTime> amapVisits = new Queue<DateTime>();

        /// <summary>
        /// Whether a request to the Tencent services may go now; true counts it as sent.
        /// </summary>
        public static bool CanVisitTenct()
        {
            return CanVisit(tencentVisits, TencentVisitsPerSecond);
        }

        /// <summary>
        /// Whether a request to the AMap services may go now; true counts it as sent.
        /// </summary>
        public static bool CanVisitAmap()
        {
            return CanVisit(amapVisits, AmapVisitsPerSecond);
        }

        private static bool CanVisit(Queue<DateTime> visits, int visitsPerSecond)
        {
            lock (visits)
            {
                DateTime now = DateTime.UtcNow;
                while (visits.Count > 0 && now - visits.Peek() >= TimeSpan.FromSeconds(1))
                {
                    visits.Dequeue();
                }
                if (visits.Count >= visitsPerSecond)
                {
                    return false;
                }
                visits.Enqueue(now);
                return true;
            }
        }
    }
}
