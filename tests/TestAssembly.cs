using Xunit;

// The tests share the program's static book and windows, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
