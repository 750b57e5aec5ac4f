using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.WinCan;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.WinCan.VX
{
    // Members the other GridContainer parts call but no first-commit file declares.
    public partial class GridContainer
    {
        public enum GridMode { SwitchListEdit, EditAboveList, ListAboveEdit }

        public delegate void RecordChangeHandler(object record, out bool cancelBeforeRowChange);

        public delegate void FunctionCallHandler(object sender, Functions.FunctionCallEventArgs e);

        /// Passed to RefreshNODList or RefreshLSList: only clears the group query of the list.
        public const string NOQUERY = "___RESET___";

        public WCProject WCProject { get { return m_WCProject; } }

        public Type TagRecordType { get { return m_DataType; } }

        // Names the event raisers in the other parts use for the events declared in GridContainer.cs.
        private RecordChangeHandler OnNewRecord { get { return NewRecord; } }
        private RecordChangeHandler OnBeforeRecordChange { get { return BeforeRecordChange; } }
        private RecordChangeHandler OnAfterRecordChange { get { return AfterRecordChange; } }
        private RecordChangeHandler BeforeShowEdit { get { return SwitchToEdit; } }
        private RecordChangeHandler BeforeShowList { get { return SwitchToList; } }
        private FunctionCallHandler OnFunctionCall { get { return FunctionCall; } }
        private DoubleClickCellEventHandler ListDoubleClickCell { get { return DoubleClickCell; } }
        private RequestRefreshDataHandler BeforeRefreshData { get { return RequestRefreshData; } }
        private bool m_BlinkingHeadersEnabled;

        static GridContainer()
        {
            m_Instances = new List<Instance>();
        }

        /// One entry of m_Instances: a container with the entity type and project it shows.
        private class Instance
        {
            public Instance(GridContainer gridContainer, Type efObjectType, WCProject wcProject)
            {
                GridContainerInstance = gridContainer;
                EFObjectType = efObjectType;
                WCProject = wcProject;
            }

            public GridContainer GridContainerInstance { get; private set; }
            public Type EFObjectType { get; private set; }
            public WCProject WCProject { get; private set; }
        }

        /// Binds the function to this container's button and menu item of its kind (GeneralId)
        /// and makes it the container's function of that kind.
        public void RegisterFunction(Function function)
        {
            if (function == null) return;
            ModifyControlsOfFunction(function, delegate(Control button, ToolStripMenuItem item)
            {
                function.Controls.Add(button);
                function.Controls.Add(item);
            });
        }

        /// Unbinds this container's button and menu item from the function and clears the field.
        private void RemoveControlsFromFunction(ref Function function)
        {
            if (function == null) return;
            Function f = function;
            ModifyControlsOfFunction(f, delegate(Control button, ToolStripMenuItem item)
            {
                f.Controls.Remove(button);
                f.Controls.Remove(item);
            });
            function = null;
        }
    }
}
