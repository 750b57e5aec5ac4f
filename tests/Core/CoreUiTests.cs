/*
 * Tests for two Windows Forms controls from the core UI library. One is a check list whose
 * checking rules depend on SingleSelection and ReadOnly. The other is a step wizard, driven
 * through a nested subclass that exposes its protected state and button handlers. Each test builds
 * its own control and disposes it at the end of a using block, so no state carries over between
 * tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using Xunit;

namespace Tests.Core
{
    public class AdvancedCheckListTests
    {
        /// <summary>
        /// Builds a three-item list whose values are "PROJECT", "SECTION" and "NODE" at indices 0,
        /// 1 and 2. A BindingContext is set explicitly because the list is never placed on a form,
        /// and a DataSource-bound list control needs one to fill its items.
        /// </summary>
        private static AdvancedCheckList Make(bool single)
        {
            var list = new AdvancedCheckList { SingleSelection = single, BindingContext = new BindingContext() };
            list.DataSource = new List<AdvancedItem>
            {
                new AdvancedItem(new[] { "Project" }, "PROJECT"),
                new AdvancedItem(new[] { "Section" }, "SECTION"),
                new AdvancedItem(new[] { "Node" }, "NODE"),
            };
            return list;
        }

        [Fact]
        public void SingleSelectionKeepsOneItemChecked()
        {
            using (var list = Make(true))
            {
                // Index 0 is checked, then index 2. In single-selection mode index 0 must be
                // unchecked again, leaving only index 2. The second assertion checks that the
                // items' own Checked flags agree with the control.
                list.SetItemChecked(0, true);
                list.SetItemChecked(2, true);
                Assert.Equal(new[] { 2 }, list.CheckedIndices.Cast<int>().ToArray());
                Assert.Equal(new[] { "NODE" }, list.AllItems.Where(i => i.Checked).Select(i => (string)i.Value).ToArray());
            }
        }

        [Fact]
        public void CheckItemsChecksExactlyTheGivenValues()
        {
            using (var list = Make(false))
            {
                list.SetItemChecked(0, true);
                // Index 0 was checked first. CheckItems must clear it rather than add to it,
                // leaving exactly indices 1 and 2.
                list.CheckItems(new[] { "SECTION", "NODE" });
                Assert.Equal(new[] { 1, 2 }, list.CheckedIndices.Cast<int>().ToArray());
            }
        }

        [Fact]
        public void ReadOnlyListRefusesUserChecks()
        {
            using (var list = Make(false))
            {
                // With ReadOnly set, even a programmatic SetItemChecked is expected to leave
                // nothing checked.
                list.ReadOnly = true;
                list.SetItemChecked(1, true);
                Assert.Empty(list.CheckedIndices.Cast<int>());
            }
        }
    }

    public class WizardUITests
    {
        /// <summary>
        /// Three-step wizard with panel indices 0 to 2; only the first is passed true in AddPanel.
        /// Init runs in the constructor, so the steps table is filled before any test reads
        /// Current.
        /// </summary>
        private class ThreeSteps : WizardUI
        {
            public ThreeSteps() { Init(); }
            protected override void FillStepsTable()
            {
                AddPanel(0, 1, "Jobs", "Jobs", true);
                AddPanel(1, 1, "Options", "Options", false);
                AddPanel(2, 1, "Summary", "Summary", false);
            }
            public string Current => m_currentPanel;
            public bool SummaryLoaded => m_panSummaryOnLoaded;
            /// <summary>
            /// Calls the protected click handlers directly, so the wizard never has to be shown on
            /// screen.
            /// </summary>
            public void Next() => btnNext_Click(this, System.EventArgs.Empty);
            public void Back() => btnBack_Click(this, System.EventArgs.Empty);
            public bool NextEnabled => btnNext.Enabled;
        }

        [Fact]
        public void NextAndBackWalkTheStepsAndTheSummaryIsShownByTheBase()
        {
            using (var w = new ThreeSteps())
            {
                Assert.Equal("Jobs", w.Current);
                w.Next();
                Assert.Equal("Options", w.Current);
                Assert.False(w.SummaryLoaded);
                // Reaching the last panel, "Summary", is what sets the summary-loaded flag; it was
                // still false on "Options". Next stays enabled on the last step, but pressing it
                // again leaves the wizard on "Summary", and Back goes one step back.
                w.Next();
                Assert.Equal("Summary", w.Current);
                Assert.True(w.SummaryLoaded);
                Assert.True(w.NextEnabled);
                w.Next();
                Assert.Equal("Summary", w.Current);
                w.Back();
                Assert.Equal("Options", w.Current);
            }
        }
    }
}
