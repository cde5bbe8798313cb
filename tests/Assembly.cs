using Xunit;

// The forms under test share one WinForms thread state: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
