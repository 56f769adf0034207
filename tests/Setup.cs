using Xunit;

// The engine stand-in keeps one scene, as Unity does, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
