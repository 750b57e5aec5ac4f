// WinForms under Mono crashes natively when two test classes drive forms on two threads at once: run test classes one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
