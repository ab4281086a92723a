// The engine stand-in keeps its objects, time and settings in static state: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
