using Xunit;

// The library keeps its connections and settings in static fields: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
