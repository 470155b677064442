using Xunit;

// The manager and the stand-in it is attached to are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
