using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using devDept.Eyeshot;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Tech;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.General;
using TORLATIX.Tech.Collections;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.Esri;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.MQ;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Connection;
using TORLATIX.WinCan.Configuration;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Databases;
using TORLATIX.WinCan.Forms;
using TORLATIX.WinCan.Data.KeyValues;
using TORLATIX.WinCan.Delegates;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.FilterManagement;
using TORLATIX.WinCan.Messages;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Metadata;
using TORLATIX.WinCan.Presets;
using TORLATIX.WinCan.Reporting;
using TORLATIX.WinCan.Scenario;
using TORLATIX.WinCan.Starbus;
using TORLATIX.WinCan.TVData;
using TORLATIX.WinCan.UserManagement;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.MyTreasures;
using TORLATIX.WinCan.Projects.Data;
using TORLATIX.WinCan.Projects.Business;
using TORLATIX.WinCan.Projects.Entity;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Share.Messages;
using TORLATIX.WinCan.Logging;
using TORLATIX.WinCan.ScriptExecution;
using TORLATIX.WinCan.Dictionaries;
using TORLATIX.WinCan.Calculation;
using TORLATIX.WinCan.WebIntegration.UI;
using TORLATIX.WinCan.Helpers;

using System.Data.Common;
using System.Xml;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.Graphics;
using TORLATIX.WinCanCOMM_V4.Trolleys;


using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Data.MetadataDatabase;
using TORLATIX.WinCan.ORM.Model;

using TORLATIX.Office.Excel;
using TORLATIX.Core.IO;
using Infragistics.Win.UltraWinDataSource;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.WinCanCOMM_V4.UI;
using TORLATIX.WinCanCOMM_V4.UI.Helpers;

using TORLATIX.WinCan.Osd.DB.Tables;
using TORLATIX.WinCan.Projects.Business.ProjectEditor;
using TORLATIX.Projects.Data.ProjectEditor;
using TORLATIX.WinCan.Inclination;
using TORLATIX.WinCan.Inclination.Add;
using TORLATIX.WinCan.Inclination.Default;
using TORLATIX.WinCan.Inclination.UI;
using TORLATIX.WinCan.Inclination.UI.Controls;
using TORLATIX.WinCan.Inclination.UI.Presets;
using TORLATIX.WinCan.Inclination.UI.Presets.Data;
using TORLATIX.Core.Helpers;
using TORLATIX.WinCan.Data.Helpers;
using TORLATIX.WinCan.ScriptExecution.UI.V16;
using TORLATIX.WinCan.Transfer.UI.Export;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.Core.ConnectionPipe;
using TORLATIX.WinCan.Database.Village;
using TORLATIX.WinCanCOMM_V4.UI.Design;
using TORLATIX.WinCanCOMM_V4.UI.ujson;
using TORLATIX.WinCanCOMM_V4.UI.MyTreasures;


using System.Data.OleDb;

using TORLATIX.Data.MetadataDatabase.New.SQ;

using TORLATIX.WinCan.DataExchange;
using TORLATIX.Data.MetadataDatabase.New;
using TORLATIX.WinCan.DataExchange.Config;
using System.Xml.Serialization;
using TORLATIX.WinCan.Reporting.UI.Excel;

#if VX
using TORLATIX.WinCanCOMM_V4.OSD;
using TORLATIX.WinCanCOMM_V4.Trolleys.OSD;
#if X
using TORLATIX.Messaging.Messages.V8;
using TORLATIX.WinCanCOMM_V4.UI.ControlPanel;
#endif
#elif VX2
using TORLATIX.WinCanCOMM_V4.LFT;
using TORLATIX.WinCanCOMM_V4.LFT.Devices.OSD66;
using TORLATIX.WinCanCOMM_V4.LFT.Control;
using TORLATIX.WinCanCOMM_V4.UI.ControlPanel;
using TORLATIX.WinCan.Unfolding.OSD;
#endif
using TORLATIX.WinCan.Unfolding.MX;
using TORLATIX.WinCan.Master.Design;
using TORLATIX.Data.UI.Design;
using TORLATIX.WinCan.Projects.Data.Entity.Messages;
using TORLATIX.Net.UI;
using static TORLATIX.WinCan.Common;
using Environment = System.Environment;
using TORLATIX.WinCan.Watchdog;
using TORLATIX.Web.Net;
using Infragistics.Win.UltraWinTabControl;

using TORLATIX.WinCan.DataExchange.Regisseur;
using TORLATIX.WinCan.DataExchange.Transfer;
using TORLATIX.WinCan.DataExchange.Transfer.InspectionTransfer;
using TORLATIX.WinCan.DataExchange.Transfer.DataTransfer;
using System.Xml.Linq;
using TORLATIX.WinCan.Data.Interfaces;
using TORLATIX.WinCan.Data.Commands;
using TORLATIX.WinCan.DataExchange.Config.PullingAutomation;
using TORLATIX.WinCan.Master.Rules;
using TORLATIX.WinCan.Master.Shortcuts.UI;
using TORLATIX.WinCan.Master.Shortcuts;
using TORLATIX.WinCan.Web;
using TORLATIX.WinCan.Web.Module.PackageManagement;
using TORLATIX.WinCan.ORM.Model.New;
using TORLATIX.WinCan.DataExchange.UI.Synchronization;
using TORLATIX.WinCan.WebIntegration;
using System.Speech.Synthesis;
using System.Xml.XPath;

namespace TORLATIX.App.WinCan.VX
{
public static partial class Super
{
    /// <summary>
    /// farklı kolon isimleri formatlama isteğiyle job geldiği için
    /// kolon isimlendirmelerine göre uyarlamalar burada bulunan metotlar tarafından kullanılacaktır
    /// </summary>
    /// <param name="fieldPath"></param>
    /// <param name="miraculIXName"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void WorkAroundAddMiraculIXMapping(string fieldPath, string miraculIXName)
    {

        #region blacklist check

            if (miraculIXName.ToUpper().Trim().EndsWith("_PREFERENCE"))
                return;

        #endregion
        
        if (miraculIXName.ToUpper().StartsWith("FK_") 
            || miraculIXName.ToUpper().StartsWith("PROJPAR_")
            || miraculIXName.ToUpper().StartsWith("COBVSASIGNMENT_"))
        {


            string[] arrFields = fieldPath.Split('.');
            string table = "";
            string field = "";
            foreach (string s in arrFields)
            {
                if (s.Trim().Equals(String.Empty) || s.Trim().ToUpper().Equals("MAINTENANCE"))
                    continue;
                        
                if (table == "")
                    table = s;
                else
                    field = s;
            }
            if (table != "" && field != "")
            {
                if (field.ToUpper().StartsWith("HO_NO") || field.ToUpper().StartsWith("VCH_STREET") || field.ToUpper().StartsWith("VCH_CITY") || field.ToUpper().StartsWith("COA_NAME") || field.ToUpper().StartsWith("MATERIAL") || field.ToUpper().StartsWith("UNIT"))
                {
                    if (field.ToUpper().StartsWith("UNIT") || SystemCache.Current.FieldExists(table, field))
                    {
                        if (!WorkAroundMiraculIXNameMapping.ContainsKey(miraculIXName.Trim()))
                        {
                            WorkAroundMiraculIXNameMapping.Add(miraculIXName.Trim(), field);
                        }
                    }
                }
            }
        }   
    }
    #region Process_Microsoft

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void m_ProcessMap_Exited(object sender, EventArgs e)
    {
        if (m_ProcessMap != null)
        {
            m_ProcessMap.Dispose();
            m_ProcessMap = null;
        }
    }

    #endregion

    #region Process_Speech

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void StartSpeech()
    {
        if (m_Speech == null)
        {
            m_Speech = new SpeechSynthesizer();
            if(UISettings.Current.Speech_UseVoice == "")
                m_Speech.SelectVoice(m_Speech.GetInstalledVoices().First().VoiceInfo.Name);
            else
                m_Speech.SelectVoice(UISettings.Current.Speech_UseVoice);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpeechSpeak(string text)
    {
        StartSpeech();
        m_Speech.SpeakAsyncCancelAll();
        m_Speech.SpeakAsync(text);
    }

    #endregion

    #region Process_WinCanCOMM
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool StartWinCanCOMM(clsVCR vcr , bool forceRestart = false)
    {
        bool blnRet = false;
        if (WinCanCOMMInstance != null && forceRestart)
        {
            StopWinCanCOMM();
        }

        if (WinCanCOMMInstance == null)
        {
            WinCanCOMMInstance = new WinCanCOMM();
            if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.OSD_DEVICE_MELZERWIN_CUSTOM_USB_SCHOEN).Value == Net.Net.LicResult.Licensed && !Net.Net.VXKeyDisconnected)
                WinCanCOMMInstance.EnableAllDevices = true;
            else
                WinCanCOMMInstance.EnableAllDevices = false;


        }

        if (m_CurrentOSDPanel != null) ((ctlOSDPanel)m_CurrentOSDPanel).COMMServer = WinCanCOMMInstance;
        WinCanCOMMInstance.vcr = vcr;
        WinCanCOMM.ReturnCodes ret = WinCanCOMMInstance.Init();
        if (ret.Equals(WinCanCOMM.ReturnCodes.Success))
        {
            blnRet = true;

            WinCanCOMM.ReturnCodes iCR = ((WinCanCOMM)m_WinCanCOMM).ExecuteFunction(WinCanCOMM.Functions.SetDistanceUnit,
                m_OSDDistanceUnit, 0, 0, null);

            TORLATIX.Core.Messaging.SpreadMessage(null, TORLATIX.Core.Messages.OSD_WinCanCOMMStarted);
        }
        return blnRet;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StopWinCanCOMM()
    {
        if (WinCanCOMMInstance == null)
            return;

        WinCanCOMMInstance.Shutdown();
        TORLATIX.Core.Messaging.SpreadMessage(null, TORLATIX.Core.Messages.OSD_WinCanCOMMShutDown);
    }

    public static WinCanCOMM WinCanCOMM
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return WinCanCOMMInstance; }
    }

    #endregion

    #region Process_ElecardPlayer

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TORLATIX.Tech.Multimedia.clsVideoPlayback StartElecardPlayer()
    {
        ElecardPlayer = new clsVideoPlayback();

        return ElecardPlayer;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StopElecardPlayer()
    {
        if (ElecardPlayer != null)
        {
            ElecardPlayer.ExecuteFunction(TORLATIX.Tech.Multimedia.clsVideoPlayback.enmVPFuncID.StopDecoderService);
            ElecardPlayer = null;
        }
    }

    #endregion

    #region XML

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XmlElement CreateXmlElement(XmlElement root, string name, object value = null)
    {
        XmlElement ele = root.OwnerDocument.CreateElement(name);
        ele.InnerText = $"{value}";
        root.AppendChild(ele);
        return ele;
    }

    #endregion

    #region DB

    /// <summary>
    /// @DEVNOTE : WinCan_VXII ve WinCan_VXIV burayı kullandığı için
    /// metot geçici olarak Obsolete handle edildi.
    /// Bu metot bir read access içeriyor ve dolayısıyla patlamaya
    /// neden olabiliyor. SystemCache kullanınız
    /// </summary>
    /// <param name="table"></param>
    /// <param name="field"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Obsolete("Use TORLATIX.WinCan.SystemCache instead")]
    public static bool FieldExists(string table, string field)
    {
        return SystemCache.All[TORLATIX.WinCan.Common.Application.Environment.SystemDatabase].FieldExists(table, field);
    }

    #endregion

    #region Standards

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Validate_NEW_SECOBS(CatalogHelper catHelper, SECINSP secInsp, SECOBS secObs)
    {
        return Validate_NEW_SECOBS(catHelper, TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Cast(secInsp), secObs);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Validate_NEW_SECOBS(CatalogHelper catHelper, SecInspection secInsp, SECOBS secObs)
    {
        bool blnReturn = false;
        
        List<SECOBS> allSecObs = new List<SECOBS>();

        if (!secInsp.Data.SECOBS.IsLoaded)
        {
            secInsp.Data.SECOBS.Load();
        }

        allSecObs = (secInsp.Data.SECOBS.Where(e => (e.Deleted ?? false) == false).OrderBy(e => e.OBS_DIS).ThenBy(e => e.OBS_No).ToList());
        blnReturn = Validate_NEW_SECOBS(catHelper, allSecObs, secObs);

        return blnReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Validate_NEW_SECOBS(CatalogHelper catHelper, List<SECOBS> allSecObs, SECOBS secObs)
    {
        bool blnReturn = false;

        switch (catHelper.Catalog.BaseType)
        {
            case "PACP6":
                switch (catHelper.Catalog.CustomType.ToUpper())
                {
                    case "USAGOV2006FEET":
                    case "USAGOV2006FEETLACP6V8.2":
                        blnReturn = Validate_SECOBS_PACP6_FEET(catHelper, allSecObs, secObs);
                        break;
                    case "USAGOV2006METER":
                        blnReturn = Validate_SECOBS_PACP6_METER(catHelper, allSecObs, secObs);
                        break;
                    case "USAGOV2006FEETLACP6":
                        blnReturn = Validate_SECOBS_LACP6_FEET(catHelper, allSecObs, secObs);
                        break;
                    case "USAGOV2006METERLACP6":
                        blnReturn = Validate_SECOBS_LACP6_METER(catHelper, allSecObs, secObs);
                        break;
                    default:
                        blnReturn = true;
                        break;
                }
                break;
            default:
                blnReturn = true;
                break;
        }

        return blnReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Validate_SECOBS_PACP6_FEET(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
    {
        bool blnReturn = false;
        string errorText = "";

        if (secObs.OBS_OpCode == null)
        {
            MessageBox.Show("OpCode eingeben", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return blnReturn;
        }

        bool blnCheckFeetMitterPACP6 = Validate_SECOBS_PACP6_feetmeter(catHelper, allObs, secObs);

        if (!blnCheckFeetMitterPACP6)
            return blnReturn;

        if (secObs.OBS_CD_Code2 == DefectConstraint.CONT_DEFECT_CODE_TO_TYP)
        {
            if (secObs.V_OBS_ContDefectLength == null || secObs.V_OBS_ContDefectLength < 3)
            {
                errorText += "Laenge des dauerhaften Schadens für diese Kodierung muss mindestens 3 Fuss sein!" + Environment.NewLine;
            }

        }

        if(errorText == "")
        {
            blnReturn = true;
        }
        else
        {
            errorText = errorText.Substring(0, errorText.Length - Environment.NewLine.Length);

            errorText = errorText.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

            MessageBox.Show(errorText, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            blnReturn = false;
        }

        return blnReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Validate_SECOBS_PACP6_METER(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
    {
        bool blnReturn = false;
        string errorText = "";

        if (secObs.OBS_OpCode == null)
        {
            MessageBox.Show("OpCode eingeben", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return blnReturn;
        }

        bool blnCheckFeetMitterPACP6 = Validate_SECOBS_PACP6_feetmeter(catHelper, allObs, secObs);

        if (!blnCheckFeetMitterPACP6)
            return blnReturn;


        if (secObs.OBS_CD_Code2 == DefectConstraint.CONT_DEFECT_CODE_TO_TYP)
        {
            if (secObs.V_OBS_ContDefectLength == null || secObs.V_OBS_ContDefectLength < 1)
            {
                errorText += "Laenge des dauerhaften Schadens für diese Kodierung muss mindestens 1m sein!" + Environment.NewLine;
            }

        }

        if (errorText == "")
        {
            blnReturn = true;
        }
        else
        {
            errorText = errorText.Substring(0, errorText.Length - Environment.NewLine.Length);

            errorText = errorText.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

            MessageBox.Show(errorText, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            blnReturn = false;
        }

        return blnReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Validate_SECOBS_LACP6_FEET(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
    {
        bool blnReturn = false;
        string errorText = "";

        if (secObs.OBS_OpCode == null)
        {
            MessageBox.Show("OpCode eingeben", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return blnReturn;
        }

        bool blnCheckFeetMitterLACP6 = Validate_SECOBS_LACP6_feetmeter(catHelper, allObs, secObs);

        if (!blnCheckFeetMitterLACP6)
            return blnReturn;

        if (secObs.OBS_CD_Code2 == DefectConstraint.CONT_DEFECT_CODE_TO_TYP)
        {
            if (secObs.V_OBS_ContDefectLength == null || secObs.V_OBS_ContDefectLength < 3)
            {
                errorText += "Laenge des dauerhaften Schadens für diese Kodierung muss mindestens 3 Fuss sein!" + Environment.NewLine;
            }

        }

        if (errorText == "")
        {
            blnReturn = true;
        }
        else
        {
            errorText = errorText.Substring(0, errorText.Length - Environment.NewLine.Length);

            errorText = errorText.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

            MessageBox.Show(errorText, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            blnReturn = false;
        }

        return blnReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Validate_SECOBS_LACP6_METER(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
    {
        bool blnReturn = false;
        string errorText = "";

        if (secObs.OBS_OpCode == null)
        {
            MessageBox.Show("OpCode eingeben", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return blnReturn;
        }

        bool blnCheckFeetMitterLACP6 = Validate_SECOBS_LACP6_feetmeter(catHelper, allObs, secObs);

        if (!blnCheckFeetMitterLACP6)
            return blnReturn;

        if (secObs.OBS_CD_Code2 == DefectConstraint.CONT_DEFECT_CODE_TO_TYP)
        {
            if (secObs.V_OBS_ContDefectLength == null || secObs.V_OBS_ContDefectLength < 1)
            {
                errorText += "Laenge des dauerhaften Schadens für diese Kodierung muss mindestens 1m sein!" + Environment.NewLine;
            }

        }

        if (errorText == "")
        {
            blnReturn = true;
        }
        else
        {
            errorText = errorText.Substring(0, errorText.Length - Environment.NewLine.Length);

            errorText = errorText.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

            MessageBox.Show(errorText, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            blnReturn = false;
        }

        return blnReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Validate_EDIT_SECOBS(CatalogHelper catHelper, SECINSP secInsp, SECOBS secObs)
    {
        return Validate_EDIT_SECOBS(catHelper, TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Cast(secInsp), secObs);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Validate_EDIT_SECOBS(CatalogHelper catHelper, SecInspection secInsp, SECOBS secObs)
    {
        bool blnReturn = false;

        List<SECOBS> allSecObs = new List<SECOBS>();

        if (!secInsp.Data.SECOBS.IsLoaded)
        {
            secInsp.Data.SECOBS.Load();
        }

        allSecObs = (secInsp.Data.SECOBS.Where(e => (e.Deleted ?? false) == false).OrderBy(e => e.OBS_DIS).ThenBy(e => e.OBS_No).ToList());

        SECOBS oldObs = allSecObs.Where(p => p.OBS_No == secObs.OBS_No).FirstOrDefault<SECOBS>();

        allSecObs.Remove(oldObs);
        allSecObs.Add(secObs);

        blnReturn = Validate_NEW_SECOBS(catHelper, allSecObs, secObs);


        return blnReturn;
    } 
    #endregion

    #region Nodes

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Validate_NEW_NODOBS(CatalogHelper catHelper, NODINSP secInsp, NODOBS secObs)
    {
        return Validate_NEW_NODOBS(catHelper, TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Cast(secInsp), secObs);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Validate_NEW_NODOBS(CatalogHelper catHelper, NodeInspection secInsp, NODOBS secObs)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Validate_NODOBS_PACP6_FEET(CatalogHelper catHelper, List<NODOBS> allObs, NODOBS secObs)
    {
        bool blnReturn = false;
        string errorText = "";

        if (secObs.OBS_OpCode == null)
        {
            MessageBox.Show("OpCode eingeben", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return blnReturn;
        }

        bool blnCheckFeetMitterPACP6 = Validate_NODOBS_PACP6_feetmeter(catHelper, allObs, secObs);

        if (!blnCheckFeetMitterPACP6)
            return blnReturn;

        if (secObs.OBS_CD_Code2 == DefectConstraint.CONT_DEFECT_CODE_TO_TYP)
        {
            if (secObs.V_OBS_ContDefectLength == null || secObs.V_OBS_ContDefectLength < 3)
            {
                errorText += "Laenge des dauerhaften Schadens für diese Kodierung muss mindestens 3 Fuss sein!" + Environment.NewLine;
            }

        }

        if (errorText == "")
        {
            blnReturn = true;
        }
        else
        {
            errorText = errorText.Substring(0, errorText.Length - Environment.NewLine.Length);

            errorText = errorText.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

            MessageBox.Show(errorText, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            blnReturn = false;
        }

        return blnReturn;
    }

    #endregion
}
}
