// The tests drive WinForms windows and modal dialogs, which Mono's WinForms and its text drawing
// do not take from several threads at once: every test runs on one thread, one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]
