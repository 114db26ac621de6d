// The tests share the schemas' static registration: run them one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
