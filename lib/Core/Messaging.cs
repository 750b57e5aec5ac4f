/*
 * Provides a static publish-subscribe bus. SpreadMessage delivers a Messages id and optional
 * arguments to every NewMessage subscriber in subscription order. RequestExecution asks
 * ExecutionRequested subscribers in turn whether an action may run. A subscriber that is a Control
 * living on another thread is called through Invoke, so the sender waits until that window has
 * handled the message. Because the events are static, a subscriber and its object stay registered
 * and reachable until it unsubscribes.
 */
namespace TORLATIX.Core
{
    using System;
    using System.Windows.Forms;

    /// <summary>Ids of the messages sent over the internal message bus (Messaging).</summary>
    public enum Messages
    {
        ACTIVATE_MODULE_ANALYSIS,
        ACTIVATE_MODULE_WINCAN,
        ADD_OBJECT_FORM,
        CALL_SELECT_OBJECT,
        CLAB_PROJECTSCHANGED,
        CLEAR_FILTER,
        CurrentObjectChanged,
        DATA_CLEARED,
        DATA_SAVED,
        DELETE_DONE,
        DELETE_OBJECT_FORM,
        DISABLE_END_APPLICATION,
        DISABLE_FUNCTIONS,
        DatabaseChanged,
        EDIT_DONE,
        EDIT_OBJECT_FORM,
        ENABLE_END_APPLICATION,
        ENABLE_FUNCTIONS,
        Export,
        INFO_GEOOBJXUPDATED,
        INFO_GRAPHREPAINT,
        INFO_NODUPDATED,
        InspectionDataChanged,
        LAYER_MODE_CHANGED,
        LICENSE_CHANGED,
        MESSAGE_RECORDCREATED,
        MESSAGE_RECORDDELETED,
        MESS_USER_LOGGED_OUT,
        MSG_DB_ObjectAdded,
        MSG_DB_ObjectDeleted,
        MSG_DB_ObjectPasted,
        MSG_DB_ObjectSaved,
        MSG_SEC_CancelInspection,
        MSG_SEC_DisableAutomaticDataAcquisition,
        MSG_SEC_EnableAutomaticDataAcquisition,
        MSG_SEC_EndInspection,
        MSG_SEC_RefreshAfterVxFiltering,
        MSG_SEC_SelectInspection,
        MapTransferFinished,
        MapTransferInProgress,
        MoveObs,
        NEW_DONE,
        NewObservationValueChanged,
        NewSection,
        NewWCProject,
        NodeClicked,
        OBJECTS_UPDATE,
        OPEN_OBJECT_FORM,
        OPEN_PROJECT,
        OSD_Active,
        OSD_NotActive,
        OSD_WinCanCOMMShutDown,
        OSD_WinCanCOMMStarted,
        ObservationEditted,
        ObservationInserted,
        OnPictureRegister,
        OnProgramRegister,
        OnVideoRegister,
        OpenWinCanAnalyst,
        PDF_DONWLOAD_DONE,
        PROJECT_CLOSED,
        PROJECT_CLOSING,
        PROJECT_OPENED,
        ProjectChanged,
        ProjectDirChanged,
        REFRESH_GUI_LICENSE,
        REFRESH_TEMPLATE_ASSIGNEMNT,
        R_IMPORTED,
        R_SAVED,
        RecordRequery,
        RefreshMapObjectsByObject,
        RefreshObjectViewByObject,
        ReloadReportsAndDatasets,
        RunMode_Maindesk,
        RunMode_Onsite,
        SAVE_DONE,
        SECINSP_AfterCopy,
        SECINSP_BeforeCopy,
        SECINSP_InsertSingleFinished,
        SECTION_AfterCopy,
        SECTION_BeforeCopy,
        SECTION_ChangeSingleFinished,
        SECTION_DeleteSingleFinished,
        SECTION_FilterChanged,
        SECTION_InsertSingleFinished,
        SetCurrentRecord,
        TEMPLATE_SELECTED,
        Template_Select,
        UiProceedClientMessagesFinished,
        UiProceedClientMessagesStarted,
        UserLogin,
        Video_PhotoFile,
        Video_PlayPause,
        Video_PlayResume,
        Video_PlayStart,
        Video_PlayStop,
        Video_RecordPause,
        Video_RecordStart,
        Video_RecordStop,
        Video_Record_Started,
        Video_Record_Stopped,
        Video_ResumeRecord,
        WIZARD_FINISHED,
        WIZARD_STARTED,
        __MapChanged,
    }

    /// <summary>Actions that ask every listener for permission before they run.</summary>
    public enum ExecutionTopic
    {
        VideoRecording,
        Video_PlayStart,
        Video_RecordStart,
    }

    /// <summary>The internal message bus: a message sent reaches every subscriber.</summary>
    public static class Messaging
    {
        public delegate void NewMessageHandler(object sender, Messages message, params object[] args);
        public delegate bool ExecutionRequestedHandler(object sender, ExecutionTopic topic);

        public static event NewMessageHandler NewMessage;
        public static event ExecutionRequestedHandler ExecutionRequested;

        public static void SpreadMessage(object sender, Messages message, params object[] args)
        {
            // A local copy of the event means subscribing or unsubscribing during dispatch doesn't
            // affect the current round.
            NewMessageHandler handler = NewMessage;
            if (handler == null) return;
            // A null argument array becomes empty, so handlers can read its Length without a null
            // check.
            if (args == null) args = new object[0];
            // Each subscriber is called on its own so the catch below covers one at a time.
            foreach (NewMessageHandler h in handler.GetInvocationList())
            {
                try
                {
                    // A window gets the message on its own thread.
                    Control target = h.Target as Control;
                    // A control without a handle, or one already disposed, is called directly on
                    // the sending thread; Invoke blocks, and an exception from the handler comes
                    // back to this thread, where it is caught.
                    if (target != null && target.IsHandleCreated && !target.IsDisposed && target.InvokeRequired)
                        target.Invoke(h, sender, message, args);
                    else
                        h(sender, message, args);
                }
                catch (Exception ex)
                {
                    // One failing subscriber doesn't keep the message from the others.
                    ProgressNotification.ProgressException(sender, ExceptionHandling.CreateException("TORLATIX.Core.Messaging", "SpreadMessage", 0, message.ToString(), ex));
                }
            }
        }

        /// <summary>True when no subscriber refuses the topic.</summary>
        public static bool RequestExecution(object sender, ExecutionTopic topic)
        {
            ExecutionRequestedHandler handler = ExecutionRequested;
            // With no subscribers every action is allowed.
            if (handler == null) return true;
            foreach (ExecutionRequestedHandler h in handler.GetInvocationList())
                if (!h(sender, topic)) return false;
            return true;
        }
    }
}
