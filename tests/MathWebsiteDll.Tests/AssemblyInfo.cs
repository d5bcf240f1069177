using Xunit;

// The solvers keep their working state in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
