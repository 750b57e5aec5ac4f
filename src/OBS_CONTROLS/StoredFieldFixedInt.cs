/*
 * Integer field with a fixed Value, 0 until set, that GetValueInt returns instead of a control's
 * value. ToString appends it to the ID.
 */
using System;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class StoredFieldFixedInt : StoredField
    {
        public int Value { get; set; }
        public override Int32? GetValueInt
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
