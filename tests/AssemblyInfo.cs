using Xunit;

// The engine's and the game's singletons are static: tests in this process run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
