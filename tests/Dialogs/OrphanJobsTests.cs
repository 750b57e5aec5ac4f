/*
 * Tests for two standalone jobs. The configuration editor dialog is driven through its private
 * controls by a Modal.When callback that runs once the dialog is shown. The Macro step runner has
 * its private step list filled directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using Xunit;

namespace Tests.Dialogs
{
    public class OrphanJobsTests
    {
        // ConfigEditor: the tree shows the program configuration; editing a key's value writes it and enables OK.
        [Fact]
        public void ConfigEditorEditsAKey()
        {
            MainFormJobsTests.NewMainForm();
            var config = TORLATIX.WinCan.Common.Application.Configuration;
            config.Set("RtDialogsTest", "Answer", ConfigControl.DontForceSave, "1");
            bool okEnabled = false;
            // This callback runs while ShowDialog is blocking. It selects the section's key node,
            // types "42" into the value box, records whether OK became enabled, then closes the
            // dialog.
            Modal.When<ConfigEditor>(d =>
            {
                var page = Modal.Field<BasePropertyPage>(d, "basePropertyPage");
                var tree = Modal.Field<TreeView>(page, "m_tree");
                tree.SelectedNode = tree.Nodes["RtDialogsTest"].Nodes["Answer"];
                Modal.Field<TextBox>(page, "m_values").Text = "42";
                okEnabled = ((Button)d.AcceptButton).Enabled;
                d.Close();
            });
            new ConfigEditor("Config").ShowDialog(ShowMode.Modal, PresetMode.None, config);
            // The value reads back as "42" even though the dialog was closed without pressing OK,
            // so editing the text box writes straight into the configuration.
            Assert.Equal("42", Convert.ToString(config.GetValues("RtDialogsTest", "Answer")[0]));
            Assert.True(okEnabled);
        }
    
        // Macro: Execute runs the steps one after the other (each step's end starts the next); Wait waits its seconds.
        [Fact]
        public void MacroRunsItsStepsInTurn()
        {
            var macro = new Macro();
            var steps = Modal.Field<System.Collections.Generic.List<Macro.Entry>>(macro, "m_Steps");
            steps.Add(new Macro.Entry(Macro.Actions.Wait, 0.2));
            steps.Add(new Macro.Entry(Macro.Actions.Wait, 0.2));
            var start = DateTime.Now;
            // Two 0.2 s waits must take at least 0.4 s in all, and the step index ends at 2, one
            // past the last step. So Execute runs the steps in turn and returns only when both are
            // done.
            macro.Execute();
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(0.4));
            Assert.Equal(2, Modal.Field<int>(macro, "m_CurrentStep"));
        }
    }
}
