/*
 * Decimal field with a fixed Value that GetValueDecimal returns instead of reading a control.
 * ToString appends it after the base ID text.
 */
using System;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class StoredFieldFixedDecimal : StoredField
    {
        public decimal Value { get; set; }
        public override decimal? GetValueDecimal
        {
            get {
                return Value;
            }
        }

        public override String ToString()
        {
            String className = base.ToString();
            return className + " Value: " + Value.ToString();
        }
    }
}
