using Xunit;

// The host stand-in keeps its documents and plug-ins in static state, as one CAD session does: tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
