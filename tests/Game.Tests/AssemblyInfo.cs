using Xunit;

// The tests share static state (the engine stand-in, Edition, PlayFabHelper, ServiceLocator).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
