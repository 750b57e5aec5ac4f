-- Schema of the meta database (SQLite, SQL Server Compact type names). Statements end with ";" on its own line end.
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
CREATE TABLE [METAVER] (
  [VER_PK] uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY,
  [VER_Version] nvarchar(4000) COLLATE NOCASE,
  [VER_MD5] uniqueidentifier COLLATE NOCASE,
  [VER_Date] datetime,
  [VER_Type] nvarchar(4000) COLLATE NOCASE
);
-- Schema date of the database (opening a project compares it with the shipped schema date, WinCanData.SCHEMAS).
CREATE TABLE [SCHEMAINFO] (
  [DATEUPDATE] datetime NOT NULL PRIMARY KEY
);
