// The test classes share one container, its options and the mail-server stand-in: run them one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
