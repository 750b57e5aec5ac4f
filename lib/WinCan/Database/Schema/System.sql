-- Schema of the system database (SQLite, SQL Server Compact type names). Statements end with ";" on its own line end.
CREATE TABLE [SYSTPL] (
  [TPL_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [TPL_Key] nvarchar(4000) COLLATE NOCASE,
  [TPL_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [TPL_Unit] nvarchar(4000) COLLATE NOCASE,
  [TPL_Description] nvarchar(4000) COLLATE NOCASE,
  [TPL_Deleted] datetime,
  [TPL_BasedOn_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [SYSCOL] (
  [COL_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [COL_Template_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [COL_Bound_TableDir_REF] uniqueidentifier COLLATE NOCASE,
  [COL_Bound_Column] nvarchar(4000) COLLATE NOCASE,
  [COL_BasedOn_REF] uniqueidentifier COLLATE NOCASE,
  [COL_Caption] nvarchar(4000) COLLATE NOCASE,
  [COL_SortOrder] int,
  [COL_ProgView_FK] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [SYSVER] (
  [VER_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VER_Version] nvarchar(4000) COLLATE NOCASE,
  [VER_MD5] uniqueidentifier COLLATE NOCASE,
  [VER_Date] datetime,
  [VER_Type] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [CATDIR] (
  [CDIR_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [CDIR_Key] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Authentication] int,
  [CDIR_Database] nvarchar(4000) COLLATE NOCASE,
  [CDIR_DatabaseOption] nvarchar(4000) COLLATE NOCASE,
  [CDIR_DatabaseType] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Password] nvarchar(4000) COLLATE NOCASE,
  [CDIR_ServerOrPath] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Service] nvarchar(4000) COLLATE NOCASE,
  [CDIR_User] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Encrypted] bit,
  [CDIR_BaseType] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Version] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Description] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Language] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Country] nvarchar(4000) COLLATE NOCASE,
  [CDIR_CreationDate] datetime,
  [CD_Type] nvarchar(4000) COLLATE NOCASE,
  [CD_Global] bit,
  [CODE_FILE] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Workstation_ID] uniqueidentifier COLLATE NOCASE,
  [CDIR_WebVisible] bit,
  [CDIR_Visible] bit,
  [CDIR_Usage] int,
  [CDIR_Status] int,
  [CDIR_ObjectType] nvarchar(4000) COLLATE NOCASE,
  [CDIR_LastUsedBy] nvarchar(4000) COLLATE NOCASE,
  [CDIR_LastUsed] datetime,
  [CDIR_LastProcess] nvarchar(4000) COLLATE NOCASE,
  [CDIR_Installed] bit,
  [CDIR_GUID_REF] uniqueidentifier COLLATE NOCASE,
  [CDIR_Deleted] datetime,
  [CDIR_CustomType] nvarchar(4000) COLLATE NOCASE,
  [CAT_Key] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [PROJDIR] (
  [PDIR_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PDIR_Key] nvarchar(4000) COLLATE NOCASE,
  [PDIR_GUID_REF] uniqueidentifier COLLATE NOCASE,
  [PDIR_GlobalVisible] bit,
  [PDIR_Status] int,
  [PDIR_WebVisible] bit,
  [PDIR_Type] nvarchar(4000) COLLATE NOCASE,
  [PDIR_LastUsedBy] nvarchar(4000) COLLATE NOCASE,
  [PDIR_LastUsed] datetime,
  [PDIR_DatabaseType] nvarchar(4000) COLLATE NOCASE,
  [PDIR_ServerOrPath] nvarchar(4000) COLLATE NOCASE,
  [PDIR_Database] nvarchar(4000) COLLATE NOCASE,
  [PDIR_User] nvarchar(4000) COLLATE NOCASE,
  [PDIR_Password] nvarchar(4000) COLLATE NOCASE,
  [PDIR_Authentication] int,
  [PDIR_Service] nvarchar(4000) COLLATE NOCASE,
  [PDIR_DatabaseOption] nvarchar(4000) COLLATE NOCASE,
  [PDIR_Encrypted] bit,
  [PPDIR_PK] uniqueidentifier COLLATE NOCASE,
  [PDIR_Mandator_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [PROJUX] (
  [PUX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PUX_ProjectDir_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [PUX_User_FK] uniqueidentifier COLLATE NOCASE NOT NULL
);
CREATE TABLE [VXCOLUMN] (
  [VX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VX_Column] nvarchar(4000) COLLATE NOCASE,
  [VX_IsPrimaryKey] bit,
  [VX_Table_FK] uniqueidentifier COLLATE NOCASE,
  [VX_Table] uniqueidentifier COLLATE NOCASE,
  [VX_Order] int
);
CREATE TABLE [TABLEDIR] (
  [TDIR_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [TDIR_Key] nvarchar(4000) COLLATE NOCASE,
  [TDIR_OriginalPrefix] nvarchar(4000) COLLATE NOCASE,
  [TDIR_TargetPrefix] nvarchar(4000) COLLATE NOCASE,
  [TD_UID] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [TYPE] (
  [TYP_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [TYP_Code] nvarchar(4000) COLLATE NOCASE,
  [TYP_Text] nvarchar(4000) COLLATE NOCASE,
  [TYP_Description] nvarchar(4000) COLLATE NOCASE,
  [TYP_Group] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [USER] (
  [USER_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [USER_Key] nvarchar(4000) COLLATE NOCASE,
  [USER_Password] nvarchar(4000) COLLATE NOCASE,
  [USER_Group_FK] uniqueidentifier COLLATE NOCASE,
  [USER_Deleted] datetime,
  [USER_Level] int
);
CREATE TABLE [USERGROUP] (
  [UG_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [UG_Key] nvarchar(4000) COLLATE NOCASE,
  [UG_Level] int,
  [UG_Description] nvarchar(4000) COLLATE NOCASE,
  [UG_Mandator_REF] uniqueidentifier COLLATE NOCASE,
  [UG_Deleted] datetime
);
CREATE TABLE [UGRIGHTS] (
  [UGR_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [UGR_UserGroup_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [UGR_Key] nvarchar(4000) COLLATE NOCASE,
  [UGR_Description] nvarchar(4000) COLLATE NOCASE,
  [UGR_AllowAdd] bit,
  [UGR_AllowDelete] bit,
  [UGR_AllowEdit] bit,
  [UGR_AllowView] bit
);
CREATE TABLE [MANDATOR] (
  [MAN_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [MAN_Key] nvarchar(4000) COLLATE NOCASE,
  [MAN_Deleted] datetime
);
CREATE TABLE [METADIR] (
  [MDIR_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [MDIR_Key] nvarchar(4000) COLLATE NOCASE,
  [MDIR_Deleted] datetime,
  [MDIR_GUID_REF] uniqueidentifier COLLATE NOCASE,
  [MDIR_DatabaseType] nvarchar(4000) COLLATE NOCASE,
  [MDIR_ServerOrPath] nvarchar(4000) COLLATE NOCASE,
  [MDIR_Database] nvarchar(4000) COLLATE NOCASE,
  [MDIR_User] nvarchar(4000) COLLATE NOCASE,
  [MDIR_Password] nvarchar(4000) COLLATE NOCASE,
  [MDIR_Authentication] int,
  [MDIR_Service] nvarchar(4000) COLLATE NOCASE,
  [MDIR_DatabaseOption] nvarchar(4000) COLLATE NOCASE,
  [MDIR_Encrypted] bit,
  [MDIR_Description] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [METAUX] (
  [MUX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [MUX_MetaDir_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [MUX_User_FK] uniqueidentifier COLLATE NOCASE NOT NULL
);
CREATE TABLE [PROGVIEW] (
  [PV_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PV_Key] nvarchar(4000) COLLATE NOCASE,
  [PV_Type] int NOT NULL,
  [PV_Table_REF] uniqueidentifier COLLATE NOCASE,
  [NAME] nvarchar(4000) COLLATE NOCASE,
  [OBJTYPE] nvarchar(4000) COLLATE NOCASE,
  [PV_UserProgram_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [CATUX] (
  [CUX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [CUX_CatalogDir_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [CUX_User_FK] uniqueidentifier COLLATE NOCASE NOT NULL
);
CREATE TABLE [SYSLIST] (
  [LI_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [LI_Key] nvarchar(4000) COLLATE NOCASE,
  [LI_Text] nvarchar(4000) COLLATE NOCASE,
  [LI_List] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [PROJDIRD] (
  [PDIRD_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PDIRD_ProjectDir_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [PDIRD_Locale] nvarchar(4000) COLLATE NOCASE,
  [PDIRD_Desc] nvarchar(4000) COLLATE NOCASE
);
CREATE INDEX [IX_SYSCOL_COL_Template_FK] ON [SYSCOL] ([COL_Template_FK]);
CREATE INDEX [IX_UGRIGHTS_UGR_UserGroup_FK] ON [UGRIGHTS] ([UGR_UserGroup_FK]);
CREATE INDEX [IX_PROJDIRD_PDIRD_ProjectDir_FK] ON [PROJDIRD] ([PDIRD_ProjectDir_FK]);
-- Date of the schema the database was made with (the login compares it with the shipped schema date, WinCanData.SCHEMAS).
CREATE TABLE [System_Config] (
  [PRO_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PRO_SchemaUpdate] datetime
);
-- Pipe data formats (standards of pipe data, with their licence key names) and their drain types; the login caches both.
CREATE TABLE [PDF] (
  [PDF_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PDFK_PK] uniqueidentifier COLLATE NOCASE,
  [PDFK_Key] nvarchar(4000) COLLATE NOCASE,
  [PDF_Type_Sub] nvarchar(4000) COLLATE NOCASE,
  [PDF_Version] nvarchar(4000) COLLATE NOCASE,
  [PDF_Revision] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [DRAINS] (
  [PDF_PK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [DRAINS_PK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [DRAINS_Key] nvarchar(4000) COLLATE NOCASE,
  PRIMARY KEY ([PDF_PK], [DRAINS_PK])
);
-- Global tables (assets and map layers) that a templates update carries from its system database into every configured one (MainForm.ProceedUpdates_Templates).
CREATE TABLE [assets] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [assettypes] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [layers] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [layers_betroffoptionen] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [layers_flaechenmeldungen] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [layers_linestyle] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [layers_pointstyle] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [standardgroups] (
  [ID] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [Name] nvarchar(4000) COLLATE NOCASE
);
