-- Schema of the catalog database (SQLite, SQL Server Compact type names). Statements end with ";" on its own line end.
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
CREATE TABLE [LIST] (
  [LIST_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [LIST_Caption] nvarchar(4000) COLLATE NOCASE,
  [LIST_ListClass_FK] uniqueidentifier COLLATE NOCASE NOT NULL,
  [LIST_Item_ID] nvarchar(4000) COLLATE NOCASE,
  [LIST_Internal] nvarchar(4000) COLLATE NOCASE,
  [LIST_ItemEx] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [PARAM] (
  [PARAM_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PARAM_Column_ID] nvarchar(4000) COLLATE NOCASE,
  [PARAM_Caption] nvarchar(4000) COLLATE NOCASE,
  [PARAM_Unit] nvarchar(4000) COLLATE NOCASE,
  [PARAM_BaseCode_REF] uniqueidentifier COLLATE NOCASE,
  [PARAM_ListClass_ID] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [PARAMX] (
  [PARAMX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PX_ListClass_ID] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [BASECODE] (
  [BC_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [BC_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [BC_Code] nvarchar(4000) COLLATE NOCASE,
  [BC_Item] nvarchar(4000) COLLATE NOCASE,
  [BC_ObsText] nvarchar(4000) COLLATE NOCASE,
  [BC_Deleted] datetime,
  [BC_Text] nvarchar(4000) COLLATE NOCASE,
  [BC_Class_REF] uniqueidentifier COLLATE NOCASE,
  [BC_TypeFlags] int
);
CREATE TABLE [CHAREXT] (
  [CE_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [CE_BaseCode_REF] uniqueidentifier COLLATE NOCASE,
  [CE_Code] nvarchar(4000) COLLATE NOCASE,
  [CE_Item] nvarchar(4000) COLLATE NOCASE,
  [CE_ObsText] nvarchar(4000) COLLATE NOCASE,
  [CE_Deleted] datetime,
  [CE_Text] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [CLASS] (
  [CLASS_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [CLASS_Key] nvarchar(4000) COLLATE NOCASE,
  [CLASS_Catalog_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [COL] (
  [COLM_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [COL_Unit] nvarchar(4000) COLLATE NOCASE,
  [COL_RangeTo] numeric(18,4),
  [COL_RangeFrom] numeric(18,4),
  [COL_DataType] nvarchar(4000) COLLATE NOCASE,
  [COL_Caption] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [LC] (
  [LC_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [LC_FileName] nvarchar(4000) COLLATE NOCASE,
  [LC_Class_ID] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [PT] (
  [PT_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY
);
CREATE TABLE [CPX] (
  [CPX_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [CPX_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [CPX_Profile_REF] uniqueidentifier COLLATE NOCASE
);
CREATE TABLE [CT] (
  [CT_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY
);
CREATE TABLE [DAT] (
  [DAT_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY
);
CREATE TABLE [CATVER] (
  [VER_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VER_Version] nvarchar(4000) COLLATE NOCASE,
  [VER_MD5] uniqueidentifier COLLATE NOCASE,
  [VER_Date] datetime,
  [VER_Type] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE [CATPRO] (
  [PRO_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [PRO_Key] nvarchar(4000) COLLATE NOCASE,
  [PRO_Format] nvarchar(4000) COLLATE NOCASE,
  [PRO_Deleted] datetime,
  [PRO_Description] nvarchar(4000) COLLATE NOCASE,
  [PRO_Catalog_REF] uniqueidentifier COLLATE NOCASE,
  [PRO_IsStart] bit
);
CREATE TABLE [CATTRASH] (
  [TRA_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [TRA_Table] nvarchar(4000) COLLATE NOCASE,
  [TRA_Record_REF] uniqueidentifier COLLATE NOCASE,
  [TRA_Deleted] datetime
);
