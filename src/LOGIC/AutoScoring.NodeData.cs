/*
 * Writes the results of an automatic scoring run back to the user database. WriteNodeData goes
 * through every object record held by m_evaluator and finds the matching node inspection. It
 * copies per-defect grades and scores onto the node observations, then creates or updates the node
 * statistics records, whose set and field mapping depend on the active m_styleFlags. The highest
 * grade reached across those statistics is stored on the inspection, together with the scoring
 * standard and one run timestamp, and each inspection is committed before the next one is read.
 * IsStandardValid is a separate helper that checks whether a standard key appears in a list of
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
	public partial class AutoScoring
	{
		/// <summary>
		/// Requires m_evaluator to hold the scored objects and m_scoringCatalog, m_scoringProfile,
		/// m_underlayingTemplate and m_scoringStandard to be set; the catalog and profile keys are
		/// read for every statistics record written. When the evaluator or its object list is null,
		/// nothing is written and no progress is shown. A record whose key matches no node
		/// inspection is skipped, but it still advances the progress.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void WriteNodeData()
		{
			// Any exception ends the whole run; progress is ended, the exception is passed to the
			// caller and later objects are not processed.
			try
			{
				if (m_evaluator != null && m_evaluator.Objects != null)
				{
					// Progress is sized to the object count, and ShowProgress runs once per record
					// whether or not its inspection is found, so the count ends exactly at the
					// total.
					ShowProgressText(@"TXxQ9WjcRa8ACujgB");
					StartProgress(m_evaluator.Objects.Count);

					// One timestamp is taken for the whole run, so every statistics record and
					// inspection written here carries the same valuation and rate date.
					DateTime now = DateTime.Now;
					foreach (ObjectRecord objectRecord in m_evaluator.Objects)
					{
						// The object record's key is used directly as the primary key of the node
						// inspection.
						NodeInspection n = WCProject.CurrentProject.UserDatabase.FindNodeInspectionByPK(objectRecord.Key);
						if (NodeInspection.IsFound(n))
						{
							// Japan-type scoring writes no per-defect values; only the statistics
							// and inspection fields further down are changed for it.
							if (!m_styleFlags._06_JapanType)
							{
								foreach (DefectRecord defectRecord in objectRecord.Defects)
								{
									// Each defect record's key is the primary key of a node
									// observation; defects with no matching observation are
									// skipped.
									Guid observationID = defectRecord.Key;
									NodeObservation defect = WCProject.CurrentProject.UserDatabase.FindNodeObservationByPK(observationID);
									if (NodeObservation.IsFound(defect))
									{
										// These two types store only the H pair and leave the S
										// and O fields untouched. A zero grade clears both values
										// to null even when the score is nonzero, so GradeH 0 with
										// ScoreH 15 leaves both fields null.
										if (m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type)
										{
											if (defectRecord.GradeH != 0)
											{
												defect.Data.OBS_GradeH = defectRecord.GradeH;
												defect.Data.OBS_ScoreH = defectRecord.ScoreH;
											}
											else
											{
												defect.Data.OBS_GradeH = null;
												defect.Data.OBS_ScoreH = null;
											}
										}
										else if (m_styleFlags._16_DWAM149Type)
										{
											// The first argument to Format is also true when the
											// grade is zero but the paired score is 400, or the
											// score is zero but the grade is 4. For example,
											// GradeH 0 with ScoreH 400 passes the grade on, while
											// GradeH 0 with ScoreH 0 does not.
											defect.Data.OBS_GradeH = Format(defectRecord.GradeH != 0 || defectRecord.ScoreH == 400, defectRecord.GradeH);
											defect.Data.OBS_ScoreH = Format(defectRecord.ScoreH != 0 || defectRecord.GradeH == 4, defectRecord.ScoreH);
											defect.Data.OBS_GradeS = Format(defectRecord.GradeS != 0 || defectRecord.ScoreS == 400, defectRecord.GradeS);
											defect.Data.OBS_ScoreS = Format(defectRecord.ScoreS != 0 || defectRecord.GradeS == 4, defectRecord.ScoreS);
											defect.Data.OBS_GradeO = Format(defectRecord.GradeO != 0 || defectRecord.ScoreO == 400, defectRecord.GradeO);
											defect.Data.OBS_ScoreO = Format(defectRecord.ScoreO != 0 || defectRecord.GradeO == 4, defectRecord.ScoreO);
										}
										else
										{
											// All remaining types test each field only on whether
											// its own value is nonzero.
											defect.Data.OBS_GradeH = Format(defectRecord.GradeH != 0, defectRecord.GradeH);
											defect.Data.OBS_ScoreH = Format(defectRecord.ScoreH != 0, defectRecord.ScoreH);
											defect.Data.OBS_GradeS = Format(defectRecord.GradeS != 0, defectRecord.GradeS);
											defect.Data.OBS_ScoreS = Format(defectRecord.ScoreS != 0, defectRecord.ScoreS);
											defect.Data.OBS_GradeO = Format(defectRecord.GradeO != 0, defectRecord.GradeO);
											defect.Data.OBS_ScoreO = Format(defectRecord.ScoreO != 0, defectRecord.ScoreO);
										}

										// Each observation is updated on its own; the changes are
										// committed together with the inspection at the end of
										// this record.
										WCProject.CurrentProject.UserDatabase.Update(defect);
									}
								}
							}

							// maxGrade starts at 0 and is only raised by the type branches below,
							// so an inspection with no matching branch gets a highest grade of 0.
							decimal maxGrade = 0;

							// Körper 
							NODSTAT[] vviewtype = WCProject.CurrentProject.UserDatabase.NODSTATS(@"t0xxCBDk0cgI9U0798(ldSd3nG#45lIdtnPXf5@OaGl" + n.PrimaryKey + @"t0xxCBDk0cgI9U0798(lx55SnG#7SfhRk1WCDQ" + m_scoringStandard + @"<unreadable>", @"", 0, 0);
							// vviewtype holds the node's existing statistics rows, queried with
							// the inspection key and m_scoringStandard. Each block below picks its
							// row by statistics type and either wraps the existing row or creates
							// a new one on the inspection.
							if (m_styleFlags._06_JapanType ||
								m_styleFlags._10_IsybauOldType ||
								m_styleFlags._11_ATVM143Type ||
								m_styleFlags._13_IsybauXMLType ||
								m_styleFlags._14_DanDasType)
							{
								// FirstOrDefault takes only the first row of this type, so if
								// several exist, only that one is rewritten.
								NODSTAT nODSTAT = vviewtype.Where((NODSTAT v) => v.NSS_Type == @"2UGisGZfQuy9Uc7NQ").FirstOrDefault();
								NodeStatistics nodeStatistics;
								if (nODSTAT == null)
								{
									// Create new
									nodeStatistics = n.NewStatistics(@"2UGisGZfQuy9Uc7NQ", false);
								}
								else
								{
									// Get exist
									nodeStatistics = WCProject.CurrentProject.UserDatabase.NewNodeStatistics(nODSTAT);
								}
								// When the statistics object is not valid, its fields are not
								// filled, but the insert-or-update step after this block still
								// runs.
								if (NodeStatistics.IsValid(nodeStatistics))
								{
									nodeStatistics.Data.STA_Catalog_REF = m_scoringCatalog.Key;
									nodeStatistics.Data.STA_Profile_REF = m_scoringProfile.Key;
									nodeStatistics.Data.STA_Template_REF = m_underlayingTemplate;
									nodeStatistics.Data.STA_ValuationMethod = m_scoringStandard;
									nodeStatistics.Data.STA_ValuationDate = now;
									nodeStatistics.Data.STA_DefectCount = (int)objectRecord.SysDefCount;
									nodeStatistics.Data.STA_SurveyLength = objectRecord.SectionLength;

									// The target fields differ per type: the same STA_ field can
									// hold a count, a score or a grade depending on which branch
									// wrote it, so readers of these rows must know the valuation
									// method.
									if (m_styleFlags._06_JapanType)
									{
										nodeStatistics.Data.STA_InterimGradeAuto = objectRecord.GradeCountH;
										nodeStatistics.Data.STA_InterimScoreAuto = objectRecord.GradeCountS;
										nodeStatistics.Data.STA_FinalGradeAuto = objectRecord.GradeCountO;
										nodeStatistics.Data.STA_FinalScoreAuto = objectRecord.ScoreCountH;
										nodeStatistics.Data.STA_DefectGrade = objectRecord.Grade;

										if (objectRecord.Grade > maxGrade)
										{
											maxGrade = objectRecord.Grade;
										}
									}
									else if (m_styleFlags._10_IsybauOldType)
									{
										// Isybau old and DanDas raise maxGrade from SysMaxGrade,
										// while the Japan, ATV M143 and Isybau XML branches use
										// Grade.
										nodeStatistics.Data.STA_HighestScore = objectRecord.SysMaxScore;
										nodeStatistics.Data.STA_HighestGrade = objectRecord.SysMaxGrade;
										nodeStatistics.Data.STA_AdditionScore = (decimal)objectRecord.StatePoints;
										nodeStatistics.Data.STA_TotalScore = objectRecord.Score;
										nodeStatistics.Data.STA_DefectGrade = objectRecord.Grade;

										if (objectRecord.SysMaxGrade > maxGrade)
										{
											maxGrade = objectRecord.SysMaxGrade;
										}
									}
									else if (m_styleFlags._11_ATVM143Type)
									{
										nodeStatistics.Data.STA_HighestGrade = objectRecord.SysMaxGrade;
										nodeStatistics.Data.STA_TotalScore = objectRecord.OperatingTotal;
										nodeStatistics.Data.STA_MeanScore = objectRecord.Score;
										// The int cast drops the fractional part before the value
										// is stored as text, so a peak of 3.7 is saved as "3".
										nodeStatistics.Data.STA_ValuationText = ((int)objectRecord.OperatingPeak).ToString();

										if (objectRecord.Grade > maxGrade)
										{
											maxGrade = objectRecord.Grade;
										}
									}
									else if (m_styleFlags._13_IsybauXMLType)
									{
										// Here the interim and final auto fields receive the
										// system maximum score, defect peak, score and grade, with
										// defect length as the score factor.
										nodeStatistics.Data.STA_InterimScoreAuto = objectRecord.SysMaxScore;
										nodeStatistics.Data.STA_InterimGradeAuto = objectRecord.SysDefPeak;
										nodeStatistics.Data.STA_ScoreFactor = objectRecord.SysDefLength;
										nodeStatistics.Data.STA_AdditionScore = objectRecord.SysAddOnPoints;
										nodeStatistics.Data.STA_FinalScoreAuto = objectRecord.Score;
										nodeStatistics.Data.STA_FinalGradeAuto = objectRecord.Grade;

										if (objectRecord.Grade > maxGrade)
										{
											maxGrade = objectRecord.Grade;
										}
									}
									else if (m_styleFlags._14_DanDasType)
									{
										nodeStatistics.Data.STA_HighestScore = objectRecord.SysMaxScore;
										nodeStatistics.Data.STA_HighestGrade = objectRecord.SysMaxGrade;
										nodeStatistics.Data.STA_AdditionScore = (decimal)objectRecord.StatePoints;
										nodeStatistics.Data.STA_TotalScore = objectRecord.Score;
										nodeStatistics.Data.STA_DefectGrade = objectRecord.Grade;

										if (objectRecord.SysMaxGrade > maxGrade)
										{
											maxGrade = objectRecord.SysMaxGrade;
										}
									}
								}

								// Insertable chooses between inserting a newly created record and
								// updating the one taken from vviewtype.
								if (nodeStatistics.Insertable)
									WCProject.CurrentProject.UserDatabase.Insert(nodeStatistics);
								else
									WCProject.CurrentProject.UserDatabase.Update(nodeStatistics);
							}
							else if (m_styleFlags._16_DWAM149Type)
							{
								// This type writes its hydraulic statistics under a different
								// statistics type than the types above, so the two row kinds never
								// overwrite each other.
								NODSTAT nODSTAT2 = vviewtype.Where((NODSTAT v) => v.NSS_Type == @"2UGisGZfKzOB3ULrZ").FirstOrDefault();
								NodeStatistics nodeStatistics2;
								if (nODSTAT2 == null)
								{
									// Create new
									nodeStatistics2 = n.NewStatistics(@"2UGisGZfKzOB3ULrZ", false);
								}
								else
								{
									// Get exist
									nodeStatistics2 = WCProject.CurrentProject.UserDatabase.NewNodeStatistics(nODSTAT2);
								}
								if (NodeStatistics.IsValid(nodeStatistics2))
								{
									nodeStatistics2.Data.STA_Catalog_REF = m_scoringCatalog.Key;
									nodeStatistics2.Data.STA_Profile_REF = m_scoringProfile.Key;
									nodeStatistics2.Data.STA_Template_REF = m_underlayingTemplate;
									nodeStatistics2.Data.STA_ValuationMethod = m_scoringStandard;
									nodeStatistics2.Data.STA_ValuationDate = now;
									// HydraulicCount is cast to int for the defect count, but is
									// also stored uncast as the score factor.
									nodeStatistics2.Data.STA_DefectCount = (int)objectRecord.HydraulicCount;
									nodeStatistics2.Data.STA_SurveyLength = objectRecord.SectionLength;
									nodeStatistics2.Data.STA_HighestGrade = objectRecord.HydraulicPeak;
									nodeStatistics2.Data.STA_InterimScoreAuto = objectRecord.HydraulicOveral;
									nodeStatistics2.Data.STA_HighestScore = objectRecord.HydraulicTotal;
									nodeStatistics2.Data.STA_MeanScore = objectRecord.HydraulicMean;
									nodeStatistics2.Data.STA_ScoreFactor = objectRecord.HydraulicCount;
									nodeStatistics2.Data.STA_TotalScore = objectRecord.ScoreH;
									// The valuation text holds the system maximum score as a
									// string, written the same way by the structural and operating
									// blocks of this type.
									nodeStatistics2.Data.STA_ValuationText = objectRecord.SysMaxScore.ToString();

									if (objectRecord.HydraulicPeak > maxGrade)
									{
										maxGrade = objectRecord.HydraulicPeak;
									}
								}
								if (nodeStatistics2.Insertable)
									WCProject.CurrentProject.UserDatabase.Insert(nodeStatistics2);
								else
									WCProject.CurrentProject.UserDatabase.Update(nodeStatistics2);
							}

							// Struktur
							if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type)
							{
								// Structural statistics are written only for English-type or this
								// type. The PACP branch inside applies only when one of those
								// flags is also set; because it is tested first, PACP takes
								// precedence over English.
								NODSTAT nODSTAT3 = vviewtype.Where((NODSTAT v) => v.NSS_Type == @"2UGisGZfQu0GybP2P").FirstOrDefault();
								NodeStatistics nodeStatistics3 = null;
								if (nODSTAT3 == null)
								{
									// Create new
									nodeStatistics3 = n.NewStatistics(@"2UGisGZfQu0GybP2P", false);
								}
								else
								{
									// Get exist
									nodeStatistics3 = WCProject.CurrentProject.UserDatabase.NewNodeStatistics(nODSTAT3);
								}

								if (NodeStatistics.IsValid(nodeStatistics3))
								{
									nodeStatistics3.Data.STA_Catalog_REF = m_scoringCatalog.Key;
									nodeStatistics3.Data.STA_Profile_REF = m_scoringProfile.Key;
									nodeStatistics3.Data.STA_Template_REF = m_underlayingTemplate;
									nodeStatistics3.Data.STA_ValuationMethod = m_scoringStandard;
									nodeStatistics3.Data.STA_ValuationDate = now;
									nodeStatistics3.Data.STA_DefectCount = (int)objectRecord.StructuralCount;
									nodeStatistics3.Data.STA_SurveyLength = objectRecord.SectionLength;

									if (m_styleFlags._15_PACPType)
									{
										// PACP stores the overall index as the highest grade, but
										// maxGrade is raised from StructuralPeak.
										nodeStatistics3.Data.STA_QuickScore = objectRecord.StructuralQuick;
										nodeStatistics3.Data.STA_TotalScore = objectRecord.StructuralTotal;
										nodeStatistics3.Data.STA_PeakScore = objectRecord.StructuralOveral;
										nodeStatistics3.Data.STA_MeanScore = objectRecord.StructuralMean;
										nodeStatistics3.Data.STA_HighestGrade = objectRecord.StructuralOveralIndex;

										if (objectRecord.StructuralPeak > maxGrade)
										{
											maxGrade = objectRecord.StructuralPeak;
										}
									}
									else if (m_styleFlags._03_EnglishType)
									{
										nodeStatistics3.Data.STA_TotalScore = objectRecord.StructuralTotal;
										nodeStatistics3.Data.STA_PeakScore = objectRecord.StructuralPeak;
										nodeStatistics3.Data.STA_MeanScore = objectRecord.StructuralMean;
										nodeStatistics3.Data.STA_HighestGrade = objectRecord.StructuralGrade;

										// Overwrites StructuralPeak on the in-memory record with
										// the grade, so any code reading this record after this
										// point sees the grade instead of the peak.
										objectRecord.StructuralPeak = objectRecord.StructuralGrade;

										if (objectRecord.StructuralGrade > maxGrade)
										{
											maxGrade = objectRecord.StructuralGrade;
										}
									}
									else if (m_styleFlags._16_DWAM149Type)
									{
										// For this type the structural peak is both the highest
										// grade and the value compared against maxGrade.
										nodeStatistics3.Data.STA_HighestGrade = objectRecord.StructuralPeak;
										nodeStatistics3.Data.STA_InterimScoreAuto = objectRecord.StructuralOveral;
										nodeStatistics3.Data.STA_HighestScore = objectRecord.StructuralTotal;
										nodeStatistics3.Data.STA_MeanScore = objectRecord.StructuralMean;
										nodeStatistics3.Data.STA_ScoreFactor = objectRecord.StructuralCount;
										nodeStatistics3.Data.STA_TotalScore = objectRecord.ScoreS;
										nodeStatistics3.Data.STA_ValuationText = objectRecord.SysMaxScore.ToString();

										if (objectRecord.StructuralPeak > maxGrade)
										{
											maxGrade = objectRecord.StructuralPeak;
										}
									}
								}

								if (nodeStatistics3.Insertable)
									WCProject.CurrentProject.UserDatabase.Insert(nodeStatistics3);
								else
									WCProject.CurrentProject.UserDatabase.Update(nodeStatistics3);
							}

							// Betrieb
							if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type)
							{
								// Operating statistics follow the same rules and field layout as
								// the structural block, using the operating values of the record.
								NODSTAT nODSTAT4 = vviewtype.Where((NODSTAT v) => v.NSS_Type == @"2UGisGZfQ7REm5bIk").FirstOrDefault();
								NodeStatistics nodeStatistics4 = null;
								if (nODSTAT4 == null)
								{
									// Create new
									nodeStatistics4 = n.NewStatistics(@"2UGisGZfQ7REm5bIk", false);
								}
								else
								{
									// Get exist
									nodeStatistics4 = WCProject.CurrentProject.UserDatabase.NewNodeStatistics(nODSTAT4);
								}

								if (NodeStatistics.IsValid(nodeStatistics4))
								{
									nodeStatistics4.Data.STA_Catalog_REF = m_scoringCatalog.Key;
									nodeStatistics4.Data.STA_Profile_REF = m_scoringProfile.Key;
									nodeStatistics4.Data.STA_Template_REF = m_underlayingTemplate;
									nodeStatistics4.Data.STA_ValuationMethod = m_scoringStandard;
									nodeStatistics4.Data.STA_ValuationDate = now;
									nodeStatistics4.Data.STA_DefectCount = (int)objectRecord.OperatingCount;
									nodeStatistics4.Data.STA_SurveyLength = objectRecord.SectionLength;

									if (m_styleFlags._15_PACPType)
									{
										// As with the structural block, PACP raises maxGrade from
										// OperatingPeak rather than the overall index stored as
										// the highest grade.
										nodeStatistics4.Data.STA_QuickScore = objectRecord.OperatingQuick;
										nodeStatistics4.Data.STA_TotalScore = objectRecord.OperatingTotal;
										nodeStatistics4.Data.STA_PeakScore = objectRecord.OperatingOveral;
										nodeStatistics4.Data.STA_MeanScore = objectRecord.OperatingMean;
										nodeStatistics4.Data.STA_HighestGrade = objectRecord.OperatingOveralIndex;

										if (objectRecord.OperatingPeak > maxGrade)
										{
											maxGrade = objectRecord.OperatingPeak;
										}
									}
									else if (m_styleFlags._03_EnglishType)
									{
										nodeStatistics4.Data.STA_TotalScore = objectRecord.OperatingTotal;
										nodeStatistics4.Data.STA_PeakScore = objectRecord.OperatingPeak;
										nodeStatistics4.Data.STA_MeanScore = objectRecord.OperatingMean;
										nodeStatistics4.Data.STA_HighestGrade = objectRecord.OperatingGrade;

										// Overwrites OperatingPeak on the record with the grade,
										// matching the structural case above.
										objectRecord.OperatingPeak = objectRecord.OperatingGrade;

										if (objectRecord.OperatingGrade > maxGrade)
										{
											maxGrade = objectRecord.OperatingGrade;
										}
									}
									else if (m_styleFlags._16_DWAM149Type)
									{
										// OperatingCount goes to both the defect count and the
										// score factor here, as in the other two blocks of this
										// type.
										nodeStatistics4.Data.STA_HighestGrade = objectRecord.OperatingPeak;
										nodeStatistics4.Data.STA_InterimScoreAuto = objectRecord.OperatingOveral;
										nodeStatistics4.Data.STA_HighestScore = objectRecord.OperatingTotal;
										nodeStatistics4.Data.STA_MeanScore = objectRecord.OperatingMean;
										nodeStatistics4.Data.STA_ScoreFactor = objectRecord.OperatingCount;
										nodeStatistics4.Data.STA_TotalScore = objectRecord.ScoreO;
										nodeStatistics4.Data.STA_ValuationText = objectRecord.SysMaxScore.ToString();

										if (objectRecord.OperatingPeak > maxGrade)
										{
											maxGrade = objectRecord.OperatingPeak;
										}
									}
								}
								if (nodeStatistics4.Insertable)
									WCProject.CurrentProject.UserDatabase.Insert(nodeStatistics4);
								else
									WCProject.CurrentProject.UserDatabase.Update(nodeStatistics4);
							}

							// Zustandsnote
							n.Data.INS_RateText = m_scoringStandard;
							n.Data.INS_RateDate = now;
							// maxGrade is the largest grade across all blocks written for this
							// node; for an English-type node with StructuralGrade 3 and
							// OperatingGrade 4, the inspection gets 4.
							n.Data.INS_HighestGrade = maxGrade;

							WCProject.CurrentProject.UserDatabase.Update(n);

							// Commit runs once per inspection, so if a later record throws, the
							// inspections before it stay committed while the catch ends progress
							// and rethrows.
							WCProject.CurrentProject.UserDatabase.Commit(true);
						}
						ShowProgress();
					}
					// Reached only when the evaluator and its object list exist, so progress is
					// started and ended as a pair.
					EndProgress();
				}
			}
			catch (Exception)
			{
				// Ends the progress display on failure as well; the bare throw keeps the original
				// exception and stack trace for the caller.
				EndProgress();
				throw;
			}
		}

		/// <summary>
		/// Returns true as soon as any item's value equals the given key, comparing by a linear
		/// scan in list order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsStandardValid(Guid standard, List<AdvancedItem> validStandards)
		{
			foreach (AdvancedItem vs in validStandards)
			{
				// Each item's Value is turned into a string and parsed as a Guid. A string that is
				// not in GUID form makes the constructor throw FormatException, and a null Value
				// throws NullReferenceException, so one such item ends the check unless an earlier
				// item already matched.
				if (standard == new Guid( vs.Value.ToString()))
					return true;
			}
			// An empty list, or one with no matching key, returns false.
			return false;
		}
	}
}
