-- Start data of a new system database: its version row, a mandator, an administrators group with full rights,
-- the user "admin" (password "admin": the login wizard takes no empty password) to log in with, the catalog of observation codes, a survey template using it and a program view of the running program (@program) for its columns.
INSERT INTO [SYSVER] ([VER_PK], [VER_Version], [VER_Date], [VER_Type]) VALUES (@origin, '1.0', @now, 'WCSYS');
INSERT INTO [MANDATOR] ([MAN_PK], [MAN_Key]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d01', 'Default');
INSERT INTO [USERGROUP] ([UG_PK], [UG_Key], [UG_Level], [UG_Description], [UG_Mandator_REF]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d02', 'Administrators', 9, 'Administrators', '7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d01');
INSERT INTO [UGRIGHTS] ([UGR_PK], [UGR_UserGroup_FK], [UGR_Key], [UGR_Description], [UGR_AllowAdd], [UGR_AllowDelete], [UGR_AllowEdit], [UGR_AllowView]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d03', '7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d02', 'ALL', 'All data', 1, 1, 1, 1);
INSERT INTO [USER] ([USER_PK], [USER_Key], [USER_Password], [USER_Level], [USER_Group_FK]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d04', 'admin', 'admin', 9, '7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d02');
INSERT INTO [CATDIR] ([CDIR_PK], [CDIR_Key], [CDIR_DatabaseType], [CDIR_ServerOrPath], [CDIR_Database], [CDIR_BaseType], [CDIR_Description], [CDIR_Authentication], [CDIR_CreationDate]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'EN13508-2', 'SQLCE', @folder, 'Catalog.sdf', 'SECTION', 'Observation codes of sections', 0, @now);
INSERT INTO [CATUX] ([CUX_PK], [CUX_CatalogDir_FK], [CUX_User_FK]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d05', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', '7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d04');
-- The Turkish catalog (same catalog database) for the joint counter.
INSERT INTO [CATDIR] ([CDIR_PK], [CDIR_Key], [CDIR_DatabaseType], [CDIR_ServerOrPath], [CDIR_Database], [CDIR_BaseType], [CDIR_Description], [CDIR_Authentication], [CDIR_CreationDate], [CDIR_Country]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a02', 'TR-Kanal', 'SQLCE', @folder, 'Catalog.sdf', 'SECTION', 'Observation codes of sections (Turkey)', 0, @now, 'TUR');
INSERT INTO [CATUX] ([CUX_PK], [CUX_CatalogDir_FK], [CUX_User_FK]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d06', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a02', '7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d04');
-- The manhole catalog (same catalog database) and its EN 124 survey template.
INSERT INTO [CATDIR] ([CDIR_PK], [CDIR_Key], [CDIR_DatabaseType], [CDIR_ServerOrPath], [CDIR_Database], [CDIR_BaseType], [CDIR_Description], [CDIR_Authentication], [CDIR_CreationDate]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a03', 'EN13508-2 manholes', 'SQLCE', @folder, 'Catalog.sdf', 'NODE', 'Observation codes of manholes', 0, @now);
INSERT INTO [CATUX] ([CUX_PK], [CUX_CatalogDir_FK], [CUX_User_FK]) VALUES ('7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d07', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a03', '7a0e5c10-2b4f-4d61-8e93-1f2a3b4c5d04');
INSERT INTO [SYSTPL] ([TPL_PK], [TPL_Key], [TPL_Catalog_REF], [TPL_Unit], [TPL_Description]) VALUES ('5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6a01', 'Survey', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'm', 'Section survey');
INSERT INTO [PROGVIEW] ([PV_PK], [PV_Key], [PV_Type], [PV_UserProgram_REF]) VALUES ('5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6c01', 'Sections', 0, @program);
INSERT INTO [SYSCOL] ([COL_PK], [COL_Template_FK], [COL_ProgView_FK], [COL_Bound_Column], [COL_Caption], [COL_SortOrder]) VALUES ('5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6b01', '5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6a01', '5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6c01', 'OBJ_Key', 'Section', 1);
INSERT INTO [SYSCOL] ([COL_PK], [COL_Template_FK], [COL_ProgView_FK], [COL_Bound_Column], [COL_Caption], [COL_SortOrder]) VALUES ('5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6b02', '5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6a01', '5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6c01', 'OBJ_Length', 'Length', 2);
INSERT INTO [SYSCOL] ([COL_PK], [COL_Template_FK], [COL_ProgView_FK], [COL_Bound_Column], [COL_Caption], [COL_SortOrder]) VALUES ('5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6b03', '5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6a01', '5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6c01', 'OBS_Distance', 'Distance', 3);
INSERT INTO [SYSTPL] ([TPL_PK], [TPL_Key], [TPL_Catalog_REF], [TPL_Unit], [TPL_Description]) VALUES ('5b2d9e44-6c7a-4f18-a0b3-2c3d4e5f6a02', 'EN124', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a03', 'm', 'Manhole survey (EN 124)');
-- Countries and languages offered for new projects: under the groups the project wizard names (countries, LANGUAGE)
-- and under the keys the presets page names its country and language groups by (its group names are hidden texts).
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b01', 'de-DE', 'Germany', 'Germany', 'countries');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b02', 'en-GB', 'United Kingdom', 'United Kingdom', 'countries');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b03', 'de-DE', 'Germany', 'Germany', '93726');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b04', 'en-GB', 'United Kingdom', 'United Kingdom', '93726');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b05', 'de', 'German', 'Deutsch', 'LANGUAGE');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b06', 'en', 'English', 'English', 'LANGUAGE');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b07', 'de', 'German', 'Deutsch', '93818');
INSERT INTO [TYPE] ([TYP_PK], [TYP_Code], [TYP_Text], [TYP_Description], [TYP_Group]) VALUES ('6c3e8f55-7d8b-4a29-b1c4-3d4e5f6a7b08', 'en', 'English', 'English', '93818');
INSERT INTO [System_Config] ([PRO_PK], [PRO_SchemaUpdate]) VALUES (@origin, '2026-12-01 00:00:00.000');
