/*
 * Points the AZMaps cache location at a new temp folder, then checks the shared Cache. It checks a
 * miss before saving, a hit for the same URL and NetworkFile kind within 30 days, and a miss under
 * the Address kind.
 */
using System;
using System.IO;
using GalbeRo.Internals;
using Xunit;

namespace GalbeRo.Tests
{
    public class WebAnswerCacheTests
    {
        [Fact]
        public void AnAnswerIsKeptUnderItsAddressAndKind()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Singleton<AZMaps>.Instance.CacheLocation = dir;
            string url = "http://api.map.baidu.com/location/ip?ak=key&ip=1.2.3.4&coor=bd09ll";
            Cache cache = Singleton<Cache>.Instance;

            Assert.Null(cache.GetContent(url, CacheType.NetworkFile, TimeSpan.FromDays(30)));
            cache.SaveContent(url, CacheType.NetworkFile, "{\"content\":{\"address\":\"北京市\"}}");

            Assert.Equal("{\"content\":{\"address\":\"北京市\"}}", cache.GetContent(url, CacheType.NetworkFile, TimeSpan.FromDays(30)));
            // The same URL under another kind stays separate.
            Assert.Null(cache.GetContent(url, CacheType.Address, TimeSpan.FromDays(30)));
            Directory.Delete(dir, true);
        }
    }
}
