/*
 * Runs automatic scoring of a parent object against a named standard. Evaluate normalizes the
 * standard key, and PrepareStandard splits it into a standard name and an object type.
 * PrepareStandard then looks up the template ID, default profile and defect flags, loads the
 * catalog and, if the catalog style has ratings, binds a fresh Evaluator with event handlers
 * attached. Evaluate then prepares section or node data, runs the rating under a progress display
 * and writes the results back. The fields set in PrepareStandard are the shared state that
 * Evaluate and the handlers read afterwards.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    // ***********************************************************************
    /// <summary>
    /// Class AutoScoring
    /// </summary>
    public partial class AutoScoring
    {
        /// <summary>
        /// Evaluates the specified parent.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="forStandard">The standard.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Evaluate(BaseObjects parent, string forStandard)
        {
            if (BaseObjects.IsValid(parent) && !string.IsNullOrEmpty(forStandard))
            {
                // The key is trimmed and upper-cased before any lookup, so case and surrounding
                // spaces in the caller's text do not matter.
                forStandard = forStandard.Trim().ToUpper();
                if (PrepareStandard(forStandard))
                {
                    if (m_evaluator != null)
                    {
                        // PrepareStandard only returns true for SEC, PIP or NOD, so one of these
                        // branches always runs; SEC and PIP share the section path.
                        switch (m_objectType)
                        {
                            case "SEC":
                            case "PIP":
                                PrepareSectionData(parent);
                                ShowProgressText("Bewertung von Rohrstrecken wird vorbereitet....");
                                break;

                            case "NOD":
                                PrepareNodeData(parent);
                                ShowProgressText("Bewertung von Schächten wird vorbereitet....");
                                break;
                        }
                        // m_maxCount is read only after the prepare step has run for the current
                        // object type.
                        StartProgress(m_maxCount);
                        SystemRecord Rating = m_evaluator.Rate();
                        decimal dblScore = Rating.Score;
                        decimal dblGrade = Rating.Grade;
                        EndProgress();
                        // Results are written back through the same type split used for
                        // preparation, so data gathered for sections goes back to sections.
                        switch (m_objectType)
                        {
                            case "SEC":
                            case "PIP":
                                WriteSectionData();
                                break;

                            case "NOD":
                                WriteNodeData();
                                break;
                        }
                    }
                }
            }
        }
        #region automatische Bewertung

        /// <summary>
        /// Prepares the standard.
        /// </summary>
        /// <param name="forStandard">The standard.</param>
        /// <returns><c>true</c> if the evaluator could be prepared, <c>false</c> otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PrepareStandard(string forStandard)
        {
            ShowProgressText("Vorbereitungen für Standard " + forStandard + " laufen...");
            WriteLogging("Vorbereitungen für Standard '" + forStandard + "' laufen...");
            if (ScoringMatrix.ContainsKey(forStandard))
            {
                // The key is taken as a standard name, one separator character and a three-letter
                // type, e.g. "ABC_SEC" (length 7) gives "ABC" here and "SEC" below; keys must be
                // at least four characters long.
                m_scoringStandard = forStandard.Substring(0, forStandard.Length - 4).Trim().ToUpper();
                m_objectType = forStandard.Substring(forStandard.Length - 3).Trim().ToUpper();
                if (!new String[] { "SEC", "PIP", "NOD" }.Contains(m_objectType))
                {
                    WriteLogging("Objekttyp '" + m_objectType + "' wird nicht unterstützt.");
                    return false;
                }
                m_validStandards = ScoringMatrix[forStandard];
                string scoringTemplateID = null;
                // The first item whose Text equals the standard name wins; a null Value becomes an
                // empty string, which the check below rejects.
                foreach (AdvancedItem Standard in m_validStandards)
                {
                    if (m_scoringStandard == Standard.Text)
                    {
                        scoringTemplateID = "" + Standard.Value;
                        break;
                    }
                }
                string defaultProfile = null;
                // Without a template ID or a matching profile entry, defaultProfile stays null and
                // preparation ends with false.
                if (scoringTemplateID != null && ProfileMatrix.ContainsKey(scoringTemplateID))
                    defaultProfile = ProfileMatrix[scoringTemplateID];
                WriteLogging("Default Profile '" + defaultProfile + "' wird verwendet.");
                WriteLogging("");
                if (!string.IsNullOrEmpty(scoringTemplateID) && !string.IsNullOrEmpty(defaultProfile))
                {
                    // "FF" is used when the template has no entry; the first character drives the
                    // density flag and the second the length flag.
                    string defectFlags = "FF";
                    if (DefectMatrix.ContainsKey(scoringTemplateID))
                        defectFlags = DefectMatrix[scoringTemplateID];
                    m_calcDefectDensity = CoreLib.ToBool(defectFlags.Substring(0, 1));
                    m_calcDefectLength = CoreLib.ToBool(defectFlags.Substring(1, 1));
                    WriteLogging("Richtlinien-Eigenschaft 'Automatische Schadensdichte' ist: " + m_calcDefectDensity);
                    WriteLogging("Richtlinien-Eigenschaft 'Automatische schadenslänge' ist: " + m_calcDefectLength);
                    WriteLogging("");
                    // scoringTemplateID must be GUID text, since it is parsed to look up the
                    // loaded catalog.
                    if (!CatalogHelper.LoadedCatalogs.ContainsKey(new Guid(scoringTemplateID)))
                    {
                        WriteLogging("Regelwerk '" + m_scoringStandard + "' konnte nicht geladen werden");
                        return false;
                    }
                    m_scoringCatalog = CatalogHelper.LoadedCatalogs[new Guid(scoringTemplateID)].Catalog;
                    // FirstOrDefault yields null when no profile has the default name, and that
                    // null is passed on to Bind.
                    m_scoringProfile = m_scoringCatalog.Profiles().Where(p => p.Name == defaultProfile).FirstOrDefault();
                    string templateKey = "ScoringTemplates\\" + ("" + ((CatalogRow)m_scoringCatalog).Key).ToUpper();
                    // m_underlayingTemplate is only assigned when the key exists; otherwise it
                    // keeps its earlier value.
                    if (m_templateMatrix.ContainsKey(templateKey))
                        m_underlayingTemplate = new Guid(m_templateMatrix[templateKey]);
                    m_styleFlags = new CatalogStyleFlags(m_scoringCatalog.Style);
                    if (m_styleFlags._23_HasRatings)
                    {
                        // A new Evaluator is created on each successful preparation, and the three
                        // handlers are attached to it before Bind.
                        m_evaluator = new Evaluator();
                        m_evaluator.DefectCalculated += Evaluator_DefectCalculated;
                        m_evaluator.ObjectCalculated += Evaluator_ObjectCalculated;
                        m_evaluator.SystemCalculated += Evaluator_SystemCalculated;
                        m_evaluator.Bind(m_scoringCatalog, m_scoringProfile, 0);
                        return true;
                    }
                    else
                        WriteLogging("Bewertungsregeln konnten nicht geladen werden");
                }
            }
            // Reached for an unknown key, a missing template or profile, or a catalog without
            // ratings.
            return false;
        }

        #endregion
    }

}
