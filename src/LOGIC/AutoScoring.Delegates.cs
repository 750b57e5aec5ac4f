/*
 * Callback signatures for auto-scoring progress, which carries a target, a text and a count, and
 * for log messages.
 */
using TORLATIX.WinCan.Standards;
using System.Data.Common;
using TORLATIX.WinCan;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    public delegate void AutoScoring_OnProgress(object sender, string showWhat, string text, int count);
    public delegate void AutoScoring_OnLogging(object sender, string logWhat, string text);

}
