using Xunit;

// The programs keep their settings, logs and caches in the one application-data folder, as
// installed: tests that go through them run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
