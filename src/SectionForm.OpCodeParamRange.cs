/*
 * Caches one range object per distinct parameter definition, so parameters that describe the same
 * column, placeholder, range, steps and caption share a single instance. GetOrCreate builds a
 * comma-joined key from those six fields and looks it up in a static dictionary shared by every
 * SectionForm. It creates and stores a new entry only when the key is absent.
 */
using TORLATIX.App.WinCan.VX.UC;
using TORLATIX.App.WinCan.VX.Codeeditor;

using TORLATIX.Data.UI;

using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Windows.Forms;

using CDBWinUI = global::TORLATIX.WinCan.WinFormsControls;
using CDBWinTools = global::TORLATIX.WinCan.Tools;
using CDBData = global::TORLATIX.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.WinCan.Transfer.UI.StandardTestingForm;
using TORLATIX.WinCan.Transfer.UI.Dialogs;
using TORLATIX.WinCan.Transfer.UI.StandardTestingForm.Dialogs;
using Infragistics.Win.UltraWinStatusBar;
using TORLATIX.WinCan.Reporting.UI;
using System.Media;
using System.IO.Compression;
using TORLATIX.WinCan.Standards;
using TORLATIX.Net;
using TORLATIX.App.WinCan.VX.Forms;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.Transfer.Translate.TranslateAttributeConverter;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase
    {
        #region // Class elements
        class OpCodeParamRange
        {
            /// <summary>
            /// Static, so entries outlive any single form and are never removed here.
            /// </summary>
            public static Dictionary<string, OpCodeParamRange> All = new Dictionary<string, OpCodeParamRange>();

            public string Key { get; set; }
            public TORLATIX.WinCan.Standards.Param TheParam { get; set; }

            public static OpCodeParamRange GetOrCreate(TORLATIX.WinCan.Standards.Param param)
            {
                OpCodeParamRange tr = null;
                // A Param with Column_ID 5, Placeholder "x", RangeFrom 0, RangeTo 10, Steps 1 and
                // Caption "Depth" gives the key "5,x,0,10,1,Depth".
                var key = $"{param.Column_ID},{param.Placeholder},{param.RangeFrom},{param.RangeTo},{param.Steps},{param.Caption}";
                if (All.ContainsKey(key))
                {
                    // On a duplicate key, the cached instance is returned and keeps the first
                    // Param it was built from.
                    tr = All[key];
                }
                else
                {
                    tr = new OpCodeParamRange(param);
                    All.Add(key, tr);
                }
                return tr;
            }

            private OpCodeParamRange(TORLATIX.WinCan.Standards.Param param)
            {
                // Must match the key format in GetOrCreate so that Key equals the dictionary key.
                Key = $"{param.Column_ID},{param.Placeholder},{param.RangeFrom},{param.RangeTo},{param.Steps},{param.Caption}";
                TheParam = param;
            }
        }
        #endregion
    }
}
