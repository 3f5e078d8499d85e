using Xunit;

// Mono's System.Drawing is not thread-safe: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
