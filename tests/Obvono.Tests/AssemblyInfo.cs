using Xunit;

// The program's message routing is process-wide (MessageProviderBase), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
