/*
 * Scans a section's observations to find whether its inspection was aborted, at what distance, and
 * whether both directions were recorded. FindAbortInspection converts each distance through
 * InterpretObsDistance and returns its results through ref parameters, so the caller sets their
 * starting values.
 */
using System.Collections.Generic;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    public class SectionUtil
    {
        /// <summary>
        /// Converts the observation distance to a float value. Returns 0 when no distance is given.
        /// </summary>
        /// <param name="sectionLength"></param>
        /// <param name="obsDistance"></param>
        /// <param name="obsReverseInsp"></param>
        /// <returns></returns>
        static public float InterpretObsDistance(float sectionLength, decimal? obsDistance, int? obsReverseInsp)
        {
            // The result depends only on obsDistance: 12.5 becomes 12.5f, and null stays 0.
            float val = 0;

            if (obsDistance.HasValue)
            {
                val = (float)obsDistance.Value;
            }

            return val;
        }

        static public void FindAbortInspection(TORLATIX.WinCan.DrawGraph.Section section,
            IEnumerable<TORLATIX.WinCan.Data.EF.SECOBS> secobsList,
            ref bool combinedInspection, ref bool abortInspection, ref float abortInspectionDistance)
        {
            var right = false;
            var left = false;

            foreach (var secobs in secobsList)
            {
                var distance = InterpretObsDistance(section.Length, secobs.OBS_Distance, secobs.OBS_ReverseInsp);

                // A null direction counts as 0; values other than 0 and 1 mark neither side.
                if ((secobs.OBS_ReverseInsp ?? 0) == 0)
                    right = true;
                if ((secobs.OBS_ReverseInsp ?? 0) == 1)
                    left = true;

                var codeTypeFlags = secobs.OBS_CodeTypeFlags ?? 0;
                // Only the first observation with bit 0 set records its distance, and none does if
                // abortInspection arrives already true.
                if (!abortInspection && (codeTypeFlags & 1) != 0)
                {
                    abortInspection = true;
                    abortInspectionDistance = distance;
                }
            }
            // Wenn gegenseitige Zustandserfassung erst dann ggf. aborted setzen!
            if (right && left)
            {
                // abortInspectionDistance keeps whatever value it had here.
                combinedInspection = true;
                abortInspection = false;
            }
        }
    }
}
