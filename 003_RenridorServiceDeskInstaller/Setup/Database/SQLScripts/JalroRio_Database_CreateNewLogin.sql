-- Renridor Help Desk: creates the SQL Server login the web application uses and makes it owner of
-- the new database. The installer replaces @User@, @Password@ and @DatabaseName@ before it runs
-- this script on the new database.

EXEC sp_addlogin N'@User@', N'@Password@', N'@DatabaseName@'
GO
EXEC sp_grantdbaccess N'@User@'
GO
EXEC sp_addrolemember N'db_owner', N'@User@'
GO
