/*
 * Carries data into and out of scoring. A caller builds one ObjectRecord per object, adds its
 * observations as DefectRecords with Push, and after rating reads the settable result properties
 * on each record. The whole system's result goes into a SystemRecord. Inputs are fixed in the
 * constructors and exposed read-only, with nullable inputs partly replaced by defaults. Results
 * are plain decimals that start at 0 and carry no checks of their own, so they hold only what the
 * rating writes.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>One observation handed to the scoring Evaluator: its input values and, after Evaluator.Rate, its grades and scores.</summary>
    public class DefectRecord
    {
        /// <summary>Quantifications (Q1-Q3) and other values (O1-O3) as the observation holds them (text).</summary>
        public DefectRecord(Guid key, decimal? distance, string opCode, int? clockPos1, int? clockPos2, string gradeChar, string gradeNumber,
            string q1, string q2, string q3, string o1, string o2, string o3, bool? atJoint, string continuous, string memo, int? sortOrder)
        {
            // Normalises nulls: Distance becomes 0, OpCode, GradeChar, GradeNumber and Continuous
            // become empty, AtJoint becomes false, and SortOrder becomes 0. Q1 to O3, Memo and
            // both clock positions keep null, so a value that was never given stays distinct from
            // empty text or zero.
            Key = key;
            Distance = distance ?? 0m;
            OpCode = opCode ?? string.Empty;
            ClockPos1 = clockPos1;
            ClockPos2 = clockPos2;
            GradeChar = gradeChar ?? string.Empty;
            GradeNumber = gradeNumber ?? string.Empty;
            Q1 = q1; Q2 = q2; Q3 = q3;
            O1 = o1; O2 = o2; O3 = o3;
            AtJoint = atJoint ?? false;
            Continuous = continuous ?? string.Empty;
            Memo = memo;
            SortOrder = sortOrder ?? 0;
        }

        public Guid Key { get; }
        public decimal Distance { get; }
        public string OpCode { get; }
        public int? ClockPos1 { get; }
        public int? ClockPos2 { get; }
        public string GradeChar { get; }
        public string GradeNumber { get; }
        public string Q1 { get; }
        public string Q2 { get; }
        public string Q3 { get; }
        public string O1 { get; }
        public string O2 { get; }
        public string O3 { get; }
        public bool AtJoint { get; }
        public string Continuous { get; }
        public string Memo { get; }
        public int SortOrder { get; }

        // Results: hydraulic (H), structural (S) and operational (O) grade and score.
        public decimal GradeH { get; set; }
        /// <summary>
        /// Like GradeH, this and the other results stay 0 until rating sets them; nothing here ties
        /// a grade to its score.
        /// </summary>
        public decimal ScoreH { get; set; }
        public decimal GradeS { get; set; }
        public decimal ScoreS { get; set; }
        public decimal GradeO { get; set; }
        public decimal ScoreO { get; set; }
    }

    /// <summary>One inspected object (section or manhole) handed to the scoring Evaluator, with its defects and, after Rate, its results.</summary>
    public class ObjectRecord
    {
        /// <summary>
        /// The list Push fills and Defects hands out; it is the same instance, not a copy.
        /// </summary>
        private readonly List<DefectRecord> m_defects = new List<DefectRecord>();

        public ObjectRecord(Guid key, decimal? pipeLength, decimal? size, decimal? length, int? sortOrder, string drainage, string wasteWaterType,
            string protectionArea, string soilType, string groundWater, bool calcDefectDensity, bool calcDefectLength,
            decimal? hydraulicCoeff, decimal? waterCoeff, ConstructionType construction, int statePoints, int option)
        {
            // PipeLength, Size, SectionLength and SortOrder default to 0. HydraulicCoeff and
            // WaterCoeff stay nullable, so a missing coefficient is distinct from 0. Text inputs
            // are kept as given, null included.
            Key = key;
            PipeLength = pipeLength ?? 0m;
            Size = size ?? 0m;
            // SectionLength comes from the length argument and is kept apart from PipeLength.
            SectionLength = length ?? 0m;
            SortOrder = sortOrder ?? 0;
            Drainage = drainage;
            WasteWaterType = wasteWaterType;
            ProtectionArea = protectionArea;
            SoilType = soilType;
            GroundWater = groundWater;
            CalcDefectDensity = calcDefectDensity;
            CalcDefectLength = calcDefectLength;
            HydraulicCoeff = hydraulicCoeff;
            WaterCoeff = waterCoeff;
            Construction = construction;
            StatePoints = statePoints;
            Option = option;
        }

        public Guid Key { get; }
        /// <summary>
        /// The only input that can change after construction; it is null until set.
        /// </summary>
        public string ObjectName { get; set; }
        public decimal PipeLength { get; }
        public decimal Size { get; }
        public decimal SectionLength { get; }
        public int SortOrder { get; }
        public string Drainage { get; }
        public string WasteWaterType { get; }
        public string ProtectionArea { get; }
        public string SoilType { get; }
        public string GroundWater { get; }
        public bool CalcDefectDensity { get; }
        public bool CalcDefectLength { get; }
        public decimal? HydraulicCoeff { get; }
        public decimal? WaterCoeff { get; }
        public ConstructionType Construction { get; }
        public int StatePoints { get; }
        public int Option { get; }

        /// <summary>The observations of the object, in the order they were pushed.</summary>
        public IList<DefectRecord> Defects { get { return m_defects; } }

        public void Push(DefectRecord defect)
        {
            // Null records are skipped. There is no duplicate check, so pushing the same record
            // twice lists it twice. Order of pushes is kept.
            if (defect != null) m_defects.Add(defect);
        }

        // Results of the rating.
        public decimal Grade { get; set; }
        public decimal Score { get; set; }
        public decimal ScoreH { get; set; }
        public decimal ScoreS { get; set; }
        public decimal ScoreO { get; set; }
        public decimal GradeCountH { get; set; }
        public decimal GradeCountS { get; set; }
        public decimal GradeCountO { get; set; }
        public decimal ScoreCountH { get; set; }

        /// <summary>
        /// The hydraulic, operating and structural groups hold separate figures per category. All
        /// start at 0 and are only stored here.
        /// </summary>
        public decimal HydraulicCount { get; set; }
        public decimal HydraulicMean { get; set; }
        public decimal HydraulicOveral { get; set; }
        public decimal HydraulicPeak { get; set; }
        public decimal HydraulicTotal { get; set; }

        public decimal OperatingCount { get; set; }
        public decimal OperatingGrade { get; set; }
        public decimal OperatingMean { get; set; }
        public decimal OperatingOveral { get; set; }
        public decimal OperatingOveralIndex { get; set; }
        public decimal OperatingPeak { get; set; }
        public decimal OperatingQuick { get; set; }
        public decimal OperatingTotal { get; set; }

        public decimal StructuralCount { get; set; }
        public decimal StructuralGrade { get; set; }
        public decimal StructuralMean { get; set; }
        public decimal StructuralOveral { get; set; }
        public decimal StructuralOveralIndex { get; set; }
        public decimal StructuralPeak { get; set; }
        public decimal StructuralQuick { get; set; }
        public decimal StructuralTotal { get; set; }

        /// <summary>
        /// Totals and maxima over the object's defects, as the rating sets them; 0 until then.
        /// </summary>
        public decimal SysAddOnPoints { get; set; }
        public decimal SysDefCount { get; set; }
        public decimal SysDefLength { get; set; }
        public decimal SysDefPeak { get; set; }
        public decimal SysMaxGrade { get; set; }
        public decimal SysMaxScore { get; set; }
    }

    /// <summary>Result of the whole rated system (all objects of one Evaluator.Rate).</summary>
    public class SystemRecord
    {
        /// <summary>
        /// Both values start at 0 and are plain storage for the system-wide result.
        /// </summary>
        public decimal Grade { get; set; }
        public decimal Score { get; set; }
    }
}
