/*
 * Checks one section inspection and its observations that are not marked deleted against a catalog
 * and template, collecting translated messages into a Result of errors and warnings. GetValidation
 * only fixes the catalog and template to compare with. ValidateInspection then reads the
 * inspection, its section's length and its observations, and returns the filled Result. Nothing is
 * written back to the inspection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan
{
    /// <summary>Checks a section inspection and its observations for errors (must be mended) and warnings.</summary>
    public class DataValidation
    {
        /// <summary>The findings of one check.</summary>
        public class Result
        {
            public List<string> Errors { get; } = new List<string>();
            public List<string> Warnings { get; } = new List<string>();
            public bool HasErrors { get { return Errors.Count > 0; } }
            public bool HasWarnings { get { return Warnings.Count > 0; } }
            /// <summary>
            /// Okay is true only when both lists are empty, so a result with warnings alone is not
            /// Okay even though HasErrors is false.
            /// </summary>
            public bool Okay { get { return !HasErrors && !HasWarnings; } }
        }

        private DataValidation(WCProject project, Guid catalog, Guid template)
        {
            Project = project;
            Catalog = catalog;
            Template = template;
        }

        public WCProject Project { get; private set; }
        public Guid Catalog { get; private set; }
        public Guid Template { get; private set; }

        /// <summary>The rules for inspections made with this catalog and template.</summary>
        public static DataValidation GetValidation(WCProject project, Guid catalog, Guid template)
        {
            return new DataValidation(project, catalog, template);
        }

        /// <summary>
        /// Passes "DataValidation" as the translation context together with the key, the default
        /// English text and the format arguments. One key can therefore serve several places, as
        /// ClockPos does.
        /// </summary>
        private static string Txt(string key, string text, params object[] args)
        {
            return TORLATIX.Core.Translation.Txt("DataValidation", key, text, args);
        }

        public Result ValidateInspection(SECINSP inspection)
        {
            var result = new Result();
            if (inspection == null)
            {
                result.Errors.Add(Txt("NoInspection", "No inspection"));
                return result;
            }
            if (inspection.INS_Catalog_REF.HasValue && inspection.INS_Catalog_REF.Value != Catalog)
                result.Warnings.Add(Txt("OtherCatalog", "The inspection uses another catalog"));
            if (inspection.INS_Template_REF.HasValue && inspection.INS_Template_REF.Value != Template)
                result.Warnings.Add(Txt("OtherTemplate", "The inspection uses another template"));
            if (!inspection.INS_StartDate.HasValue)
                result.Warnings.Add(Txt("NoDate", "The inspection has no date"));

            // Length stays 0 when the section or its length is missing, or when reading them
            // throws InvalidOperationException. A length of 0 switches off the beyond-length
            // warning below.
            float length = 0;
            try
            {
                if (inspection.SECTION != null && inspection.SECTION.OBJ_Length.HasValue) length = (float)inspection.SECTION.OBJ_Length.Value;
            }
            catch (InvalidOperationException) { }

            List<SECOBS> observations;
            try
            {
                // Observations are loaded only when they are not loaded yet and the inspection has
                // an EntityKey, so a new, unattached inspection is checked against whatever
                // observations it holds in memory.
                if (!inspection.SECOBS.IsLoaded && inspection.EntityKey != null) inspection.SECOBS.Load();
                // Deleted observations are left out, and the rest are sorted by distance, then by
                // sort order, with a missing value counting as 0 in both. The #1, #2… numbers in
                // the messages follow this order.
                observations = inspection.SECOBS.Where(o => !o.OBS_Deleted.HasValue).OrderBy(o => o.OBS_Distance ?? 0).ThenBy(o => o.OBS_SortOrder ?? 0).ToList();
            }
            catch (InvalidOperationException)
            {
                observations = new List<SECOBS>();
            }
            // With no observations the check ends here with a warning, which is also the outcome
            // when loading them threw.
            if (observations.Count == 0)
            {
                result.Warnings.Add(Txt("NoObservations", "The inspection has no observations"));
                return result;
            }

            int n = 0;
            foreach (SECOBS o in observations)
            {
                n++;
                // For example, the third observation with code "BAB" is named "BAB (#3)", and one
                // without a code is named "#3".
                string name = string.IsNullOrEmpty(o.OBS_OpCode) ? "#" + n : o.OBS_OpCode + " (#" + n + ")";
                // A code of only spaces is not empty, so it still appears in the name, yet it gets
                // the NoCode error.
                if (string.IsNullOrWhiteSpace(o.OBS_OpCode))
                    result.Errors.Add(Txt("NoCode", "Observation {0} has no code", name));
                // The checks form one chain: a missing distance and a negative distance are
                // errors, while exceeding a known length is only a warning. For example, a length
                // of 25.5 and a distance of 30 give "… beyond the section length (25.50 m)".
                if (!o.OBS_Distance.HasValue)
                    result.Errors.Add(Txt("NoDistance", "Observation {0} has no distance", name));
                else if (o.OBS_Distance.Value < 0)
                    result.Errors.Add(Txt("NegativeDistance", "Observation {0} has a negative distance", name));
                else if (length > 0 && (float)o.OBS_Distance.Value > length)
                    result.Warnings.Add(Txt("BeyondLength", "Observation {0} lies beyond the section length ({1:0.00} m)", name, length));
                // Clock positions from 0 to 12 inclusive pass. Both positions share the ClockPos
                // key and text, so one observation can produce the same error twice.
                if (o.OBS_ClockPos1.HasValue && (o.OBS_ClockPos1.Value < 0 || o.OBS_ClockPos1.Value > 12))
                    result.Errors.Add(Txt("ClockPos", "Observation {0} has an invalid clock position", name));
                if (o.OBS_ClockPos2.HasValue && (o.OBS_ClockPos2.Value < 0 || o.OBS_ClockPos2.Value > 12))
                    result.Errors.Add(Txt("ClockPos", "Observation {0} has an invalid clock position", name));
            }
            return result;
        }
    }
}
