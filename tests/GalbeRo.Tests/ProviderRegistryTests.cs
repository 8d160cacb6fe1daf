/*
 * Tests for the map-source registry. The first test checks that Bing is found by a fixed Guid, by
 * its DbId and by name, and that sources with tiles of their own are each found by their own DbId.
 * The second test checks Equals, DbId and ToString across the Bing sources.
 */
using System;
using GalbeRo.MapProviders;
using Xunit;

namespace GalbeRo.Tests
{
    public class ProviderRegistryTests
    {
        [Fact]
        public void TheRegistryFindsASourceByGuidAndByName()
        {
            GalbeRoProvider bing = GalbeRoProviders.BingMap;

            Assert.Contains(bing, GalbeRoProviders.List);
            Assert.Same(bing, GalbeRoProviders.TryGetProvider(new Guid("D003A465-BE5D-4343-9ECE-00A7635CF864")));
            // The DbId round-trip must return the very same object that the Guid literal above
            // returns.
            Assert.Same(bing, GalbeRoProviders.TryGetProvider(bing.DbId));
            Assert.Same(bing, GalbeRoProviders.GetMapProviderByName("Bing"));
            // Name lookup is case-sensitive, so "bing" finds nothing.
            Assert.Null(GalbeRoProviders.GetMapProviderByName("bing"));
            // Sources with tiles of their own (the red and blue Google China styles, SoSo's map and
            // satellite, Mars and Mapbox satellite) are each found by their own Id.
            Assert.All(new GalbeRoProvider[] { GalbeRoProviders.GoogleChinaStyleRedMap, GalbeRoProviders.GoogleChinaStyleBlueMap,
                GalbeRoProviders.SoSoMap, GalbeRoProviders.SoSoSatelliteMap, GalbeRoProviders.MarsMap, GalbeRoProviders.MapboxSatelliteMap },
                p => Assert.Same(p, GalbeRoProviders.TryGetProvider(p.DbId)));
        }

        [Fact]
        public void TwoSourcesAreEqualOnlyWhenTheyAreTheSame()
        {
            Assert.True(GalbeRoProviders.BingMap.Equals(BingMapProvider.Instance));
            Assert.False(GalbeRoProviders.BingMap.Equals(GalbeRoProviders.BingChinaMap));
            Assert.False(GalbeRoProviders.BingMap.Equals(null));
            // Bing and Bing China need distinct DbIds, or a lookup by Id could not tell them
            // apart.
            Assert.NotEqual(GalbeRoProviders.BingMap.DbId, GalbeRoProviders.BingChinaMap.DbId);
            // ToString gives the same name that GetMapProviderByName accepts above.
            Assert.Equal("Bing", GalbeRoProviders.BingMap.ToString());
        }
    }
}
