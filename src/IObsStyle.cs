/*
 * Contract for an observation entry style that is set up from a catalog and exposes the current
 * code, text, distance and video position. It also collects parameter values keyed by Param and
 * saves or edits an observation.
 */
using TORLATIX.WinCan.Standards;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using TORLATIX.WinCan.Data;

namespace TORLATIX.App.WinCan.VX
{
    internal interface IObsStyle
    {
        void InitializeFromCatalog(Catalog catalog);

        bool IsLoaded { get; }

        void ResetLayout();

        Catalog Catalog { get; }

        void ApplyResizeMain();

        string TheOpCode { get; }
        string TheOpText { get; }

        Dictionary<Param, object> GetParameterEntries();

        void Save(bool forceTextToOSD = false);

        decimal Distance { get; }
        string MPEGPosition { get; }

        void EditObservation(EntityObject theObservation);
    }
}
