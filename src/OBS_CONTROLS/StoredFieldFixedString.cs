/*
 * String field with a fixed Value, null until set, that GetValueString returns instead of casting
 * GetValue. ToString appends it to the ID.
 */
using System;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class StoredFieldFixedString : StoredField
    {
        public string Value { get; set; }
        public override string GetValueString
        {
            get { return Value; }
        }

        public override String ToString()
        {
            String className = base.ToString();
            return className + " Value: " + Value;
        }

    }
}
