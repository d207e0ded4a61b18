// The tests open windows and message boxes on one display and share the registry and files:
// they run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
