using Xunit;

// Several jobs share static state (the download factory's task database, the sources' proxy
// setting, the map manager), so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
