using Xunit;

// The Unity stand-in is one engine per process: the tests that run the program take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
