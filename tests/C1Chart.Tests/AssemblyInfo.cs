// The tests create Windows Forms controls and open dialogs; Mono's Windows Forms is not safe to
// drive from several threads at once, so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
