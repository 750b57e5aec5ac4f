/*
 * Holds macros, which are ordered lists of steps. Each step pairs an action code with arguments,
 * and the steps act on the OSD channel, the main video container and the active form. A static
 * constructor fills a catalogue of the known actions with their labels and expected parameter
 * types. Each instance adds itself to a static list when built and wires two private events.
 * Execute raises the begin event for step zero; its handler performs the step and raises the end
 * event, which advances the index and raises begin for the next step. The whole run is therefore
 * synchronous on the calling thread, one nested call per step.
 */
using TORLATIX.Core;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.WinCanCOMM_V4.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.WinCan.VX
{
    public class Macro
    {

        /// <summary>
        /// Initialize adds every constructed Macro here, and this class never removes one, so each
        /// instance stays referenced.
        /// </summary>
        public static List<Macro> All = new List<Macro>();
        /// <summary>
        /// Filled once by the static constructor in registration order, not enum order:
        /// OSD_ResetDialog is added before OSD_SetDistanceTo.
        /// </summary>
        public static List<DefinedAction> AllActions = new List<DefinedAction>();

        /// <summary>
        /// Carries the step to perform; the event is private, so only this class raises it.
        /// </summary>
        private delegate void OnBeginExecuteHandler(Entry entry);
        private event OnBeginExecuteHandler OnBeginExecute;

        private delegate void OnEndExecuteHandler();
        private event OnEndExecuteHandler OnEndExecute;


        /// <summary>
        /// Steps in run order. Execute resets m_CurrentStep to 0 and the end handler advances it.
        /// </summary>
        List<Entry> m_Steps = new List<Entry>();
        int m_CurrentStep = 0;

        /// <summary>
        /// Codes are grouped by range: low numbers for general steps, 100s for OSD, 200s for video.
        /// Entry, DefinedAction and the dispatch switch all key on these values.
        /// </summary>
        public enum Actions
        {
            Wait = 1,
            Observation_New = 2,
            OSD_SetDistanceTo = 100,
            OSD_ResetDialog = 101,
            OSD_ExecuteShowSectiondata = 102,
            OSD_ExecuteShowProjectpanel = 103,

            Video_ShowLiveVideo = 201,
            Video_StartRecord = 202,
            Video_PauseRecord = 203,
            Video_ResumeRecord = 204,
            Video_StopRecord = 205,
        }


        /// <summary>
        /// Runs once before the type is first used. Each block builds one DefinedAction, declares
        /// parameter 0 where the action takes an argument, and appends it to AllActions.
        /// </summary>
        static Macro()
        {
            {
                DefinedAction tmp = new DefinedAction(Actions.Wait, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Wait", "Wait"));
                tmp.SetValidParameter(0, typeof(int), Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Time", "Time"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.Observation_New, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Observation New", "Observation New"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.OSD_ResetDialog, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Reset OSD Dialog", "Reset OSD Dialog"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.OSD_SetDistanceTo, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Set OSD Distance to", "Set OSD Distance to"));
                tmp.SetValidParameter(0, typeof(float), Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Distance", "Distance"));
                AllActions.Add(tmp);
            }

            {
                DefinedAction tmp = new DefinedAction(Actions.OSD_ExecuteShowProjectpanel, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Execute OSD Helper 'Show Projectpanel'", "Execute OSD Helper 'Show Projectpanel'"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.OSD_ExecuteShowSectiondata, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Execute OSD Helper 'Show Sectiondata'", "Execute OSD Helper 'Show Sectiondata'"));
                AllActions.Add(tmp);
            }

            {
                DefinedAction tmp = new DefinedAction(Actions.Video_ShowLiveVideo, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Show Live Video", "Show Live Video"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.Video_StartRecord, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Start Record", "Start Record"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.Video_PauseRecord, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Pause Record", "Pause Record"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.Video_ResumeRecord, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Resume Record", "Resume Record"));
                AllActions.Add(tmp);
            }
            {
                DefinedAction tmp = new DefinedAction(Actions.Video_StopRecord, Translation.Alt("TORLATIX.App.WinCan.VX.Macro", "Stop Record", "Stop Record"));
                AllActions.Add(tmp);
            }
        }

        public Macro()
        {
            Initialize();
        }

        public Macro(String file)
        {
            Initialize();
        }


        /// <summary>
        /// Subscribes each handler exactly once per instance, so every raise of an event runs one
        /// handler.
        /// </summary>
        private void Initialize()
        {
            All.Add(this);


            OnBeginExecute += new OnBeginExecuteHandler(Macro_OnBeginExecute);
            OnEndExecute += new OnEndExecuteHandler(Macro_OnEndExecute);
        }



        String OSDGetDBData(WinCanCOMM.MaskTypes type)
        {
            return "";
        }


        /// <summary>
        /// Every step, including codes that reach the default case, ends by raising OnEndExecute,
        /// so the chain continues. An exception thrown by a step propagates out through Execute,
        /// and the remaining steps do not run.
        /// </summary>
        private void Macro_OnBeginExecute(Entry entry)
        {
            switch (entry.Action)
            {
                case Actions.Wait:
                    {
                        // The argument goes through ToString and double.Parse, so the test macro's
                        // int 8 becomes "8", then 8.0 seconds added to now. A missing argument
                        // makes Argument return null, and calling ToString on it throws
                        // NullReferenceException.
                        System.DateTime start = DateTime.Now.AddSeconds(double.Parse(entry.Argument(0).ToString()));
                        // Spins until the deadline, pumping the Windows Forms message queue so the
                        // UI keeps responding; UI handlers can run in the middle of this step.
                        while (start > DateTime.Now)
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }                                        
                        break;
                    }
                case Actions.Observation_New:
                    {
                        FormBase.ActiveForm.ObservationDialogNew(false);
                        break;
                    }

                case Actions.OSD_ResetDialog:
                    {
                        // Each OSD step is skipped without error when Super.WinCanCOMM is null,
                        // and the chain still moves on.
                        if (Super.WinCanCOMM != null) Super.WinCanCOMM.SetDistanceDlg(Super.TheMainForm, (WinCanCOMM.Values)0);
                        break;
                    }
                case Actions.OSD_SetDistanceTo:
                    {
                        // Parsed the same way as Wait: the test macro's argument 0 becomes 0.0 and
                        // is written to dDistanceSet.
                        if (Super.WinCanCOMM != null) Super.WinCanCOMM.SetValue(WinCanCOMM.Values.dDistanceSet, double.Parse(entry.Argument(0).ToString()));
                        break;
                    }
                case Actions.OSD_ExecuteShowProjectpanel:
                    {
                        if (Super.WinCanCOMM != null)
                        {
                            // The mask text comes from OSDGetDBData through a
                            // ctlOSDPanel.GetDBDataEvent delegate. It is then sent with SetOSDMask
                            // together with the mask type as an int.
                            ctlOSDPanel.GetDBDataEvent evCallback = new ctlOSDPanel.GetDBDataEvent(OSDGetDBData);
                            String values = evCallback(WinCanCOMM.MaskTypes.maskProject);

                            Super.WinCanCOMM.ExecuteFunction(WinCanCOMM.Functions.SetOSDMask, (int)WinCanCOMM.MaskTypes.maskProject, 0, 0, values);
                        }
                        break;
                    }
                case Actions.OSD_ExecuteShowSectiondata:
                    {
                        if (Super.WinCanCOMM != null)
                        {                            
                            ctlOSDPanel.GetDBDataEvent evCallback = new ctlOSDPanel.GetDBDataEvent(OSDGetDBData);
                            String values = evCallback(WinCanCOMM.MaskTypes.maskSectionData);

                            Super.WinCanCOMM.ExecuteFunction(WinCanCOMM.Functions.SetOSDMask, (int)WinCanCOMM.MaskTypes.maskSectionData, 0, 0, values);
                        }
                        break;
                    }

                case Actions.Video_ShowLiveVideo:
                    {
                        // Video steps are likewise skipped when Super.MainVideoContainer is null.
                        if (Super.MainVideoContainer != null) Super.MainVideoContainer.ShowLiveVideo();
                        break;
                    }
                case Actions.Video_StartRecord:
                    {
                        if (Super.MainVideoContainer != null) Super.MainVideoContainer.Record("");
                        break;
                    }
                case Actions.Video_PauseRecord:
                    {
                        if (Super.MainVideoContainer != null) Super.MainVideoContainer.Pause();
                        break;
                    }
                case Actions.Video_ResumeRecord:
                    {
                        // Resume issues the same Record("") call as Start.
                        if (Super.MainVideoContainer != null) Super.MainVideoContainer.Record("");
                        break;
                    }
                case Actions.Video_StopRecord:
                    {
                        if (Super.MainVideoContainer != null) Super.MainVideoContainer.Stop();
                        break;
                    }
                default:
                    break;
            }

            // Continues the chain from inside this handler, so each later step runs one level
            // deeper in the call stack.
            OnEndExecute();
        }

        private void Macro_OnEndExecute()
        {
            // After the last step the index equals m_Steps.Count and no further begin is raised;
            // it stays there until the next Execute.
            m_CurrentStep++;

            if (m_CurrentStep < m_Steps.Count)
            {
                OnBeginExecute(m_Steps[m_CurrentStep]);
            }
        }

        /// <summary>
        /// Appends six steps to whatever is already listed, so calling it twice gives twelve. They
        /// set distance 0, show section data, start recording, wait 8 s, show the project panel and
        /// open a new observation.
        /// </summary>
        public void createTestMacro()
        {
            m_Steps.Add(new Entry(Actions.OSD_SetDistanceTo, 0));
            m_Steps.Add(new Entry(Actions.OSD_ExecuteShowSectiondata));
            m_Steps.Add(new Entry(Actions.Video_StartRecord));
            m_Steps.Add(new Entry(Actions.Wait, 8));
            m_Steps.Add(new Entry(Actions.OSD_ExecuteShowProjectpanel));
            m_Steps.Add(new Entry(Actions.Observation_New));


        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when no steps exist. Calling it again during a run,
        /// for example from a UI event pumped during Wait, resets the index that the running chain
        /// shares.
        /// </summary>
        public void Execute()
        {
            m_CurrentStep = 0;
            OnBeginExecute(m_Steps[m_CurrentStep]);
        }

        /// <summary>
        /// One macro step: the action code plus the arguments passed through params, kept as given.
        /// </summary>
        public class Entry
        {
            Actions m_Action = 0;
            object[] m_Args;

            public Entry(Actions action, params object[] args)
            {
                m_Action = action;
                m_Args = args;
            }

            public Actions Action
            {
                get { return m_Action; }
            }

            public object Argument(int index)
            {
                object parameter = null;

                // Out-of-range or negative indexes yield null instead of throwing. For example,
                // new Entry(Actions.Wait, 8).Argument(1) returns null.
                if (index >= 0 && index <= m_Args.Length - 1)
                {
                    parameter = m_Args[index];
                }

                return parameter;
            }
        }

        /// <summary>
        /// Catalogue description of an action: its code, display label and parameter slots keyed by
        /// index.
        /// </summary>
        public class DefinedAction
        {
            Actions m_Action = 0;
            String m_Description = "";

            Dictionary<int, Parameter> m_Parameters = new Dictionary<int, Parameter>();


            public DefinedAction(Actions action, string description)
            {
                m_Action = action;
                m_Description = description;
            }


            /// <summary>
            /// The first registration for an index wins; later calls with the same index are
            /// ignored.
            /// </summary>
            public void SetValidParameter(int index, Type type, String description)
            {
                if (!m_Parameters.ContainsKey(index))
                {
                    m_Parameters.Add(index, new Parameter(index, type, description));
                }
            }





            /// <summary>
            /// Describes one parameter slot: its position, expected .NET type and label.
            /// </summary>
            public class Parameter
            {
                public int Index { get; set; }
                public Type DataType { get; set; }
                public String Description { get; set; }

                public Parameter(int index, Type type, String description)
                {
                    Index = index;
                    DataType = type;
                    Description = description;
                }
            }
        }

    }
}
