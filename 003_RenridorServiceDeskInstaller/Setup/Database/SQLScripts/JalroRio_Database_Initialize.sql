-- Renridor Help Desk: the initial data of a new database, with the fixed ids the code uses
-- (001 Enumerators, 002 ItemsEnum, PageBase's language 40). Run by the installer after
-- JalroRio_Database_CreateObjects.sql, batches separated by GO.
-- Logins: system / system (user 1, the scheduler's), administrator / admin (user 2).

SET NOCOUNT ON
GO

SET IDENTITY_INSERT ApplicationType ON;
INSERT INTO ApplicationType (ApplicationTypeID, ApplicationTypeName) VALUES (1, N'RenridorHelpDeskStandard');
INSERT INTO ApplicationType (ApplicationTypeID, ApplicationTypeName) VALUES (2, N'RenridorHelpDeskProfessional');
SET IDENTITY_INSERT ApplicationType OFF;
GO

SET IDENTITY_INSERT LanguageType ON;
INSERT INTO LanguageType (LanguageTypeID, LanguageTypeName) VALUES (1, N'PredefinedLanguage');
INSERT INTO LanguageType (LanguageTypeID, LanguageTypeName) VALUES (2, N'CustomLanguage');
SET IDENTITY_INSERT LanguageType OFF;
GO

-- the predefined languages in the order of LanguageEnum; 40 English (United States) is the one in use
SET IDENTITY_INSERT Languages ON;
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (1, N'Afrikaans', 1, N'Afrikaans', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (2, N'Albanian', 1, N'Albanian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (3, N'Arabic (Saudi Arabia)', 1, N'Arabic (Saudi Arabia)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (4, N'Arabic (Iraq)', 1, N'Arabic (Iraq)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (5, N'Arabic (Egypt)', 1, N'Arabic (Egypt)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (6, N'Arabic (Libya)', 1, N'Arabic (Libya)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (7, N'Arabic (Algeria)', 1, N'Arabic (Algeria)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (8, N'Arabic (Morocco)', 1, N'Arabic (Morocco)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (9, N'Arabic (Tunisia)', 1, N'Arabic (Tunisia)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (10, N'Arabic (Oman)', 1, N'Arabic (Oman)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (11, N'Arabic (Yemen)', 1, N'Arabic (Yemen)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (12, N'Arabic (Syria)', 1, N'Arabic (Syria)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (13, N'Arabic (Jordan)', 1, N'Arabic (Jordan)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (14, N'Arabic (Lebanon)', 1, N'Arabic (Lebanon)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (15, N'Arabic (Kuwait)', 1, N'Arabic (Kuwait)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (16, N'Arabic (U A E)', 1, N'Arabic (U A E)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (17, N'Arabic (Bahrain)', 1, N'Arabic (Bahrain)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (18, N'Arabic (Qatar)', 1, N'Arabic (Qatar)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (19, N'Armenian', 1, N'Armenian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (20, N'Azeri (Latin)', 1, N'Azeri (Latin)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (21, N'Azeri (Cyrillic)', 1, N'Azeri (Cyrillic)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (22, N'Basque', 1, N'Basque', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (23, N'Belarusian', 1, N'Belarusian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (24, N'Bengali (India)', 1, N'Bengali (India)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (25, N'Bosnian (Latin)', 1, N'Bosnian (Latin)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (26, N'Bulgarian', 1, N'Bulgarian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (27, N'Catalan', 1, N'Catalan', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (28, N'Chinese (Taiwan)', 1, N'Chinese (Taiwan)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (29, N'Chinese (P R C)', 1, N'Chinese (P R C)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (30, N'Chinese (Hong Kong)', 1, N'Chinese (Hong Kong)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (31, N'Chinese (Singapore)', 1, N'Chinese (Singapore)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (32, N'Chinese (Macau)', 1, N'Chinese (Macau)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (33, N'Croatian', 1, N'Croatian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (34, N'Croatian (Bosnia Herzegovina)', 1, N'Croatian (Bosnia Herzegovina)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (35, N'Czech', 1, N'Czech', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (36, N'Danish', 1, N'Danish', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (37, N'Divehi', 1, N'Divehi', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (38, N'Dutch (Standard)', 1, N'Dutch (Standard)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (39, N'Dutch (Belgian)', 1, N'Dutch (Belgian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (40, N'English (United States)', 1, N'English (United States)', N'en-US', 1);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (41, N'English (United Kingdom)', 1, N'English (United Kingdom)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (42, N'English (Australian)', 1, N'English (Australian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (43, N'English (Canadian)', 1, N'English (Canadian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (44, N'English (New Zealand)', 1, N'English (New Zealand)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (45, N'English (Ireland)', 1, N'English (Ireland)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (46, N'English (South Africa)', 1, N'English (South Africa)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (47, N'English (Jamaica)', 1, N'English (Jamaica)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (48, N'English (Caribbean)', 1, N'English (Caribbean)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (49, N'English (Belize)', 1, N'English (Belize)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (50, N'English (Trinidad)', 1, N'English (Trinidad)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (51, N'English (Zimbabwe)', 1, N'English (Zimbabwe)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (52, N'English (Philippines)', 1, N'English (Philippines)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (53, N'Estonian', 1, N'Estonian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (54, N'Faeroese', 1, N'Faeroese', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (55, N'Farsi', 1, N'Farsi', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (56, N'Finnish', 1, N'Finnish', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (57, N'French (Standard)', 1, N'French (Standard)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (58, N'French (Belgian)', 1, N'French (Belgian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (59, N'French (Canadian)', 1, N'French (Canadian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (60, N'French (Swiss)', 1, N'French (Swiss)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (61, N'French (Luxembourg)', 1, N'French (Luxembourg)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (62, N'French (Monaco)', 1, N'French (Monaco)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (63, N'Georgian', 1, N'Georgian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (64, N'Galician', 1, N'Galician', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (65, N'German (Standard)', 1, N'German (Standard)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (66, N'German (Swiss)', 1, N'German (Swiss)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (67, N'German (Austrian)', 1, N'German (Austrian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (68, N'German (Luxembourg)', 1, N'German (Luxembourg)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (69, N'German (Liechtenstein)', 1, N'German (Liechtenstein)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (70, N'Greek', 1, N'Greek', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (71, N'Gujarati', 1, N'Gujarati', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (72, N'Hebrew', 1, N'Hebrew', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (73, N'Hindi', 1, N'Hindi', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (74, N'Hungarian', 1, N'Hungarian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (75, N'Icelandic', 1, N'Icelandic', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (76, N'Indonesian', 1, N'Indonesian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (77, N'Italian (Standard)', 1, N'Italian (Standard)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (78, N'Italian (Swiss)', 1, N'Italian (Swiss)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (79, N'Japanese', 1, N'Japanese', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (80, N'Kannada', 1, N'Kannada', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (81, N'Kazakh', 1, N'Kazakh', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (82, N'Konkani', 1, N'Konkani', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (83, N'Korean', 1, N'Korean', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (84, N'Kyrgyz', 1, N'Kyrgyz', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (85, N'Latvian', 1, N'Latvian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (86, N'Lithuanian', 1, N'Lithuanian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (87, N'Macedonian', 1, N'Macedonian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (88, N'Malay (Malaysia)', 1, N'Malay (Malaysia)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (89, N'Malay (Brunei Darussalam)', 1, N'Malay (Brunei Darussalam)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (90, N'Malayalam', 1, N'Malayalam', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (91, N'Maltese', 1, N'Maltese', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (92, N'Maori', 1, N'Maori', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (93, N'Marathi', 1, N'Marathi', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (94, N'Mongolian', 1, N'Mongolian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (95, N'Norwegian (Bokmal)', 1, N'Norwegian (Bokmal)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (96, N'Norwegian (Nynorsk)', 1, N'Norwegian (Nynorsk)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (97, N'Polish', 1, N'Polish', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (98, N'Portuguese (Brazilian)', 1, N'Portuguese (Brazilian)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (99, N'Portuguese (Standard)', 1, N'Portuguese (Standard)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (100, N'Punjabi', 1, N'Punjabi', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (101, N'Quechua (Bolivia)', 1, N'Quechua (Bolivia)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (102, N'Quechua (Ecuador)', 1, N'Quechua (Ecuador)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (103, N'Quechua (Peru)', 1, N'Quechua (Peru)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (104, N'Romanian', 1, N'Romanian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (105, N'Russian', 1, N'Russian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (106, N'Sami (Inari)', 1, N'Sami (Inari)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (107, N'Sami (Lule Norway)', 1, N'Sami (Lule Norway)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (108, N'Sami (Lule Sweden)', 1, N'Sami (Lule Sweden)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (109, N'Sami (Northern Finland)', 1, N'Sami (Northern Finland)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (110, N'Sami (Northern Norway)', 1, N'Sami (Northern Norway)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (111, N'Sami (Northern Sweden)', 1, N'Sami (Northern Sweden)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (112, N'Sami (Skolt)', 1, N'Sami (Skolt)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (113, N'Sami (Southern Norway)', 1, N'Sami (Southern Norway)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (114, N'Sami (Southern Sweden)', 1, N'Sami (Southern Sweden)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (115, N'Sanskrit', 1, N'Sanskrit', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (116, N'Serbian (Latin)', 1, N'Serbian (Latin)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (117, N'Serbian (Latin Bosnia Herzegovina)', 1, N'Serbian (Latin Bosnia Herzegovina)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (118, N'Serbian (Cyrillic)', 1, N'Serbian (Cyrillic)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (119, N'Serbian (Cyrillic Bosnia Herzegovina)', 1, N'Serbian (Cyrillic Bosnia Herzegovina)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (120, N'Slovak', 1, N'Slovak', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (121, N'Slovenian', 1, N'Slovenian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (122, N'Spanish (Traditional Sort)', 1, N'Spanish (Traditional Sort)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (123, N'Spanish (Mexican)', 1, N'Spanish (Mexican)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (124, N'Spanish (Modern Sort)', 1, N'Spanish (Modern Sort)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (125, N'Spanish (Guatemala)', 1, N'Spanish (Guatemala)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (126, N'Spanish (Costa Rica)', 1, N'Spanish (Costa Rica)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (127, N'Spanish (Panama)', 1, N'Spanish (Panama)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (128, N'Spanish (Dominican Republic)', 1, N'Spanish (Dominican Republic)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (129, N'Spanish (Venezuela)', 1, N'Spanish (Venezuela)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (130, N'Spanish (Colombia)', 1, N'Spanish (Colombia)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (131, N'Spanish (Peru)', 1, N'Spanish (Peru)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (132, N'Spanish (Argentina)', 1, N'Spanish (Argentina)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (133, N'Spanish (Ecuador)', 1, N'Spanish (Ecuador)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (134, N'Spanish (Chile)', 1, N'Spanish (Chile)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (135, N'Spanish (Uruguay)', 1, N'Spanish (Uruguay)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (136, N'Spanish (Paraguay)', 1, N'Spanish (Paraguay)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (137, N'Spanish (Bolivia)', 1, N'Spanish (Bolivia)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (138, N'Spanish (El Salvador)', 1, N'Spanish (El Salvador)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (139, N'Spanish (Honduras)', 1, N'Spanish (Honduras)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (140, N'Spanish (Nicaragua)', 1, N'Spanish (Nicaragua)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (141, N'Spanish (Puerto Rico)', 1, N'Spanish (Puerto Rico)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (142, N'Swahili', 1, N'Swahili', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (143, N'Swedish', 1, N'Swedish', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (144, N'Swedish (Finland)', 1, N'Swedish (Finland)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (145, N'Syriac', 1, N'Syriac', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (146, N'Tamil', 1, N'Tamil', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (147, N'Tatar', 1, N'Tatar', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (148, N'Telugu', 1, N'Telugu', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (149, N'Thai', 1, N'Thai', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (150, N'Tswana', 1, N'Tswana', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (151, N'Turkish', 1, N'Turkish', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (152, N'Ukrainian', 1, N'Ukrainian', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (153, N'Urdu', 1, N'Urdu', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (154, N'Uzbek (Latin)', 1, N'Uzbek (Latin)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (155, N'Uzbek (Cyrillic)', 1, N'Uzbek (Cyrillic)', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (156, N'Vietnamese', 1, N'Vietnamese', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (157, N'Welsh', 1, N'Welsh', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (158, N'Xhosa', 1, N'Xhosa', N'', 0);
INSERT INTO Languages (LanguageID, LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) VALUES (159, N'Zulu', 1, N'Zulu', N'', 0);
SET IDENTITY_INSERT Languages OFF;
GO

SET IDENTITY_INSERT Groups ON;
INSERT INTO Groups (GroupID, GroupName, Description) VALUES (1, N'All Users', N'Every user');
INSERT INTO Groups (GroupID, GroupName, Description) VALUES (2, N'System Users', N'Users of the system itself');
INSERT INTO Groups (GroupID, GroupName, Description) VALUES (3, N'Administrators', N'Administrators of the help desk');
INSERT INTO Groups (GroupID, GroupName, Description) VALUES (4, N'Support Representatives', N'Support staff who work on incidents');
INSERT INTO Groups (GroupID, GroupName, Description) VALUES (5, N'Service Users', N'Users who report incidents');
SET IDENTITY_INSERT Groups OFF;
GO

SET IDENTITY_INSERT Role ON;
INSERT INTO Role (RoleID, RoleName, Description, Active) VALUES (1, N'System', N'The system''s own role', 1);
INSERT INTO Role (RoleID, RoleName, Description, Active) VALUES (2, N'Administrator', N'Full access', 1);
INSERT INTO Role (RoleID, RoleName, Description, Active) VALUES (3, N'Support Representative', N'Works on incidents', 1);
INSERT INTO Role (RoleID, RoleName, Description, Active) VALUES (4, N'Service User', N'Reports incidents', 1);
SET IDENTITY_INSERT Role OFF;
GO

-- the main business unit, which a self-registered user joins or under which his own unit is made
SET IDENTITY_INSERT BusinessUnit ON;
INSERT INTO BusinessUnit (BusinessUnitID, BusinessUnitName, Active) VALUES (1, N'Main business unit', 1);
SET IDENTITY_INSERT BusinessUnit OFF;
GO

-- passwords are SHA-1 hex as 002 Authentication stores them
SET IDENTITY_INSERT Users ON;
INSERT INTO Users (UserID, FirstName, LastName, Description, Email, Password, UserName, GUID, LanguageID, ReceiveEmails, Active) VALUES (1, N'System', N'User', N'The system''s own user (scheduler)', N'', N'317F1E761F2FAA8DA781A4762B9DCC2C5CAD209A', N'system', N'', 40, 0, 1);
INSERT INTO Users (UserID, FirstName, LastName, Description, Email, Password, UserName, GUID, LanguageID, ReceiveEmails, Active) VALUES (2, N'Administrator', N'User', N'Help desk administrator', N'', N'D033E22AE348AEB5660FC2140AEC35850C4DA997', N'administrator', N'', 40, 1, 1);
SET IDENTITY_INSERT Users OFF;
GO

SET IDENTITY_INSERT User_Group ON;
INSERT INTO User_Group (UserGroupID, UserID, GroupID, Line) VALUES (1, 1, 1, 0);
INSERT INTO User_Group (UserGroupID, UserID, GroupID, Line) VALUES (2, 1, 2, 0);
INSERT INTO User_Group (UserGroupID, UserID, GroupID, Line) VALUES (3, 2, 1, 0);
INSERT INTO User_Group (UserGroupID, UserID, GroupID, Line) VALUES (4, 2, 3, 0);
SET IDENTITY_INSERT User_Group OFF;
GO

SET IDENTITY_INSERT User_Role ON;
INSERT INTO User_Role (UserRoleID, UserID, RoleID) VALUES (1, 1, 1);
INSERT INTO User_Role (UserRoleID, UserID, RoleID) VALUES (2, 2, 2);
SET IDENTITY_INSERT User_Role OFF;
GO

SET IDENTITY_INSERT IncidentStatusCategory ON;
INSERT INTO IncidentStatusCategory (IncidentStatusCategoryID, IncidentStatusCategoryName, Active) VALUES (1, N'Active', 1);
INSERT INTO IncidentStatusCategory (IncidentStatusCategoryID, IncidentStatusCategoryName, Active) VALUES (2, N'Accountable', 1);
INSERT INTO IncidentStatusCategory (IncidentStatusCategoryID, IncidentStatusCategoryName, Active) VALUES (3, N'Not Accountable', 1);
INSERT INTO IncidentStatusCategory (IncidentStatusCategoryID, IncidentStatusCategoryName, Active) VALUES (4, N'Closed', 1);
SET IDENTITY_INSERT IncidentStatusCategory OFF;
GO

SET IDENTITY_INSERT IncidentStatus ON;
INSERT INTO IncidentStatus (IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, Active) VALUES (1, N'New', 1, 1);
INSERT INTO IncidentStatus (IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, Active) VALUES (2, N'In Progress', 2, 1);
INSERT INTO IncidentStatus (IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, Active) VALUES (3, N'Waiting', 3, 1);
INSERT INTO IncidentStatus (IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, Active) VALUES (4, N'Resolved', 2, 1);
INSERT INTO IncidentStatus (IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, Active) VALUES (5, N'Completed', 4, 1);
INSERT INTO IncidentStatus (IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, Active) VALUES (6, N'Closed', 4, 1);
SET IDENTITY_INSERT IncidentStatus OFF;
GO

SET IDENTITY_INSERT Priority ON;
INSERT INTO Priority (PriorityID, PriorityName, Active) VALUES (1, N'Planning', 1);
INSERT INTO Priority (PriorityID, PriorityName, Active) VALUES (2, N'Low', 1);
INSERT INTO Priority (PriorityID, PriorityName, Active) VALUES (3, N'Medium', 1);
INSERT INTO Priority (PriorityID, PriorityName, Active) VALUES (4, N'High', 1);
INSERT INTO Priority (PriorityID, PriorityName, Active) VALUES (5, N'Critical', 1);
SET IDENTITY_INSERT Priority OFF;
GO

SET IDENTITY_INSERT Impact ON;
INSERT INTO Impact (ImpactID, ImpactName, Active) VALUES (1, N'Low', 1);
INSERT INTO Impact (ImpactID, ImpactName, Active) VALUES (2, N'Medium', 1);
INSERT INTO Impact (ImpactID, ImpactName, Active) VALUES (3, N'High', 1);
SET IDENTITY_INSERT Impact OFF;
GO

SET IDENTITY_INSERT Urgency ON;
INSERT INTO Urgency (UrgencyID, UrgencyName, Active) VALUES (1, N'Low', 1);
INSERT INTO Urgency (UrgencyID, UrgencyName, Active) VALUES (2, N'Medium', 1);
INSERT INTO Urgency (UrgencyID, UrgencyName, Active) VALUES (3, N'High', 1);
SET IDENTITY_INSERT Urgency OFF;
GO

SET IDENTITY_INSERT WorkOrderStatus ON;
INSERT INTO WorkOrderStatus (WorkOrderStatusID, WorkOrderStatusName, StatusCategoryID, Active) VALUES (1, N'New', 1, 1);
INSERT INTO WorkOrderStatus (WorkOrderStatusID, WorkOrderStatusName, StatusCategoryID, Active) VALUES (2, N'In Progress', 2, 1);
INSERT INTO WorkOrderStatus (WorkOrderStatusID, WorkOrderStatusName, StatusCategoryID, Active) VALUES (3, N'Completed', 4, 1);
SET IDENTITY_INSERT WorkOrderStatus OFF;
GO

SET IDENTITY_INSERT KnowledgeBaseItemStatus ON;
INSERT INTO KnowledgeBaseItemStatus (KnowledgeBaseItemStatusID, KnowledgeBaseItemStatusName, Active) VALUES (1, N'Draft', 1);
INSERT INTO KnowledgeBaseItemStatus (KnowledgeBaseItemStatusID, KnowledgeBaseItemStatusName, Active) VALUES (2, N'Approved', 1);
INSERT INTO KnowledgeBaseItemStatus (KnowledgeBaseItemStatusID, KnowledgeBaseItemStatusName, Active) VALUES (3, N'Unapproved', 1);
INSERT INTO KnowledgeBaseItemStatus (KnowledgeBaseItemStatusID, KnowledgeBaseItemStatusName, Active) VALUES (4, N'Withdrawn', 1);
SET IDENTITY_INSERT KnowledgeBaseItemStatus OFF;
GO

SET IDENTITY_INSERT KnowledgeBaseItemType ON;
INSERT INTO KnowledgeBaseItemType (KnowledgeBaseItemTypeID, KnowledgeBaseItemTypeName, Active) VALUES (1, N'Article', 1);
INSERT INTO KnowledgeBaseItemType (KnowledgeBaseItemTypeID, KnowledgeBaseItemTypeName, Active) VALUES (2, N'Folder', 1);
SET IDENTITY_INSERT KnowledgeBaseItemType OFF;
GO

SET IDENTITY_INSERT EmailStatus ON;
INSERT INTO EmailStatus (EmailStatusID, EmailStatusName) VALUES (1, N'Normal');
INSERT INTO EmailStatus (EmailStatusID, EmailStatusName) VALUES (2, N'Blocked');
INSERT INTO EmailStatus (EmailStatusID, EmailStatusName) VALUES (4, N'Incident Created');
SET IDENTITY_INSERT EmailStatus OFF;
GO

SET IDENTITY_INSERT ExportFormat ON;
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (1, N'XML', N'xml', N'XML file with report data');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (2, N'CSV', N'csv', N'CSV (comma delimited)');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (3, N'IMAGE', N'tif', N'TIFF file');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (4, N'PDF', N'pdf', N'Acrobat (PDF) file');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (5, N'HTML4.0', N'htm', N'Web page (HTML 4.0)');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (6, N'HTML3.2', N'htm', N'Web page (HTML 3.2)');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (7, N'MHTML', N'mht', N'Web archive');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (8, N'EXCEL', N'xls', N'Excel');
INSERT INTO ExportFormat (ExportFormatID, Type, Extension, Description) VALUES (9, N'HTMLOWC', N'htm', N'Web page with Office Web Components');
SET IDENTITY_INSERT ExportFormat OFF;
GO

SET IDENTITY_INSERT UserPreferenceType ON;
INSERT INTO UserPreferenceType (UserPreferenceTypeID, UserPreferenceTypeName) VALUES (1, N'LastPageVisited');
SET IDENTITY_INSERT UserPreferenceType OFF;
GO

SET IDENTITY_INSERT UserToNotify ON;
INSERT INTO UserToNotify (UserToNotifyID, UserToNotifyName, Active) VALUES (1, N'Incident Owner', 1);
INSERT INTO UserToNotify (UserToNotifyID, UserToNotifyName, Active) VALUES (2, N'Current Assignee', 1);
INSERT INTO UserToNotify (UserToNotifyID, UserToNotifyName, Active) VALUES (3, N'Old Assignee', 1);
INSERT INTO UserToNotify (UserToNotifyID, UserToNotifyName, Active) VALUES (4, N'Members of Current Group', 1);
INSERT INTO UserToNotify (UserToNotifyID, UserToNotifyName, Active) VALUES (5, N'Members of Old Group', 1);
SET IDENTITY_INSERT UserToNotify OFF;
GO

SET IDENTITY_INSERT ScheduleCommand ON;
INSERT INTO ScheduleCommand (ScheduleCommandID, ScheduleCommandName) VALUES (1, N'RunDaemon');
SET IDENTITY_INSERT ScheduleCommand OFF;
GO

SET IDENTITY_INSERT ScheduleEntityType ON;
INSERT INTO ScheduleEntityType (ScheduleEntityTypeID, ScheduleEntityTypeName) VALUES (1, N'Change');
SET IDENTITY_INSERT ScheduleEntityType OFF;
GO

SET IDENTITY_INSERT Notification ON;
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (1, N'Incident Created', N'', N'Incident Created', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (2, N'Incident Person Reassigned', N'', N'Incident Person Reassigned', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (3, N'Incident Group Reassigned', N'', N'Incident Group Reassigned', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (4, N'Status Changed To New', N'', N'Status Changed To New', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (5, N'Status Changed To In Progress', N'', N'Status Changed To In Progress', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (6, N'Status Changed To Waiting', N'', N'Status Changed To Waiting', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (7, N'Status Changed To Resolved', N'', N'Status Changed To Resolved', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (8, N'Status Changed To Completed', N'', N'Status Changed To Completed', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (9, N'Status Changed To Closed', N'', N'Status Changed To Closed', 1, 1);
INSERT INTO Notification (NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident, Active) VALUES (10, N'Incident Updated', N'', N'Incident Updated', 1, 1);
SET IDENTITY_INSERT Notification OFF;
GO

SET IDENTITY_INSERT NotificationRule ON;
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (1, N'Incident Created', 1, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (2, N'Incident Person Reassigned', 2, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (3, N'Incident Group Reassigned', 3, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (4, N'Status Changed To New', 4, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (5, N'Status Changed To In Progress', 5, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (6, N'Status Changed To Waiting', 6, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (7, N'Status Changed To Resolved', 7, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (8, N'Status Changed To Completed', 8, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (9, N'Status Changed To Closed', 9, 1);
INSERT INTO NotificationRule (NotificationRuleID, NotificationRuleName, NotificationID, Active) VALUES (10, N'Incident Updated', 10, 1);
SET IDENTITY_INSERT NotificationRule OFF;
GO

SET IDENTITY_INSERT ServiceType ON;
INSERT INTO ServiceType (ServiceTypeID, ServiceTypeName, Active) VALUES (1, N'Standard', 1);
SET IDENTITY_INSERT ServiceType OFF;
GO

SET IDENTITY_INSERT ServiceLevelTypeOfEscalation ON;
INSERT INTO ServiceLevelTypeOfEscalation (ServiceLevelTypeOfEscalationID, ServiceLevelTypeOfEscalationName, Active) VALUES (1, N'Priority Escalation', 1);
SET IDENTITY_INSERT ServiceLevelTypeOfEscalation OFF;
GO

SET IDENTITY_INSERT Service ON;
INSERT INTO Service (ServiceID, ServiceName, ServiceTypeID, ServiceManagerID, Description, Active) VALUES (1, N'Default Service', 1, 2, N'The default service', 1);
SET IDENTITY_INSERT Service OFF;
GO

SET IDENTITY_INSERT ServiceLevel ON;
INSERT INTO ServiceLevel (ServiceLevelID, ServiceLevelName, ServiceLevelDefault, ServiceLevelTypeOfEscalationID, Description, Active) VALUES (1, N'Default Service Level', 1, 1, N'The default service level', 1);
SET IDENTITY_INSERT ServiceLevel OFF;
GO

-- WeekDay 1..7 from Monday, as 002 IncidentLogicManager reads it
SET IDENTITY_INSERT WorkingHour ON;
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (1, 1, 1, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 1);
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (2, 1, 2, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 1);
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (3, 1, 3, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 1);
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (4, 1, 4, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 1);
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (5, 1, 5, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 1);
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (6, 1, 6, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 0);
INSERT INTO WorkingHour (WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES (7, 1, 7, N'1900-01-01 08:00:00', N'1900-01-01 17:00:00', 0);
SET IDENTITY_INSERT WorkingHour OFF;
GO

SET IDENTITY_INSERT IncidentTemplate ON;
INSERT INTO IncidentTemplate (IncidentTemplateID, IncidentTemplateName, Description, Resolution, GroupID, ServiceUserID, Title, IncidentStatusID, ImpactID, UrgencyID, AssigneeID, ClosureClassificationID, IncidentCategoryID, IncidentOriginID, PriorityID, ServiceID) VALUES (1, N'Default', N'', N'', 4, 0, N'', 1, 0, 0, 0, 0, 0, 0, 3, 1);
SET IDENTITY_INSERT IncidentTemplate OFF;
GO

SET IDENTITY_INSERT Role_IncidentTemplate ON;
INSERT INTO Role_IncidentTemplate (RoleIncidentTemplateID, RoleID, IncidentTemplateID) VALUES (1, 1, 1);
INSERT INTO Role_IncidentTemplate (RoleIncidentTemplateID, RoleID, IncidentTemplateID) VALUES (2, 2, 1);
INSERT INTO Role_IncidentTemplate (RoleIncidentTemplateID, RoleID, IncidentTemplateID) VALUES (3, 3, 1);
INSERT INTO Role_IncidentTemplate (RoleIncidentTemplateID, RoleID, IncidentTemplateID) VALUES (4, 4, 1);
SET IDENTITY_INSERT Role_IncidentTemplate OFF;
GO

SET IDENTITY_INSERT WorkOrderTemplate ON;
INSERT INTO WorkOrderTemplate (WorkOrderTemplateID, WorkOrderTemplateName, WorkOrderTitle, WorkOrderStatusID, PriorityID, AssigeeGroupID, Description) VALUES (1, N'Default', N'', 1, 3, 4, N'');
SET IDENTITY_INSERT WorkOrderTemplate OFF;
GO

SET IDENTITY_INSERT Role_WorkOrderTemplate ON;
INSERT INTO Role_WorkOrderTemplate (RoleWorkOrderTemplateID, RoleID, WorkOrderTemplateID) VALUES (1, 1, 1);
INSERT INTO Role_WorkOrderTemplate (RoleWorkOrderTemplateID, RoleID, WorkOrderTemplateID) VALUES (2, 2, 1);
INSERT INTO Role_WorkOrderTemplate (RoleWorkOrderTemplateID, RoleID, WorkOrderTemplateID) VALUES (3, 3, 1);
INSERT INTO Role_WorkOrderTemplate (RoleWorkOrderTemplateID, RoleID, WorkOrderTemplateID) VALUES (4, 4, 1);
SET IDENTITY_INSERT Role_WorkOrderTemplate OFF;
GO

-- the report groups a report definition is filed under (those the report groups list names)
SET IDENTITY_INSERT ReportGroup ON;
INSERT INTO ReportGroup (ReportGroupID, ReportGroupName, ReportGroupOrder) VALUES (1, N'Incidents', 1);
INSERT INTO ReportGroup (ReportGroupID, ReportGroupName, ReportGroupOrder) VALUES (2, N'Support Representatives', 2);
INSERT INTO ReportGroup (ReportGroupID, ReportGroupName, ReportGroupOrder) VALUES (3, N'SLA Results', 3);
SET IDENTITY_INSERT ReportGroup OFF;
GO

-- ids = 001 OptionsEntityEnum
SET IDENTITY_INSERT Options ON;
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (1, N'NumberOfRowInDesktop', N'20');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (2, N'NumberOfRowInWebForm', N'10');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (3, N'NumberOfRowInFindWebForm', N'10');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (4, N'XSizePopUpWebForm', N'800');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (5, N'YSizePopUpWebForm', N'600');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (6, N'XSizePopUpFindWebForm', N'700');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (7, N'YSizePopUpFindWebForm', N'500');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (8, N'SchedulerEnabled', N'True');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (9, N'OutgoingEmailServer', N'localhost');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (10, N'OutgoingEmailServerPortNumber', N'25');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (11, N'SenderEmailAddress', N'helpdesk@localhost');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (12, N'UploadDirectory', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (13, N'MaxUploadAttachmentFileSize', N'4096');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (14, N'AcceptableAttachmentFileExtensions', N'txt;doc;xls;pdf;jpg;gif;png;zip');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (15, N'EnableSendingEmails', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (16, N'WelcomeMessage', N'Welcome to the Renridor Help Desk.');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (17, N'DomainSelectionList', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (18, N'EnableDomainSelection', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (19, N'XmlFileAutomationDirectory', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (20, N'IncomingEmailServer', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (21, N'IncomingEmailServerPortNumber', N'110');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (22, N'IncomingEmailServerUserName', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (23, N'IncomingEmailServerPassword', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (24, N'LeaveCopyOfMessagesOnServer', N'True');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (25, N'RemoveCopyOfMessagesFromServerAfter', N'7');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (26, N'EmailAutomationMode', N'0');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (27, N'SaveAllEmails', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (28, N'EnableRemoveCopyOfMessagesFromServerAfter', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (29, N'PublicKnowledgeBase', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (30, N'AllowKnowledgeBaseIndexing', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (31, N'SearchResultsMode', N'0');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (32, N'ServiceDeskURLSentWithEmailNotification', N'http://localhost/');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (33, N'DefaultLanguage', N'40');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (34, N'IMAPServerAlias', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (35, N'IMAPServerPort', N'143');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (36, N'IMAPServerUsername', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (37, N'IMAPServerPassword', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (38, N'IMAPEnable', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (39, N'POPEnable', N'False');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (40, N'IMAPPeek', N'True');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (41, N'IMAPReadFolders', N'INBOX');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (42, N'EmailDefaultRole', N'4');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (43, N'EmailDefaultGroup', N'5');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (44, N'SMTPUsername', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (45, N'SMTPPassword', N'');
INSERT INTO Options (OptionID, OptionName, OptionValue) VALUES (46, N'SMTPAuthentication', N'False');
SET IDENTITY_INSERT Options OFF;
GO

-- ids = 002 ItemsEnum; the parent of A_B is A
SET IDENTITY_INSERT Item ON;
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (1, N'ServiceDeskDesktop', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (2, N'IncidentManagementDesktop', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (3, N'ReportsDesktop', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (4, N'AdministratorDesktop', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (5, N'Incident', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (6, N'User', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (7, N'IncidentForm_GeneralTab', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (8, N'ServiceUser', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (9, N'IncidentStatus', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (10, N'Priority', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (11, N'AssigneeGroup', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (12, N'AssigneePerson', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (13, N'ServiceLevel', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (14, N'Service', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (15, N'BusinessUnit', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (16, N'SLA', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (17, N'ClosureClassification', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (18, N'IncidentCategory', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (19, N'IncidentOrigin', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (20, N'User_GeneralTab', 1, 1, 1, 1, 6, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (21, N'User_GroupsTab', 1, 1, 1, 1, 6, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (22, N'User_RolesTab', 1, 1, 1, 1, 6, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (23, N'Password', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (24, N'Description', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (25, N'Incident_NoteTab', 1, 1, 1, 1, 5, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (26, N'Incident_WorkOrderTab', 1, 1, 1, 1, 5, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (27, N'Incident_IncidentHistoryTab', 1, 1, 1, 1, 5, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (28, N'LightIncidentManagementDesktop_Incidents', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (29, N'IncidentManagementDesktop_WorkOrders', 1, 1, 1, 1, 2, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (30, N'IncidentManagementDesktop_Users', 1, 1, 1, 1, 2, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (31, N'LightIncidentManagementDesktop_Incidents_IncidentsByService', 1, 1, 1, 1, 28, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (32, N'LightAdministrationDesktop_Options', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (33, N'LightAdministrationDesktop_BusinessUnits', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (34, N'LightAdministrationDesktop_SLM', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (35, N'LightAdministrationDesktop_Templates', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (36, N'LightAdministrationDesktop_Reports', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (37, N'LightAdministrationDesktop_Options_Scheduler', 1, 1, 1, 1, 32, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (38, N'LightAdministrationDesktop_Options_FileAutomation', 1, 1, 1, 1, 32, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (39, N'LightAdministrationDesktopTemplates_WorkOrderTemplates', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (40, N'Incidet_GeneralTab_ConversationHistory', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (41, N'WorkOrder', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (42, N'LightAdministrationDesktop_Roles', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (43, N'LightAdministrationDesktop_Roles_WorkOrderTemplates', 1, 1, 1, 1, 42, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (44, N'LightActions', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (45, N'LightActions_PrintAndExport', 1, 1, 1, 1, 44, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (46, N'WorkOrder_NotesTab', 1, 1, 1, 1, 41, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (47, N'WorkOrder_HistoryDetailsTab', 1, 1, 1, 1, 41, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (48, N'WorkOrder_NotesTab_Note', 1, 1, 1, 1, 46, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (49, N'Incident_NotesTab_Note', 1, 1, 1, 1, 5, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (50, N'Incident_GeneralTab_Resolution', 1, 1, 1, 1, 5, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (51, N'Incident_WorkOrderTab_WorkOrder', 1, 1, 1, 1, 26, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (52, N'User_BusinessUnit', 1, 1, 1, 1, 6, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (53, N'KnowledgeBaseDesktop', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (54, N'KnowledgeBaseDesktop_Editing', 1, 1, 1, 1, 53, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (55, N'KnowledgeBaseDesktop_Administration', 1, 1, 1, 1, 53, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (56, N'IncidentManagementDesktop_MyWorkOrders', 1, 1, 1, 1, 2, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (57, N'AccessModes', 1, 1, 1, 1, NULL, 1);
INSERT INTO Item (ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID, Active) VALUES (58, N'AccessModes_ViewIncidentsAssociatedWithUserBusinessUnit', 1, 1, 1, 1, 57, 1);
SET IDENTITY_INSERT Item OFF;
GO

-- the administrator role may do everything
SET IDENTITY_INSERT Permission ON;
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (1, 2, 1, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (2, 2, 2, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (3, 2, 3, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (4, 2, 4, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (5, 2, 5, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (6, 2, 6, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (7, 2, 7, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (8, 2, 8, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (9, 2, 9, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (10, 2, 10, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (11, 2, 11, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (12, 2, 12, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (13, 2, 13, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (14, 2, 14, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (15, 2, 15, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (16, 2, 16, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (17, 2, 17, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (18, 2, 18, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (19, 2, 19, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (20, 2, 20, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (21, 2, 21, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (22, 2, 22, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (23, 2, 23, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (24, 2, 24, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (25, 2, 25, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (26, 2, 26, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (27, 2, 27, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (28, 2, 28, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (29, 2, 29, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (30, 2, 30, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (31, 2, 31, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (32, 2, 32, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (33, 2, 33, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (34, 2, 34, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (35, 2, 35, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (36, 2, 36, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (37, 2, 37, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (38, 2, 38, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (39, 2, 39, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (40, 2, 40, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (41, 2, 41, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (42, 2, 42, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (43, 2, 43, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (44, 2, 44, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (45, 2, 45, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (46, 2, 46, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (47, 2, 47, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (48, 2, 48, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (49, 2, 49, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (50, 2, 50, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (51, 2, 51, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (52, 2, 52, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (53, 2, 53, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (54, 2, 54, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (55, 2, 55, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (56, 2, 56, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (57, 2, 57, 1, 1, 1, 1);
INSERT INTO Permission (PermissionID, RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES (58, 2, 58, 1, 1, 1, 1);
SET IDENTITY_INSERT Permission OFF;
GO

-- the one licence row: standard, no key, no seats (a key is registered through the licence manager)
SET IDENTITY_INSERT License ON;
INSERT INTO License (LicenseID, ApplicationTypeID, UserName, NamedLicences, ConcurentLicences, LicenseKey) VALUES (1, 1, N'', 0, 0, N'');
SET IDENTITY_INSERT License OFF;
GO

SET IDENTITY_INSERT DatabaseVersion ON;
INSERT INTO DatabaseVersion (DatabaseVersionID, VersionNumber) VALUES (1, N'4.1.7.1');
SET IDENTITY_INSERT DatabaseVersion OFF;
GO
