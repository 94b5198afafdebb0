using Xunit;

// The game keeps its state in statics and the engine stand-in is one player: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
