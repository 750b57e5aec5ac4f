-- Schema of the project (user) database (SQLite, SQL Server Compact type names). Statements end with ";" on its own line end.
CREATE TABLE [PROJECT] (
  [PRJ_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PRJ_Key] nvarchar(4000) COLLATE NOCASE,
  [PRJ_Country] nvarchar(4000) COLLATE NOCASE,
  [PRJ_Date] datetime,
  [PRJ_DefTemplate_REF] uniqueidentifier COLLATE NOCASE,
  [PRJ_Deleted] datetime,
  [PRJ_Description] nvarchar(4000) COLLATE NOCASE,
  [PRJ_Language] nvarchar(4000) COLLATE NOCASE,
  [PRJ_Memo] nvarchar(4000) COLLATE NOCASE,
  [PRJ_MetaDatabase] nvarchar(4000) COLLATE NOCASE,
  [PRJ_MetaServerOrPath] nvarchar(4000) COLLATE NOCASE,
  [PRJ_Path] nvarchar(4000) COLLATE NOCASE,
  [PRJ_Status] int,
  [PRJ_Version] nvarchar(4000) COLLATE NOCASE,
  [PRJ_MetaDatabaseType] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [SECTION] (
  [OBJ_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OBJ_Key] nvarchar(4000) COLLATE NOCASE,
  [OBJ_Project_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OBJ_Declination] numeric(18,4),
  [OBJ_Deleted] datetime,
  [OBJ_FlowDir] int,
  [OBJ_FromNode_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_FromPoint_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_Length] numeric(18,4),
  [OBJ_Material] nvarchar(4000) COLLATE NOCASE,
  [OBJ_Section_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_Size1] numeric(18,4),
  [OBJ_Size2] numeric(18,4),
  [OBJ_SortOrder] int,
  [OBJ_ToNode_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_ToPoint_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_Type] nvarchar(4000) COLLATE NOCASE,
  [OBJ_Unit] nvarchar(4000) COLLATE NOCASE,
  [V_OBJ_IsLateral] bit NOT NULL,
  [OBJ_ToNodeDepth] numeric(18,4),
  [OBJ_ToLocation_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_Shape] nvarchar(4000) COLLATE NOCASE,
  [OBJ_FromNodeDepth] numeric(18,4),
  [OBJ_FromLocation_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_WasteWaterType] nvarchar(4000) COLLATE NOCASE,
  [OBJ_SoilType] nvarchar(4000) COLLATE NOCASE,
  [OBJ_ProtectionArea] nvarchar(4000) COLLATE NOCASE,
  [OBJ_PipeLength] numeric(18,4),
  [OBJ_GroundWater] nvarchar(4000) COLLATE NOCASE,
  [OBJ_Drainage] nvarchar(4000) COLLATE NOCASE,
  [Distance] numeric(18,4),
  [SEC_REF_SSIM] uniqueidentifier COLLATE NOCASE,
  [SEC_REF_TNSA] uniqueidentifier COLLATE NOCASE,
  [SEC_REF_NSCA] uniqueidentifier COLLATE NOCASE,
  [SEC_REF_NTNC] uniqueidentifier COLLATE NOCASE,
  [SEC_REF_LSCA] uniqueidentifier COLLATE NOCASE,
  [SEC_REF_LTLA] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [NODE] (
  [OBJ_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OBJ_Key] nvarchar(4000) COLLATE NOCASE,
  [OBJ_Project_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OBJ_Deleted] datetime,
  [OBJ_DepthToInvert] numeric(18,4),
  [OBJ_Point_REF] uniqueidentifier COLLATE NOCASE,
  [OBJ_Shape_WKT] nvarchar(4000) COLLATE NOCASE,
  [OBJ_Size1] numeric(18,4),
  [OBJ_Type] nvarchar(4000) COLLATE NOCASE,
  [V_OBJ_NODPART_ACC_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_BEN_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_CHA_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_CHN_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_COV_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_SHA_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_TAP_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_NODPART_TOP_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [LS] (
  [OBJ_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OBJ_Key] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [SECINSP] (
  [INS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [INS_Key] nvarchar(4000) COLLATE NOCASE,
  [INS_Section_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [INS_Job_FK] uniqueidentifier COLLATE NOCASE,
  [INS_Camera_REF] uniqueidentifier COLLATE NOCASE,
  [INS_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [INS_Deleted] datetime,
  [INS_HighestGrade] numeric(18,4),
  [INS_InspectedLength] numeric(18,4),
  [INS_InspectionDir] int,
  [INS_RateDate] datetime,
  [INS_RateManual] nvarchar(4000) COLLATE NOCASE,
  [INS_RateValue] numeric(18,4),
  [INS_SortOrder] int,
  [INS_StartDate] datetime,
  [INS_StartTime] datetime,
  [INS_Template_REF] uniqueidentifier COLLATE NOCASE,
  [V_INS_Abandoned] bit NOT NULL,
  [V_INS_Combined] bit,
  [V_INS_Completed] bit,
  [V_OBJ_WAKey1] uniqueidentifier COLLATE NOCASE,
  [INS_RateText] nvarchar(4000) COLLATE NOCASE,
  [INS_Operator_REF] uniqueidentifier COLLATE NOCASE,
  [INS_Cleaned] int,
  [INS_Certificate] nvarchar(4000) COLLATE NOCASE,
  [INS_StatWaterCoeff] numeric(18,4),
  [INS_StatHydraulicCoeff] numeric(18,4)
);
CREATE TABLE [NODINSP] (
  [INS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [INS_Node_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [INS_Job_FK] uniqueidentifier COLLATE NOCASE,
  [INS_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [INS_Template_REF] uniqueidentifier COLLATE NOCASE,
  [INS_Deleted] datetime,
  [V_INS_Completed] bit,
  [V_INS_Abandoned] bit NOT NULL,
  [INS_RateText] nvarchar(4000) COLLATE NOCASE,
  [INS_RateDate] datetime,
  [INS_HighestGrade] numeric(18,4),
  [INS_StatWaterCoeff] numeric(18,4),
  [INS_StatHydraulicCoeff] numeric(18,4),
  [INS_StartDate] datetime,
  [INS_KTYP1] nvarchar(4000) COLLATE NOCASE,
  [INS_Type] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [LSINSP] (
  [INS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [INS_LateralSection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [INS_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [INS_Deleted] datetime
);
CREATE TABLE [SECOBS] (
  [OBS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OBS_Inspection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OBS_BendClkH] numeric(18,4),
  [OBS_CD_Code1] nvarchar(4000) COLLATE NOCASE,
  [OBS_CD_Code2] nvarchar(4000) COLLATE NOCASE,
  [OBS_ClockPos1] int,
  [OBS_ClockPos2] int,
  [OBS_CodeTypeFlags] int,
  [OBS_Code_REF] uniqueidentifier COLLATE NOCASE,
  [OBS_Deleted] bit,
  [OBS_Distance] numeric(18,4),
  [OBS_DistanceToGo] numeric(18,4),
  [OBS_GradeH] numeric(18,4),
  [OBS_GradeO] numeric(18,4),
  [OBS_GradeS] numeric(18,4),
  [OBS_JointAngle] numeric(18,4),
  [OBS_LateralSection_REF] uniqueidentifier COLLATE NOCASE,
  [OBS_Memo] nvarchar(4000) COLLATE NOCASE,
  [OBS_No] int,
  [OBS_Observation] nvarchar(4000) COLLATE NOCASE,
  [OBS_OpCode] nvarchar(4000) COLLATE NOCASE,
  [OBS_Q1_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_Q2_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_Q3_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_RateDate] datetime,
  [OBS_ReverseInsp] int,
  [OBS_ScoreH] numeric(18,4),
  [OBS_ScoreO] numeric(18,4),
  [OBS_ScoreS] numeric(18,4),
  [OBS_SortOrder] int,
  [OBS_StartPoint_REF] uniqueidentifier COLLATE NOCASE,
  [OBS_TimeCtr] nvarchar(4000) COLLATE NOCASE,
  [OBS_U1_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_U2_Value] nvarchar(4000) COLLATE NOCASE,
  [V_OBS_Clip] bit NOT NULL,
  [V_OBS_ContDefectLength] numeric(18,4),
  [V_OBS_LaserScan] bit,
  [V_OBS_OpenContDefect] bit NOT NULL,
  [V_OBS_Picture1] bit,
  [V_OBS_Picture2] bit,
  [V_OBS_Scan] bit NOT NULL,
  [OBS_U3_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_O3_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_O2_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_O1_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_Char2] nvarchar(4000) COLLATE NOCASE,
  [OBS_Char1] nvarchar(4000) COLLATE NOCASE,
  [OBS_AtJoint] bit,
  [Deleted] bit,
  [OBS_Class_REF] uniqueidentifier COLLATE NOCASE,
  [V_OBJ_WAKey1] uniqueidentifier COLLATE NOCASE,
  [OBS_DIS] numeric(18,4),
  [OBS_Meter_1] numeric(18,4),
  [AZKI] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [NODOBS] (
  [OBS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OBS_Inspection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OBS_CD_Code1] nvarchar(4000) COLLATE NOCASE,
  [OBS_CD_Code2] nvarchar(4000) COLLATE NOCASE,
  [OBS_ClockPos1] int,
  [OBS_ClockPos2] int,
  [OBS_CodeTypeFlags] int,
  [OBS_Code_REF] uniqueidentifier COLLATE NOCASE,
  [OBS_Deleted] bit,
  [OBS_Depth] numeric(18,4),
  [OBS_Observation] nvarchar(4000) COLLATE NOCASE,
  [OBS_OpCode] nvarchar(4000) COLLATE NOCASE,
  [OBS_SortOrder] int,
  [OBS_TimeCtr] nvarchar(4000) COLLATE NOCASE,
  [V_OBS_Clip] bit NOT NULL,
  [V_OBS_ContDefectLength] numeric(18,4),
  [V_OBS_LaserScan] bit,
  [V_OBS_OpenContDefect] bit NOT NULL,
  [V_OBS_Picture1] bit,
  [V_OBS_Picture2] bit,
  [V_OBS_Scan] bit NOT NULL,
  [OBS_ScoreH] numeric(18,4),
  [OBS_GradeH] numeric(18,4),
  [OBS_U3_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_U2_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_U1_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_ScoreS] numeric(18,4),
  [OBS_ScoreO] numeric(18,4),
  [OBS_Q3_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_Q2_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_Q1_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_PartType] nvarchar(4000) COLLATE NOCASE,
  [OBS_O3_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_O2_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_O1_Value] nvarchar(4000) COLLATE NOCASE,
  [OBS_Memo] ntext COLLATE NOCASE NOT NULL,
  [OBS_JointAngle] numeric(18,4),
  [OBS_GradeS] numeric(18,4),
  [OBS_GradeO] numeric(18,4),
  [OBS_Char2] nvarchar(4000) COLLATE NOCASE,
  [OBS_Char1] nvarchar(4000) COLLATE NOCASE,
  [OBS_BendClkH] numeric(18,4),
  [OBS_AtStep] bit,
  [OBS_AtJoint] bit,
  [OBS_Class_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [LSOBS] (
  [OBS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OBS_Inspection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [V_OBS_Clip] bit NOT NULL,
  [OBS_Distance] numeric(18,4),
  [OBS_ClockPos1] int,
  [OBS_ClockPos2] int,
  [OBS_Observation] nvarchar(4000) COLLATE NOCASE,
  [OBS_OpCode] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [SECOBSMM] (
  [OMM_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OMM_Observation_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OMM_Deleted] datetime,
  [OMM_FileName] nvarchar(4000) COLLATE NOCASE,
  [OMM_FilePath] nvarchar(4000) COLLATE NOCASE,
  [OMM_Type] nvarchar(4000) COLLATE NOCASE,
  [OMM_TargetDisk] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [NODOBSMM] (
  [OMM_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OMM_Observation_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OMM_Deleted] datetime,
  [OMM_FileName] nvarchar(4000) COLLATE NOCASE,
  [OMM_FilePath] nvarchar(4000) COLLATE NOCASE,
  [OMM_Type] nvarchar(4000) COLLATE NOCASE,
  [OMM_TargetDisk] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [LSOBSMM] (
  [OMM_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OMM_Observation_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OMM_Type] nvarchar(4000) COLLATE NOCASE,
  [OMM_FileName] nvarchar(4000) COLLATE NOCASE,
  [OMM_Deleted] datetime
);
CREATE TABLE [SECSTAT] (
  [STA_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [STA_Inspection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [STA_Deleted] datetime,
  [STA_SortOrder] int,
  [STA_Context] int,
  [FAM_Defaultview] bit,
  [V_OBJ_WAKey1] uniqueidentifier COLLATE NOCASE,
  [STA_HighestGrade] numeric(18,4),
  [STA_TotalScore] numeric(18,4),
  [STA_MeanScore] numeric(18,4),
  [STA_ValuationText] ntext COLLATE NOCASE NOT NULL,
  [STA_ValuationMethod] nvarchar(4000) COLLATE NOCASE,
  [STA_ValuationDate] datetime,
  [STA_DefectCount] int,
  [STA_PeakScore] numeric(18,4),
  [STA_InterimScoreAuto] numeric(18,4),
  [STA_SurveyLength] numeric(18,4),
  [STA_ScoreFactor] numeric(18,4),
  [STA_HighestScore] numeric(18,4),
  [STA_Template_REF] uniqueidentifier COLLATE NOCASE,
  [STA_Profile_REF] nvarchar(4000) COLLATE NOCASE,
  [STA_Catalog_REF] nvarchar(4000) COLLATE NOCASE,
  [STA_AdditionScore] numeric(18,4),
  [STA_FinalScoreAuto] numeric(18,4),
  [STA_FinalGradeAuto] numeric(18,4),
  [STA_DefectGrade] numeric(18,4),
  [STA_QuickScore] numeric(18,4),
  [STA_InterimGradeAuto] numeric(18,4),
  [STA_Meter_1] numeric(18,4)
);
CREATE TABLE [NODSTAT] (
  [STA_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [STA_Inspection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [STA_Deleted] datetime,
  [STA_SortOrder] int,
  [NSS_Type] nvarchar(4000) COLLATE NOCASE,
  [STA_TotalScore] numeric(18,4),
  [STA_HighestGrade] numeric(18,4),
  [STA_MeanScore] numeric(18,4),
  [STA_InterimScoreAuto] numeric(18,4),
  [STA_HighestScore] numeric(18,4),
  [STA_ValuationText] ntext COLLATE NOCASE NOT NULL,
  [STA_ValuationMethod] nvarchar(4000) COLLATE NOCASE,
  [STA_ValuationDate] datetime,
  [STA_Template_REF] uniqueidentifier COLLATE NOCASE,
  [STA_SurveyLength] numeric(18,4),
  [STA_ScoreFactor] numeric(18,4),
  [STA_Profile_REF] nvarchar(4000) COLLATE NOCASE,
  [STA_PeakScore] numeric(18,4),
  [STA_DefectCount] int,
  [STA_Catalog_REF] nvarchar(4000) COLLATE NOCASE,
  [STA_DefectGrade] numeric(18,4),
  [STA_AdditionScore] numeric(18,4),
  [STA_QuickScore] numeric(18,4),
  [STA_InterimGradeAuto] numeric(18,4),
  [STA_FinalScoreAuto] numeric(18,4),
  [STA_FinalGradeAuto] numeric(18,4)
);
CREATE TABLE [NODPART] (
  [NOP_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [NOP_Node_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [NOP_Deleted] datetime,
  [NOP_DepthTo] numeric(18,4),
  [NOP_Exit] numeric(18,4),
  [NOP_Height] numeric(18,4),
  [NOP_InsertType] int,
  [NOP_Material] nvarchar(4000) COLLATE NOCASE,
  [NOP_RingCount] int,
  [NOP_Shape] nvarchar(4000) COLLATE NOCASE,
  [NOP_Size1] numeric(18,4),
  [NOP_Size2] numeric(18,4),
  [NOP_SortOrder] int,
  [NOP_Type] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [NODENTRY] (
  [NOE_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [NOE_Node_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [NOE_ClockPosition] int,
  [NOE_Deleted] datetime,
  [NOE_Drop] numeric(18,4),
  [NOE_Key] nvarchar(4000) COLLATE NOCASE,
  [NOE_Section_REF] uniqueidentifier COLLATE NOCASE,
  [NOE_Type] nvarchar(4000) COLLATE NOCASE,
  [MPDATE] datetime
);
CREATE TABLE [NODBLDG] (
  [NBL_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [NBL_Node_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [NOB_Deleted] datetime
);
CREATE TABLE [JOB] (
  [JOB_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [JOB_Key] nvarchar(4000) COLLATE NOCASE,
  [JOB_Date] datetime,
  [JOB_DefLateralCat_REF] uniqueidentifier COLLATE NOCASE,
  [JOB_DefNodeCat_REF] uniqueidentifier COLLATE NOCASE,
  [JOB_DefSectionCat_REF] uniqueidentifier COLLATE NOCASE,
  [JOB_DefStandard] nvarchar(4000) COLLATE NOCASE,
  [JOB_Deleted] datetime,
  [JOB_NodeEntryZeroPoint] numeric(18,4),
  [JOB_NodeObsZeroPoint] numeric(18,4),
  [JOB_Number] nvarchar(4000) COLLATE NOCASE,
  [JOB_SortOrder] int,
  [JOB_DefSectionTpl_REF] uniqueidentifier COLLATE NOCASE,
  [JOB_DefNodeTpl_REF] uniqueidentifier COLLATE NOCASE,
  [JOB_DefLateralTpl_REF] uniqueidentifier COLLATE NOCASE,
  [JOB_IsDefault] bit,
  [JOB_Description] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [JOBPX] (
  [JPX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [JPX_Job_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [JPX_Participant_REF] uniqueidentifier COLLATE NOCASE,
  [JPX_Type] int
);
CREATE TABLE [POINT] (
  [POINT_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [POINT_GeoObject_FK] uniqueidentifier COLLATE NOCASE,
  [POINT_Deleted] datetime,
  [POINT_X] numeric(18,4),
  [POINT_Y] numeric(18,4),
  [POINT_Z] numeric(18,4)
);
CREATE TABLE [USRCOL] (
  [COL_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [COL_Bound_Column] nvarchar(4000) COLLATE NOCASE,
  [COL_Caption] nvarchar(4000) COLLATE NOCASE,
  [COL_DataSource] nvarchar(4000) COLLATE NOCASE,
  [COL_DataSourceType] int,
  [COL_Mandatory] bit,
  [COL_Modified] bit,
  [COL_Precision] int,
  [COL_RangeFrom] numeric(18,4),
  [COL_RangeTo] numeric(18,4),
  [COL_Steps] int,
  [COL_SortOrder] int,
  [COL_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [COL_Template_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [COL_ProgView_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [COL_Bound_TableDir_REF] uniqueidentifier COLLATE NOCASE,
  [COL_BasedOn_REF] uniqueidentifier COLLATE NOCASE,
  [COL_Group_No] int
);
CREATE TABLE [USRVER] (
  [VER_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VER_Version] nvarchar(4000) COLLATE NOCASE,
  [VER_MD5] uniqueidentifier COLLATE NOCASE,
  [VER_Date] datetime,
  [VER_Type] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [TECHASST] (
  [TEA_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [TEA_Deleted] datetime,
  [TEA_SortOrder] int
);
CREATE TABLE [PROJHIST] (
  [H_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [H_Deleted] datetime,
  [H_SortOrder] int,
  [H_Memo] ntext COLLATE NOCASE NOT NULL,
  [H_Object_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [OPERATOR] (
  [OP_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OP_Deleted] datetime,
  [OP_SortOrder] int,
  [OP_CertificateNo] nvarchar(4000) COLLATE NOCASE,
  [OP_Key] nvarchar(4000) COLLATE NOCASE,
  [OP_Name] nvarchar(4000) COLLATE NOCASE,
  [OP_ShortName] nvarchar(4000) COLLATE NOCASE,
  [OP_Role] nvarchar(4000) COLLATE NOCASE,
  [OP_Rights] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [EQUIPMENT] (
  [EQ_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [EQ_Deleted] datetime,
  [EQ_SortOrder] int,
  [EQ_Display] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [PARTICIPANT] (
  [P_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [P_Type] nvarchar(4000) COLLATE NOCASE,
  [P_SortOrder] int,
  [P_Deleted] datetime
);
CREATE TABLE [CATALOG] (
  [CTL_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [CTL_Scope] nvarchar(4000) COLLATE NOCASE,
  [CTL_Key] nvarchar(4000) COLLATE NOCASE,
  [CTL_Description] nvarchar(4000) COLLATE NOCASE,
  [CTL_Deleted] datetime,
  [CAT_BaseType] nvarchar(4000) COLLATE NOCASE,
  [CAT_Country] nvarchar(4000) COLLATE NOCASE,
  [CAT_CustomType] nvarchar(4000) COLLATE NOCASE,
  [CAT_Language] nvarchar(4000) COLLATE NOCASE,
  [CAT_ObjectType] nvarchar(4000) COLLATE NOCASE,
  [CAT_IsCustom] bit,
  [CTL_Name] nvarchar(4000) COLLATE NOCASE,
  [CTL_BaseType] nvarchar(4000) COLLATE NOCASE,
  [CTL_Country] nvarchar(4000) COLLATE NOCASE,
  [CTL_Language] nvarchar(4000) COLLATE NOCASE,
  [CTL_CustomType] nvarchar(4000) COLLATE NOCASE,
  [CTL_ObjectType] nvarchar(4000) COLLATE NOCASE,
  [CTL_Style] int,
  [CTL_Format] nvarchar(4000) COLLATE NOCASE,
  [CTL_ChangeName] datetime,
  [CDIR_PK] uniqueidentifier COLLATE NOCASE,
  [CDIR_Key] nvarchar(4000) COLLATE NOCASE,
  [CDIR_BaseType] nvarchar(4000) COLLATE NOCASE,
  [CDIR_ObjectType] nvarchar(4000) COLLATE NOCASE,
  [CDIR_FrmBild] nvarchar(4000) COLLATE NOCASE,
  [CDIR_StyleType] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Description] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Country] nvarchar(4000) COLLATE NOCASE,
  [CDIR_MaskStyle] nvarchar(4000) COLLATE NOCASE,
  [CODE_FILE] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Information] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Formula] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Language] nvarchar(4000) COLLATE NOCASE,
  [CDIR_CreationDate] datetime,
  [CDIR_Version] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Path] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Path2File] nvarchar(4000) COLLATE NOCASE,
  [CDIR_CustomType] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [COLUMNS] (
  [COL_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [COL_Catalog_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [COL_Key] nvarchar(4000) COLLATE NOCASE,
  [COL_Caption] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [GEOOBJ] (
  [GO_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [GO_Owner] nvarchar(4000) COLLATE NOCASE,
  [GO_Type] int,
  [GO_Deleted] datetime,
  [GO_Z_Reference] numeric(18,4),
  [GO_Y_Reference] numeric(18,4),
  [GO_X_Reference] numeric(18,4)
);
CREATE TABLE [GEOOBJX] (
  [GOX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [GOX_GeoObject_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [GOX_Record_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [LOCATION] (
  [LOC_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [LOC_Key] nvarchar(4000) COLLATE NOCASE,
  [LOC_Deleted] datetime,
  [LOC_System] nvarchar(4000) COLLATE NOCASE,
  [LOC_Street] nvarchar(4000) COLLATE NOCASE,
  [LOC_City] nvarchar(4000) COLLATE NOCASE,
  [LOC_Zip] nvarchar(4000) COLLATE NOCASE,
  [LOC_Template_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [SECPX] (
  [OPX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OPX_Participant_REF] uniqueidentifier COLLATE NOCASE,
  [OPX_Record_REF] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OPX_TableDir_REF] uniqueidentifier COLLATE NOCASE,
  [OPX_Type] int
);
CREATE TABLE [NODPX] (
  [OPX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [OPX_Participant_REF] uniqueidentifier COLLATE NOCASE,
  [OPX_Record_REF] uniqueidentifier COLLATE NOCASE NOT NULL,
  [OPX_TableDir_REF] uniqueidentifier COLLATE NOCASE,
  [OPX_Type] int
);
CREATE TABLE [DOCU] (
  [DOC_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [DOC_Record_REF] uniqueidentifier COLLATE NOCASE,
  [DOC_FileName] nvarchar(4000) COLLATE NOCASE,
  [DOC_FilePath] nvarchar(4000) COLLATE NOCASE,
  [DOC_Type] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [SECHIST] (
  [H_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [H_Record_REF] uniqueidentifier COLLATE NOCASE,
  [H_Deleted] datetime,
  [H_SortOrder] int
);
CREATE TABLE [NODHIST] (
  [H_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [H_Record_REF] uniqueidentifier COLLATE NOCASE,
  [H_Deleted] datetime,
  [H_SortOrder] int
);
CREATE TABLE [USRLIST] (
  [LI_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [LI_Key] nvarchar(4000) COLLATE NOCASE,
  [LI_Text] nvarchar(4000) COLLATE NOCASE,
  [LI_List] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [SECMES] (
  [MES_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [MES_Inspection_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [MES_Key] nvarchar(4000) COLLATE NOCASE,
  [MES_Type] nvarchar(4000) COLLATE NOCASE,
  [MES_Date] datetime,
  [MES_Method] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [SECMESPNT] (
  [MP_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [MP_Measurement_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [MP_No] int,
  [MP_X_Value] numeric(18,4),
  [MP_Y_Value] numeric(18,4)
);
CREATE INDEX [IX_SECTION_OBJ_Project_FK] ON [SECTION] ([OBJ_Project_FK]);
CREATE INDEX [IX_NODE_OBJ_Project_FK] ON [NODE] ([OBJ_Project_FK]);
CREATE INDEX [IX_SECINSP_INS_Section_FK] ON [SECINSP] ([INS_Section_FK]);
CREATE INDEX [IX_NODINSP_INS_Node_FK] ON [NODINSP] ([INS_Node_FK]);
CREATE INDEX [IX_SECOBS_OBS_Inspection_FK] ON [SECOBS] ([OBS_Inspection_FK]);
CREATE INDEX [IX_NODOBS_OBS_Inspection_FK] ON [NODOBS] ([OBS_Inspection_FK]);
CREATE INDEX [IX_LSOBS_OBS_Inspection_FK] ON [LSOBS] ([OBS_Inspection_FK]);
CREATE INDEX [IX_SECOBSMM_OMM_Observation_FK] ON [SECOBSMM] ([OMM_Observation_FK]);
CREATE INDEX [IX_NODOBSMM_OMM_Observation_FK] ON [NODOBSMM] ([OMM_Observation_FK]);
CREATE INDEX [IX_LSOBSMM_OMM_Observation_FK] ON [LSOBSMM] ([OMM_Observation_FK]);
CREATE INDEX [IX_SECSTAT_STA_Inspection_FK] ON [SECSTAT] ([STA_Inspection_FK]);
CREATE INDEX [IX_NODSTAT_STA_Inspection_FK] ON [NODSTAT] ([STA_Inspection_FK]);
CREATE INDEX [IX_NODPART_NOP_Node_FK] ON [NODPART] ([NOP_Node_FK]);
CREATE INDEX [IX_NODENTRY_NOE_Node_FK] ON [NODENTRY] ([NOE_Node_FK]);
CREATE INDEX [IX_NODBLDG_NBL_Node_FK] ON [NODBLDG] ([NBL_Node_FK]);
CREATE INDEX [IX_NODINSP_INS_Job_FK] ON [NODINSP] ([INS_Job_FK]);
CREATE INDEX [IX_JOBPX_JPX_Job_FK] ON [JOBPX] ([JPX_Job_FK]);
CREATE INDEX [IX_GEOOBJX_GOX_GeoObject_FK] ON [GEOOBJX] ([GOX_GeoObject_FK]);
CREATE INDEX [IX_SECMES_MES_Inspection_FK] ON [SECMES] ([MES_Inspection_FK]);
CREATE INDEX [IX_SECMESPNT_MP_Measurement_FK] ON [SECMESPNT] ([MP_Measurement_FK]);
CREATE TABLE [WCUSER] (
  [WCU_Schema] nvarchar(50) COLLATE NOCASE NOT NULL PRIMARY KEY
);
-- Schema date of the database (opening a project compares it with the shipped schema date, WinCanData.SCHEMAS),
-- and the observation codes hidden in the project with their sensor extensions (opening a project caches both).
CREATE TABLE [VERSION] (
  [VER_EINORDNUNG] nvarchar(4000) COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VER_DATE] datetime
);
CREATE TABLE [ERROR] (
  [ERR_Code] nvarchar(4000) COLLATE NOCASE NOT NULL PRIMARY KEY,
  [ERR_Hide] int
);
CREATE TABLE [SEXT] (
  [ERR_Code] nvarchar(4000) COLLATE NOCASE NOT NULL,
  [SEXT_Value] nvarchar(4000) COLLATE NOCASE NOT NULL,
  PRIMARY KEY ([ERR_Code], [SEXT_Value])
);
-- Video folders and the videos shown in them (the map reads which folder holds an inspection's video).
CREATE TABLE [VIDEOFOLDER] (
  [VFO_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VFO_REF] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [VIDEO_VIEWS] (
  [VVI_VFO_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [VIDEOFOLDER_VIDEO_FK] uniqueidentifier COLLATE NOCASE NOT NULL
);
