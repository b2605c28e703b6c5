// Mono's Windows Forms and the stand-in servers are shared state: run the test classes one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
