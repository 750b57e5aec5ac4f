-- Start data of a new catalog database: its version row, one section catalog with its start profile and a few observation codes
-- (main codes of EN 13508-2 with one characterisation each).
INSERT INTO [CATVER] ([VER_PK], [VER_Version], [VER_Date], [VER_Type]) VALUES (@origin, '1.0', @now, 'WCCAT');
INSERT INTO [CATPRO] ([PRO_PK], [PRO_Key], [PRO_Format], [PRO_Description], [PRO_Catalog_REF], [PRO_IsStart]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4c01', 'Standard', 'EN13508-2', 'Start profile', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 1);
INSERT INTO [CATALOG] ([CTL_PK], [CTL_Key], [CTL_Scope], [CTL_Description]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'EN13508-2', 'SECTION', 'Observation codes of sections');
INSERT INTO [BASECODE] ([BC_PK], [BC_Catalog_REF], [BC_Code], [BC_Item], [BC_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b01', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'BAB', 'Crack', 'Crack');
INSERT INTO [BASECODE] ([BC_PK], [BC_Catalog_REF], [BC_Code], [BC_Item], [BC_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b02', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'BAC', 'Break/collapse', 'Break/collapse');
INSERT INTO [BASECODE] ([BC_PK], [BC_Catalog_REF], [BC_Code], [BC_Item], [BC_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b03', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'BAF', 'Surface damage', 'Surface damage');
INSERT INTO [BASECODE] ([BC_PK], [BC_Catalog_REF], [BC_Code], [BC_Item], [BC_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b04', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'BDB', 'Start of survey', 'Start of survey');
INSERT INTO [BASECODE] ([BC_PK], [BC_Catalog_REF], [BC_Code], [BC_Item], [BC_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b05', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4a01', 'BDC', 'Finish of survey', 'Finish of survey');
INSERT INTO [CHAREXT] ([CE_PK], [CE_BaseCode_REF], [CE_Code], [CE_Item], [CE_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4c01', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b01', 'A', 'Longitudinal', 'Crack, longitudinal');
INSERT INTO [CHAREXT] ([CE_PK], [CE_BaseCode_REF], [CE_Code], [CE_Item], [CE_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4c02', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b01', 'B', 'Circumferential', 'Crack, circumferential');
INSERT INTO [CHAREXT] ([CE_PK], [CE_BaseCode_REF], [CE_Code], [CE_Item], [CE_ObsText]) VALUES ('3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4c03', '3f6c1a52-8d1e-4c3b-9a57-0c1d2e3f4b03', 'A', 'Increased roughness', 'Surface damage, increased roughness');
