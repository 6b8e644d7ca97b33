using Xunit;

// The program keeps its state in statics (App, the editor singletons, the serial port), so
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
