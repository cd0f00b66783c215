using Xunit;

// The platform, the device controller and the app are set once per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
