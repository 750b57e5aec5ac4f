-- Start data of a new meta database: its version row (its identifier is the database's origin).
INSERT INTO [METAVER] ([VER_PK], [VER_Version], [VER_Date], [VER_Type]) VALUES (@origin, '1.0', @now, 'WCMETA');
INSERT INTO [SCHEMAINFO] ([DATEUPDATE]) VALUES ('2026-12-01 00:00:00.000');
