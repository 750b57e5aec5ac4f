/*
 * Contract for an observation control that opens a code from a catalog, exposes its parameter
 * entry controls, and tracks distance and video position. It saves or edits an observation and can
 * close an open cont defect from its starting observation.
 */
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Standards;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Common;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;



namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS

{
    #region Interface - IObservationWithCatalog

    internal interface IObs
    {
        string MPEGPosition { get; }
        /// <summary>
        /// Unlike the other values here, Distance can also be set by callers.
        /// </summary>
        decimal Distance { get; set; }

        CharExt TheCharExt { get; }
        BaseCode TheBaseCode { get; }
        CodeClass TheCodeClass { get; }
        string TheOpCode { get; }
        string TheOpText { get; }
        Guid TheOpCodePK { get; }
        ObservationEntryDialog ObsDialog { get; set; }

        string StartCDNumberForClose { get; }

        void CloseOpenContDefect(EntityObject theStartObservation);

        void LoadFromCatalogHelper(CatalogHelper catalog);

        /// <summary>
        /// opCodePK is nullable, so a code can be opened by its string alone.
        /// </summary>
        void OpenCode(string opCode, Guid? opCodePK);

        void ResetLayout();

        void Reset();

        void Save(bool forceTextToOSD = false);

        void EditObservation(EntityObject theObservation);

        List<Control> GetParameterEntries();
    }
    #endregion
}
