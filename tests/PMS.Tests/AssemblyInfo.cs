using Xunit;

// Tests switch the program's shared state (AppManager.CommonInfo's module, the logged-in user),
// so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
