-- Renridor Help Desk: gives a Windows account (integrated security) access to the new database.
-- The installer replaces @User@ (the account), @DatabaseName@ and @Role@ (db_owner) before it runs
-- this script on the new database.

EXEC sp_grantlogin N'@User@'
GO
EXEC sp_defaultdb N'@User@', N'@DatabaseName@'
GO
EXEC sp_grantdbaccess N'@User@'
GO
EXEC sp_addrolemember N'@Role@', N'@User@'
GO
