// Form1 keeps its connection in static fields, so the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
