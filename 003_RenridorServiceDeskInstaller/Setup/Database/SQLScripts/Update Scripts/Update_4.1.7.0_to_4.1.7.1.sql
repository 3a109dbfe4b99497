-- Renridor Help Desk: takes a 4.1.7.0 database to 4.1.7.1. The tables of the two versions are the
-- same (JalroRio_Database_CreateObjects.sql); the step stores the new version number.

UPDATE DatabaseVersion SET VersionNumber = N'4.1.7.1', InputDate = GETDATE() WHERE VersionNumber = N'4.1.7.0'
GO
