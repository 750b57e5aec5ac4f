/*
 * Writes the results of an automatic scoring run back into the project's user database, one
 * section at a time. For each object record held by m_evaluator, it looks up the matching section.
 * Unless _06_JapanType is set, it copies each defect's grades and scores onto the section's
 * observations. It then finds or creates the statistics rows that the active m_styleFlags call for
 * and fills them from the record. A running maximum from those rows becomes the section's highest
 * grade, stored with the scoring standard and one shared timestamp, and each section is committed
 * before the next record is handled.
 */
using System;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using System.Data.SqlClient;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.Transfer;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.WinCan.Data.EF;
using System.Data.SqlTypes;
using TORLATIX.WinCan.Database;
using TORLATIX.Data;
using TORLATIX.WinCan.Globals;
using TORLATIX.Tech;
using TORLATIX.WinCan.Scoring;
using TORLATIX.WinCan.Assessment;
using System.Linq;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    public partial class AutoScoring
    {
        /// <summary>
        /// Must run after m_evaluator has been filled, since every written value comes from its
        /// ObjectRecord and DefectRecord entries. When m_evaluator or its Objects list is null, the
        /// method does nothing: no progress display and no database access. m_scoringCatalog and
        /// m_scoringProfile are dereferenced whenever a statistics row is valid, so they must be
        /// set by then.
        /// </summary>
        private void WriteSectionData()
        {
            // Any failure, whether from a lookup, an update or a commit, closes the progress
            // display and is rethrown. Sections committed in earlier iterations stay written.
            try
            {
                if (m_evaluator != null && m_evaluator.Objects != null)
                {
                    ShowProgressText("WINCAN: AutoScoring: " + "Write section data");
                    // The range equals the record count, and ShowProgress runs once per record
                    // whether or not its section is found, so the bar reaches its end.
                    StartProgress(m_evaluator.Objects.Count);

                    // Read once, so every statistics row and section written in this run carries
                    // the identical valuation date, however long the loop takes.
                    DateTime acutalDate = DateTime.Now;

                    foreach (ObjectRecord record in m_evaluator.Objects)
                    {
                        // record.Key is used as the section's primary key. Records whose section
                        // is not found are skipped without error and only advance the progress.
                        SecInspection section = WCProject.CurrentProject.UserDatabase.FindSecInspectionByPK(record.Key);
                        if (section.IsFound())
                        {
                            // Under _06_JapanType no observation is touched; its results go only
                            // into the static statistics row below.
                            if (m_styleFlags._06_JapanType == false)
                            {
                                foreach (DefectRecord defect in record.Defects)
                                {
                                    Guid key = defect.Key;
                                    // A defect whose observation is not found is skipped silently,
                                    // and the remaining defects are still processed.
                                    SecObservation obs = WCProject.CurrentProject.UserDatabase.FindSecObservationByPK(key);
                                    if (obs.IsFound())
                                    {
                                        // For these two flags only the H pair is written, and
                                        // whether it is kept depends on GradeH alone. The S and O
                                        // fields keep whatever they held before.
                                        if (m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type)
                                        {
                                            if (defect.GradeH != 0)
                                            {
                                                // A nonzero GradeH copies both values as they are,
                                                // e.g. GradeH 3 with ScoreH 0 stores a ScoreH of 0
                                                // rather than null.
                                                obs.Data.OBS_GradeH = defect.GradeH;
                                                obs.Data.OBS_ScoreH = defect.ScoreH;
                                            }
                                            else
                                            {
                                                // GradeH 0 clears both fields even when ScoreH is
                                                // nonzero, e.g. GradeH 0 with ScoreH 150 leaves both
                                                // null.
                                                obs.Data.OBS_GradeH = null;
                                                obs.Data.OBS_ScoreH = null;
                                            }
                                        }
                                        else if (m_styleFlags._16_DWAM149Type)
                                        {
                                            // Here a zero grade counts as present when its score
                                            // is 400, and a zero score counts as present when its
                                            // grade is 4. E.g. GradeS 4 with ScoreS 0 passes true
                                            // to Format for both GradeS and ScoreS, whereas the
                                            // default branch below would pass false for the score.
                                            obs.Data.OBS_GradeH = Format(((defect.GradeH != 0) || (defect.ScoreH == 400)), defect.GradeH);
                                            obs.Data.OBS_ScoreH = Format(((defect.ScoreH != 0) || (defect.GradeH == 4)), defect.ScoreH);
                                            obs.Data.OBS_GradeS = Format(((defect.GradeS != 0) || (defect.ScoreS == 400)), defect.GradeS);
                                            obs.Data.OBS_ScoreS = Format(((defect.ScoreS != 0) || (defect.GradeS == 4)), defect.ScoreS);
                                            obs.Data.OBS_GradeO = Format(((defect.GradeO != 0) || (defect.ScoreO == 400)), defect.GradeO);
                                            obs.Data.OBS_ScoreO = Format(((defect.ScoreO != 0) || (defect.GradeO == 4)), defect.ScoreO);
                                        }
                                        else
                                        {
                                            // In the default rule each of the six values goes to
                                            // Format with a condition that is true only when that
                                            // same value is nonzero, so a 0 is always passed with
                                            // false.
                                            obs.Data.OBS_GradeH = Format((defect.GradeH != 0), defect.GradeH);
                                            obs.Data.OBS_ScoreH = Format((defect.ScoreH != 0), defect.ScoreH);
                                            obs.Data.OBS_GradeS = Format((defect.GradeS != 0), defect.GradeS);
                                            obs.Data.OBS_ScoreS = Format((defect.ScoreS != 0), defect.ScoreS);
                                            obs.Data.OBS_GradeO = Format((defect.GradeO != 0), defect.GradeO);
                                            obs.Data.OBS_ScoreO = Format((defect.ScoreO != 0), defect.ScoreO);
                                        }
                                        WCProject.CurrentProject.UserDatabase.Update(obs);
                                    }
                                }
                            }


                            // Running maximum over the values picked in the blocks below; it
                            // restarts at 0 for each section. A section where no block applies, or
                            // whose values are all 0 or less, ends with 0 as its highest grade.
                            Decimal highest = 0;
                            // Loads every statistics row of this section recorded under the
                            // current scoring standard. A null standard becomes an empty pattern,
                            // and single quotes are doubled, so a standard named A'B is sent as
                            // A''B.
                            SECSTAT[] statData = WCProject.CurrentProject.UserDatabase.SECSTATS("SIN_ID_REF=" + section.PrimaryKey + " and STA_ValuationMethod like '" + (m_scoringStandard ?? "").Replace("'", "''") + "'", "", 0, 0);

                            // Only one of these five flags is served, in the order listed: with
                            // both _10_IsybauOldType and _14_DanDasType set, the row is filled the
                            // IsybauOld way. The _16_DWAM149Type branch below is reached only when
                            // none of the five is set.
                            if (m_styleFlags._06_JapanType || m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type
                                || m_styleFlags._13_IsybauXMLType || m_styleFlags._14_DanDasType)
                            {
                                // Reuses the first non-default-view row with STA_Context 1;
                                // otherwise it builds a new row from the STATISTICS_STATIC
                                // template. Repeated runs with the same standard therefore refill
                                // that row instead of adding another.
                                SECSTAT dbStat = statData.Where(d => d.FAM_Defaultview == false && d.STA_Context == 1).FirstOrDefault();
                                SecStatistics stat;
                                if (dbStat == null)
                                    stat = section.NewStatistics("STATISTICS_STATIC", false);
                                else
                                    stat = WCProject.CurrentProject.UserDatabase.NewSecStatistics(dbStat);

                                // Fields are assigned only when the row is valid. The catalog,
                                // profile, template, method, date, count and length fields set
                                // first are common to all five style branches.
                                if (stat.IsValid())
                                {
                                    stat.Data.STA_Catalog_REF = m_scoringCatalog.Key;
                                    stat.Data.STA_Profile_REF = m_scoringProfile.Key;
                                    stat.Data.STA_Template_REF = m_underlayingTemplate;
                                    stat.Data.STA_ValuationMethod = m_scoringStandard;
                                    stat.Data.STA_ValuationDate = acutalDate;
                                    // SysDefCount is cast to int for the count field.
                                    stat.Data.STA_DefectCount = (int)record.SysDefCount;
                                    stat.Data.STA_SurveyLength = record.SectionLength;
                                    if (m_styleFlags._06_JapanType)
                                    {
                                        // The Auto fields receive the record's count values in
                                        // this branch, and the section maximum follows
                                        // record.Grade.
                                        stat.Data.STA_InterimGradeAuto = record.GradeCountH;
                                        stat.Data.STA_InterimScoreAuto = record.GradeCountS;
                                        stat.Data.STA_FinalGradeAuto = record.GradeCountO;
                                        stat.Data.STA_FinalScoreAuto = record.ScoreCountH;

                                        stat.Data.STA_DefectGrade = record.Grade;

                                        if (record.Grade > highest)
                                        {
                                            highest = record.Grade;
                                        }
                                    } 
                                    else if (m_styleFlags._10_IsybauOldType)
                                    {
                                        // StatePoints needs an explicit decimal conversion. The
                                        // section maximum follows SysMaxGrade here, not the
                                        // record.Grade written to STA_DefectGrade.
                                        stat.Data.STA_HighestScore = record.SysMaxScore;
                                        stat.Data.STA_HighestGrade = record.SysMaxGrade;
                                        stat.Data.STA_AdditionScore = (decimal)record.StatePoints; 
                                        stat.Data.STA_TotalScore = record.Score;
                                        stat.Data.STA_DefectGrade = record.Grade;

                                        if (record.SysMaxGrade > highest)
                                        {
                                            highest = record.SysMaxGrade;
                                        }
                                    }
                                    else if (m_styleFlags._11_ATVM143Type)
                                    {
                                        // STA_HighestGrade takes SysMaxGrade, yet the section
                                        // maximum below follows record.Grade, so the two can
                                        // differ.
                                        stat.Data.STA_HighestGrade = record.SysMaxGrade;

                                        stat.Data.STA_TotalScore = record.OperatingTotal;
                                        stat.Data.STA_MeanScore = record.Score;
                                        // The int cast drops any fraction before formatting, so an
                                        // OperatingPeak of 2.7 is stored as the text "2".
                                        stat.Data.STA_ValuationText = ((int)record.OperatingPeak).ToString();

                                        if (record.Grade > highest)
                                        {
                                            highest = record.Grade;
                                        }
                                    }
                                    else if (m_styleFlags._13_IsybauXMLType)
                                    {
                                        // Interim and factor fields hold the system maximum, peak
                                        // and length; the final Auto fields hold the record's
                                        // score and grade, and record.Grade alone feeds the
                                        // section maximum.
                                        stat.Data.STA_InterimScoreAuto = record.SysMaxScore;
                                        stat.Data.STA_InterimGradeAuto = record.SysDefPeak;
                                        stat.Data.STA_ScoreFactor = record.SysDefLength;

                                        stat.Data.STA_AdditionScore = record.SysAddOnPoints;
                                        stat.Data.STA_FinalScoreAuto = record.Score;
                                        stat.Data.STA_FinalGradeAuto = record.Grade;

                                        if (record.Grade > highest)
                                        {
                                            highest = record.Grade;
                                        }
                                    }
                                    else if (m_styleFlags._14_DanDasType)
                                    {
                                        // Same field mapping and maximum rule as the
                                        // _10_IsybauOldType branch.
                                        stat.Data.STA_HighestScore = record.SysMaxScore;
                                        stat.Data.STA_HighestGrade = record.SysMaxGrade;

                                        stat.Data.STA_AdditionScore = (decimal)record.StatePoints;
                                        stat.Data.STA_TotalScore = record.Score;
                                        stat.Data.STA_DefectGrade = record.Grade;

                                        if (record.SysMaxGrade > highest)
                                        {
                                            highest = record.SysMaxGrade;
                                        }
                                    }
                                }
                                // Rows reused from statData and rows built from a template both
                                // pass through here; Insertable alone decides which database call
                                // is made. This step runs whether or not IsValid passed above.
                                if (stat.Insertable)
                                    WCProject.CurrentProject.UserDatabase.Insert(stat);
                                else
                                    WCProject.CurrentProject.UserDatabase.Update(stat);
                            }
                            else if (m_styleFlags._16_DWAM149Type)
                            {
                                // STA_Context 30 pairs with the STATISTICS_HYDRAULIC template.
                                // Under _16_DWAM149Type this is the first of three rows written
                                // per section; contexts 26 and 29 follow.
                                SECSTAT dbStat = statData.Where(d => d.FAM_Defaultview == false && d.STA_Context == 30).FirstOrDefault();
                                SecStatistics stat;
                                if (dbStat == null)
                                    stat = section.NewStatistics("STATISTICS_HYDRAULIC", false);
                                else
                                    stat = WCProject.CurrentProject.UserDatabase.NewSecStatistics(dbStat);

                                if (stat.IsValid())
                                {
                                    stat.Data.STA_Catalog_REF = m_scoringCatalog.Key;
                                    stat.Data.STA_Profile_REF = m_scoringProfile.Key;
                                    stat.Data.STA_Template_REF = m_underlayingTemplate;
                                    stat.Data.STA_ValuationMethod = m_scoringStandard;
                                    stat.Data.STA_ValuationDate = acutalDate;
                                    // HydraulicCount is cast to int here, and the same value is
                                    // also stored without the cast in STA_ScoreFactor.
                                    stat.Data.STA_DefectCount = (int)record.HydraulicCount;
                                    stat.Data.STA_SurveyLength = record.SectionLength;

                                    stat.Data.STA_HighestGrade = record.HydraulicPeak;
                                    stat.Data.STA_InterimScoreAuto = record.HydraulicOveral;
                                    stat.Data.STA_HighestScore = record.HydraulicTotal;
                                    stat.Data.STA_MeanScore = record.HydraulicMean;
                                    stat.Data.STA_ScoreFactor = record.HydraulicCount;
                                    // TotalScore takes the record-level ScoreH. ValuationText
                                    // formats SysMaxScore with the current culture, so the decimal
                                    // separator can differ between machines.
                                    stat.Data.STA_TotalScore = record.ScoreH;

                                    stat.Data.STA_ValuationText = record.SysMaxScore.ToString();

                                    // HydraulicPeak is both the stored highest grade and the value
                                    // fed to the section maximum.
                                    if (record.HydraulicPeak > highest)
                                    {
                                        highest = record.HydraulicPeak;
                                    }
                                }

                                if (stat.Insertable)
                                {
                                    WCProject.CurrentProject.UserDatabase.Insert(stat);
                                }
                                else
                                {
                                    WCProject.CurrentProject.UserDatabase.Update(stat);
                                }
                            }

                            // Entered for _03_EnglishType or _16_DWAM149Type, but the branch
                            // inside is picked by _15_PACPType first. PACP handling therefore
                            // needs one of those two flags as well, and with PACP plus DWAM149 the
                            // PACP mapping replaces the DWAM149 one.
                            if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type)
                            {
                                // STA_Context 26 pairs with the STATISTICS_STRUCTURAL template for
                                // new rows.
                                SECSTAT dbStat = statData.Where(d => d.FAM_Defaultview == false && d.STA_Context == 26).FirstOrDefault();
                                SecStatistics stat;
                                if (dbStat == null)
                                    stat = section.NewStatistics("STATISTICS_STRUCTURAL", false);
                                else
                                    stat = WCProject.CurrentProject.UserDatabase.NewSecStatistics(dbStat);
                                if (stat.IsValid())
                                {
                                    stat.Data.STA_Catalog_REF = m_scoringCatalog.Key;
                                    stat.Data.STA_Profile_REF = m_scoringProfile.Key;
                                    stat.Data.STA_Template_REF = m_underlayingTemplate;
                                    stat.Data.STA_ValuationMethod = m_scoringStandard;
                                    stat.Data.STA_ValuationDate = acutalDate;
                                    stat.Data.STA_DefectCount = (int)record.StructuralCount;
                                    stat.Data.STA_SurveyLength = record.SectionLength;

                                    if (m_styleFlags._15_PACPType)
                                    {
                                        stat.Data.STA_QuickScore = record.StructuralQuick;
                                        stat.Data.STA_TotalScore = record.StructuralTotal;
                                        stat.Data.STA_PeakScore = record.StructuralOveral;
                                        stat.Data.STA_MeanScore = record.StructuralMean;
                                        // The stored highest grade is StructuralOveralIndex, while
                                        // the section maximum follows StructuralPeak.
                                        stat.Data.STA_HighestGrade = record.StructuralOveralIndex;
                                        if (record.StructuralPeak > highest)
                                        {
                                            highest = record.StructuralPeak;
                                        }
                                    }
                                    else if (m_styleFlags._03_EnglishType)
                                    {
                                        stat.Data.STA_TotalScore = record.StructuralTotal;
                                        // PeakScore receives the original StructuralPeak before
                                        // the line below overwrites it; moving that line earlier
                                        // would store the grade as the peak.
                                        stat.Data.STA_PeakScore = record.StructuralPeak;
                                        stat.Data.STA_MeanScore = record.StructuralMean;
                                        stat.Data.STA_HighestGrade = record.StructuralGrade;
                                        // Changes the in-memory record, so any code reading it
                                        // afterwards sees the grade as the peak, e.g. a peak of
                                        // 3.5 with grade 4 becomes 4.
                                        record.StructuralPeak = record.StructuralGrade;
                                        if (record.StructuralGrade > highest)
                                        {
                                            highest = record.StructuralGrade;
                                        }
                                    }
                                    else if (m_styleFlags._16_DWAM149Type)
                                    {
                                        // Same layout as the hydraulic row, filled from the
                                        // structural values and the record's ScoreS.
                                        stat.Data.STA_HighestGrade = record.StructuralPeak;

                                        stat.Data.STA_InterimScoreAuto = record.StructuralOveral;
                                        stat.Data.STA_HighestScore = record.StructuralTotal;
                                        stat.Data.STA_MeanScore = record.StructuralMean;
                                        stat.Data.STA_ScoreFactor = record.StructuralCount;
                                        stat.Data.STA_TotalScore = record.ScoreS;

                                        stat.Data.STA_ValuationText = record.SysMaxScore.ToString();

                                        if (record.StructuralPeak > highest)
                                        {
                                            highest = record.StructuralPeak;
                                        }
                                    }
                                }

                                if (stat.Insertable)
                                {
                                    WCProject.CurrentProject.UserDatabase.Insert(stat);
                                }
                                else
                                {
                                    WCProject.CurrentProject.UserDatabase.Update(stat);
                                }
                            }

                            if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type)
                            {
                                // STA_Context 29 pairs with the STATISTICS_OPERATING template. The
                                // flag checks and branch order mirror the structural block.
                                SECSTAT dbStat = statData.Where(d => d.FAM_Defaultview == false && d.STA_Context == 29).FirstOrDefault();
                                SecStatistics stat;
                                if (dbStat == null)
                                    stat = section.NewStatistics("STATISTICS_OPERATING", false);
                                else
                                    stat = WCProject.CurrentProject.UserDatabase.NewSecStatistics(dbStat);

                                if (stat.IsValid())
                                {
                                    stat.Data.STA_Catalog_REF = m_scoringCatalog.Key;
                                    stat.Data.STA_Profile_REF = m_scoringProfile.Key;
                                    stat.Data.STA_Template_REF = m_underlayingTemplate;
                                    stat.Data.STA_ValuationMethod = m_scoringStandard;
                                    stat.Data.STA_ValuationDate = acutalDate;
                                    stat.Data.STA_DefectCount = (int)record.OperatingCount;
                                    stat.Data.STA_SurveyLength = record.SectionLength;

                                    if (m_styleFlags._15_PACPType)
                                    {
                                        stat.Data.STA_QuickScore = record.OperatingQuick;
                                        stat.Data.STA_TotalScore = record.OperatingTotal;
                                        stat.Data.STA_PeakScore = record.OperatingOveral;
                                        stat.Data.STA_MeanScore = record.OperatingMean;
                                        // The stored highest grade is OperatingOveralIndex, while
                                        // the section maximum follows OperatingPeak.
                                        stat.Data.STA_HighestGrade = record.OperatingOveralIndex;
                                        if (record.OperatingPeak > highest)
                                        {
                                            highest = record.OperatingPeak;
                                        }
                                    }
                                    else if (m_styleFlags._03_EnglishType)
                                    {
                                        stat.Data.STA_TotalScore = record.OperatingTotal;
                                        // PeakScore takes OperatingPeak before the next lines
                                        // overwrite it with OperatingGrade in the record.
                                        stat.Data.STA_PeakScore = record.OperatingPeak;
                                        stat.Data.STA_MeanScore = record.OperatingMean;
                                        stat.Data.STA_HighestGrade = record.OperatingGrade;
                                        record.OperatingPeak = record.OperatingGrade;
                                        if (record.OperatingGrade > highest)
                                        {
                                            highest = record.OperatingGrade;
                                        }
                                    }
                                    else if (m_styleFlags._16_DWAM149Type)
                                    {
                                        // Same layout as the hydraulic and structural rows, filled
                                        // from the operating values and the record's ScoreO.
                                        stat.Data.STA_HighestGrade = record.OperatingPeak;

                                        stat.Data.STA_InterimScoreAuto = record.OperatingOveral;
                                        stat.Data.STA_HighestScore = record.OperatingTotal;
                                        stat.Data.STA_MeanScore = record.OperatingMean;
                                        stat.Data.STA_ScoreFactor = record.OperatingCount;
                                        stat.Data.STA_TotalScore = record.ScoreO;

                                        stat.Data.STA_ValuationText = record.SysMaxScore.ToString();

                                        if (record.OperatingPeak > highest)
                                        {
                                            highest = record.OperatingPeak;
                                        }
                                    }
                                }

                                if (stat.Insertable)
                                {
                                    WCProject.CurrentProject.UserDatabase.Insert(stat);
                                }
                                else
                                {
                                    WCProject.CurrentProject.UserDatabase.Update(stat);
                                }
                            }
                            // The section is stamped with the standard and date even when no
                            // statistics block matched the flags; in that case INS_HighestGrade is
                            // 0.
                            section.Data.INS_RateText = m_scoringStandard;
                            section.Data.INS_RateDate = acutalDate;
                            section.Data.INS_HighestGrade = highest;

                            WCProject.CurrentProject.UserDatabase.Update(section);
                            // Committing inside the loop writes each section's changes before the
                            // next record is read, so a failure later in the run leaves earlier
                            // sections in place.
                            WCProject.CurrentProject.UserDatabase.Commit(true);
                        }
                        // Placed outside the IsFound check, so skipped records still advance the
                        // progress.
                        ShowProgress();
                    }

                    EndProgress();
                }
            }
            catch (Exception)
            {
                // Closes the progress display on failure; the bare throw rethrows the same
                // exception with its original stack trace.
                EndProgress();
                throw;
            }
        }
    }
}
