using Xunit;

// The tests show WinForms windows and read the stand-in's shared feedback messages: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
