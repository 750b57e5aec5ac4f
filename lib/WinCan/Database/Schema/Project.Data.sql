-- Start data of a new project database: its version row (its identifier is the database's origin) and the schema mark.
INSERT INTO [USRVER] ([VER_PK], [VER_Version], [VER_Date], [VER_Type]) VALUES (@origin, '1.0', @now, 'WCUSER');
INSERT INTO [WCUSER] ([WCU_Schema]) VALUES ('WCUSER');
INSERT INTO [VERSION] ([VER_EINORDNUNG], [VER_DATE]) VALUES ('WCUSER', '2026-12-01 00:00:00.000');
