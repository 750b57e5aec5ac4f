using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.WinCan.Standards
{
    public delegate void Evaluator_DefectCalculated(object sender, DefectRecord record);
    public delegate void Evaluator_ObjectCalculated(object sender, ObjectRecord record);
    public delegate void Evaluator_SystemCalculated(object sender, SystemRecord record);

    /// <summary>
    /// Rates objects (sections, nodes) from their defects for a catalog and profile. Each defect's
    /// grade (1..5, its grade number) counts for the kinds its grade letters name (S structural,
    /// O operational, H hydraulic; none: structural). Per object and kind: count, total, peak,
    /// mean, and the quick rating (peak grade, then how often it occurs: 5 x3 gives 53). The
    /// object's grade is its highest peak, its score the sum of totals; the system takes the
    /// highest grade and the sum of scores.
    /// </summary>
    public class Evaluator
    {
        public event Evaluator_DefectCalculated DefectCalculated;
        public event Evaluator_ObjectCalculated ObjectCalculated;
        public event Evaluator_SystemCalculated SystemCalculated;

        public Catalog Catalog { get; private set; }
        public CatalogProfile Profile { get; private set; }
        public int Mode { get; private set; }

        /// <summary>The objects pushed for rating.</summary>
        public List<ObjectRecord> Objects { get; } = new List<ObjectRecord>();

        /// <summary>Rate with this catalog and profile (mode: options of the rating); clears the objects pushed before.</summary>
        public void Bind(Catalog catalog, CatalogProfile profile, int mode)
        {
            Catalog = catalog;
            Profile = profile;
            Mode = mode;
            Objects.Clear();
        }

        public void Push(ObjectRecord record)
        {
            if (record != null) Objects.Add(record);
        }

        /// <summary>Rates every pushed object and the system of them.</summary>
        public SystemRecord Rate()
        {
            SystemRecord system = new SystemRecord();
            foreach (ObjectRecord obj in Objects)
            {
                List<decimal> s = new List<decimal>(), o = new List<decimal>(), h = new List<decimal>();
                foreach (DefectRecord d in obj.Defects)
                {
                    decimal grade = Grade(d.GradeNumber);
                    string kinds = (d.GradeChar ?? "").ToUpperInvariant();
                    bool any = false;
                    if (kinds.Contains("O")) { d.GradeO = grade; d.ScoreO = grade; o.Add(grade); any = true; }
                    if (kinds.Contains("H")) { d.GradeH = grade; d.ScoreH = grade; h.Add(grade); any = true; }
                    if (kinds.Contains("S") || !any) { d.GradeS = grade; d.ScoreS = grade; s.Add(grade); }
                    DefectCalculated?.Invoke(this, d);
                }
                obj.StructuralCount = s.Count; obj.StructuralTotal = s.Sum(); obj.StructuralPeak = Peak(s); obj.StructuralMean = Mean(s); obj.StructuralQuick = Quick(s);
                obj.StructuralGrade = obj.StructuralPeak; obj.StructuralOveral = obj.StructuralTotal;
                obj.OperatingCount = o.Count; obj.OperatingTotal = o.Sum(); obj.OperatingPeak = Peak(o); obj.OperatingMean = Mean(o); obj.OperatingQuick = Quick(o);
                obj.OperatingGrade = obj.OperatingPeak; obj.OperatingOveral = obj.OperatingTotal;
                obj.HydraulicCount = h.Count; obj.HydraulicTotal = h.Sum(); obj.HydraulicPeak = Peak(h); obj.HydraulicMean = Mean(h); obj.HydraulicOveral = obj.HydraulicTotal;
                obj.GradeCountS = s.Count; obj.GradeCountO = o.Count; obj.GradeCountH = h.Count;
                obj.ScoreS = obj.StructuralTotal; obj.ScoreO = obj.OperatingTotal; obj.ScoreH = obj.HydraulicTotal;
                obj.SysDefCount = obj.Defects.Count;
                obj.SysMaxGrade = Math.Max(obj.StructuralPeak, Math.Max(obj.OperatingPeak, obj.HydraulicPeak));
                obj.SysMaxScore = obj.ScoreS + obj.ScoreO + obj.ScoreH;
                obj.Grade = obj.SysMaxGrade;
                obj.Score = obj.SysMaxScore;
                ObjectCalculated?.Invoke(this, obj);
                system.Grade = Math.Max(system.Grade, obj.Grade);
                system.Score += obj.Score;
            }
            SystemCalculated?.Invoke(this, system);
            return system;
        }

        private static decimal Grade(string text)
        {
            decimal g;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out g)) return 0;
            return Math.Max(0, Math.Min(5, g));
        }

        private static decimal Peak(List<decimal> grades) => grades.Count == 0 ? 0 : grades.Max();

        private static decimal Mean(List<decimal> grades) => grades.Count == 0 ? 0 : Math.Round(grades.Sum() / grades.Count, 2);

        private static decimal Quick(List<decimal> grades)
        {
            if (grades.Count == 0) return 0;
            decimal peak = grades.Max();
            int count = grades.Count(g => g == peak);
            return peak * 10 + Math.Min(9, count);
        }
    }
}
