/*
 * Keeps a static registry of GridContainer controls so a caller can find the one already showing a
 * given project and entity type on a given form. RegisterInstance adds entries, GetInstance looks
 * them up, and Dispose removes every entry for the control being torn down. Dispose also detaches
 * the function controls and event handlers, stops both timers and releases the tooltip and
 * designer components, so the order of registration and disposal decides what lookups can return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {

        #region User Interface Declarations

        /// <summary>
        /// Set on the first Dispose call so later calls return at once and teardown runs only once.
        /// </summary>
        private bool IsDisposed_GridContainer;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed_GridContainer) return;
            // The flag is set before any cleanup, so a Dispose call that re-enters from inside the
            // cleanup also returns early.
            this.IsDisposed_GridContainer = true;

            if (disposing)
            {
                // The predicate compares by reference and removes every matching entry, including
                // duplicates, so GetInstance can no longer hand out this control after it is
                // disposed.
                m_Instances.RemoveAll(delegate(Instance instance) { return instance.GridContainerInstance == this; });

                // Each field is passed by ref, so the helper can reassign the field itself rather
                // than a copy of its value.
                this.RemoveControlsFromFunction(ref this.m_FunctionNew);
                this.RemoveControlsFromFunction(ref this.m_FunctionWizard);
                this.RemoveControlsFromFunction(ref this.m_FunctionEdit);
                this.RemoveControlsFromFunction(ref this.m_FunctionDelete);
                this.RemoveControlsFromFunction(ref this.m_FunctionSave);
                this.RemoveControlsFromFunction(ref this.m_FunctionCancel);
                this.RemoveControlsFromFunction(ref this.m_FunctionCut);
                this.RemoveControlsFromFunction(ref this.m_FunctionCopy);
                this.RemoveControlsFromFunction(ref this.m_FunctionPaste);
                RemoveEventHandlers();

                // Timer, tooltip and component cleanup runs only when disposing is true, that is
                // from an explicit Dispose and not from a finalizer.
                this.TimerNoRecords_Stop_Dispose();
                this.TimerBlinkHeaders_Stop_Dispose();
                if (this.m_ToolTip != null)
                {
                    // Clears the tooltip texts attached to controls before disposing it, and the
                    // field is then set to null so a later null check skips it.
                    this.m_ToolTip.RemoveAll();
                    this.m_ToolTip.Dispose();
                    this.m_ToolTip = null;
                }

                if (this.components != null) this.components.Dispose();
            }
            // The base call sits outside the disposing branch, so the base class cleanup still
            // runs when disposing is false.
            base.Dispose(disposing);
        }

        #endregion

        #region Declarations

        /// <summary>
        /// Static, so one list is shared by every GridContainer in the application. Entries are
        /// added by RegisterInstance and removed in Dispose.
        /// </summary>
        private static List<Instance> m_Instances;


        #endregion

        /// <summary>
        /// There is no duplicate check, so registering the same control, type and project twice
        /// adds two entries. GetInstance then returns whichever entry comes first.
        /// </summary>
        public static void RegisterInstance(GridContainer gridContainer, System.Type efObjectType, WCProject wcProject)
        {
            m_Instances.Add(new Instance(gridContainer, efObjectType, wcProject));
        }

        /// <summary>
        /// Returns null when no entry matches all three keys.
        /// </summary>
        public static GridContainer GetInstance(WCProject wcProject, System.Type efObjectType, Form ownerForm)
        {
            GridContainer result = null;
            // FindForm walks up the parent chain to the containing form. A control that is not yet
            // placed on a form yields null, so it matches only when ownerForm is also null. For
            // example, the same entity type registered for one project on two forms gives two
            // entries, and ownerForm selects between them.
            Instance instance = m_Instances
                .Where(i => i.WCProject == wcProject
                         && i.EFObjectType == efObjectType
                         && i.GridContainerInstance.FindForm() == ownerForm)
                .FirstOrDefault();
            if (instance != null)
            {
                result = instance.GridContainerInstance;
            }
            return result;
        }

        
        public object m_TheNewRecord;

        private PROGVIEW m_ProgViewEdit;
        private SYSTPL m_Template;
        public event DoubleClickCellEventHandler DoubleClickCell;
        private GridContainer m_NextGridContainer;
        private System.Windows.Forms.ToolTip m_ToolTip;
        public event GridContainer.RecordChangeHandler NewRecord;
        public event GridContainer.RecordChangeHandler BeforeRecordChange;
        public event GridContainer.RecordChangeHandler AfterRecordChange;
        public event GridContainer.RecordChangeHandler SwitchToEdit;
        public event GridContainer.RecordChangeHandler SwitchToList;
        public event GridContainer.FunctionCallHandler FunctionCall;
        /// <summary>
        /// Static, so its value is shared across all instances rather than held per control.
        /// </summary>
        private static bool m_HasCoverInsert;
        private TORLATIX.Core.ProgressNotification m_Progress;
        private TORLATIX.WinCan.DataValidation.Result m_LastValidationResult;
        private System.Windows.Forms.Timer m_TimerBlinkHeaders;
        private List<TORLATIX.WinCan.GridColumn> m_BlinkColumnHeaders;
        private int m_BlinkValueCurrent;
        private int m_BlinkValueStart;
        private int m_BlinkValueEnd;
        private int m_BlinkValueStep;
        private int m_BlinkCounterCurrent;
        private int m_BlinkCounterTarget;

        private ContextMenuStrip contextMenuList;
        private ToolStripMenuItem contextMenuList_New;
        private ToolStripMenuItem contextMenuList_Edit;
        private ToolStripMenuItem contextMenuList_Delete;
        private ContextMenuStrip contextMenuEdit;
        private ToolStripMenuItem contextMenuEdit_Save;
        private ToolStripMenuItem contextMenuEdit_Cancel;
        private ToolStripMenuItem contextMenuList_Copy;
        private ToolStripMenuItem contextMenuList_Paste;
        private ToolStripMenuItem contextMenuList_Cut;
        private ColorDialog colorDialog1;
        private Panel panel1;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoPA;
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        private ToolStripMenuItem contextMenuList_DeleteContext;
        private ToolStripSeparator contextMenuList_DeleteContext_Separator;
        private Panel pnlEdit;
        private SplitContainer splitPanelEdit;
        private Panel panelNoRecords;
        private Label lblNoRecords;
        private TORLATIX.WinCan.GridEdit grdEdit;
        private SplitContainer splitPanelEditBottom;
        private Panel pnlEditFunctions;
        private Infragistics.Win.Misc.UltraButton cmdEditCancel;
        private Infragistics.Win.Misc.UltraButton cmdEditSave;
        private Panel pnlList;
        private SplitContainer splitPanelList;
        private TORLATIX.WinCan.GridList grdList;
        private SplitContainer splitPanelListBottom;
        private PictureBox picValidation;
        private Panel pnlValidation;
        private Label lblValidation;
        private Panel pnlListFunctions;
        private Infragistics.Win.Misc.UltraButton cmdListDelete;
        private Infragistics.Win.Misc.UltraButton cmdListPaste;
        private Infragistics.Win.Misc.UltraButton cmdListCopy;
        private Infragistics.Win.Misc.UltraButton cmdListCut;
        private Infragistics.Win.Misc.UltraButton cmdListEdit;
        private Infragistics.Win.Misc.UltraButton cmdListNew;
        private UltraCombo cboInspection;
        private Infragistics.Win.Misc.UltraButton cmdListWizard;
        private ToolStripMenuItem contextMenuList_Wizard;



        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        private bool m_InternalFlag;















    }
}
