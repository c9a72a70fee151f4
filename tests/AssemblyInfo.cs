// The tests share one database and one served page, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
