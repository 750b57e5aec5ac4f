/*
 * Checks the joint counter dialog by clicking its private buttons, which it reaches through
 * reflection, and by reading its private label and its public JointCounter.
 */
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
using Xunit;

namespace Tests.App
{
    // The joint counter steps J5 -> J5/6 -> J6 up and back down, and OK hands the label back.
    public class JointCounterDialogTests
    {
        /// <summary>
        /// Reads a private instance field by name; an unknown name makes GetField return null and
        /// the call throw, which fails the test.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void CounterStepsThroughPairsAndOkReturnsIt()
        {
            using (var dlg = new JointCounterDialog { JointCounter = "J5" })
            {
                dlg.Show();
                var label = Field<Label>(dlg, "lblJointCounter");
                Field<Button>(dlg, "btnIncrement").PerformClick();
                Assert.Equal("J5/6", label.Text);
                Field<Button>(dlg, "btnIncrement").PerformClick();
                Assert.Equal("J6", label.Text);
                Field<Button>(dlg, "btnDecrement").PerformClick();
                Field<Button>(dlg, "btnDecrement").PerformClick();
                Assert.Equal("J5", label.Text);
                Assert.Equal("J5", dlg.JointCounter);
                // Setting the label to J0 directly tests the low end: decrement leaves J0
                // unchanged, and OK copies the label's text into JointCounter.
                label.Text = "J0";
                Field<Button>(dlg, "btnDecrement").PerformClick();
                Assert.Equal("J0", label.Text);
                Field<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal("J0", dlg.JointCounter);
            }
        }
    }
}
