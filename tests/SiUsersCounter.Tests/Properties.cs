// The tests share one database and one example site, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
