/*
 * Works out which language a user sees, and loads, caches, exports and imports sets of language
 * labels through the service's entity managers. Label text for each language is loaded once into a
 * hashtable keyed by language id. Each request wraps that text in a new LanguageReader together
 * with the default language's labels, which the constructor loads first so they are there as a
 * fallback. A user's language is resolved in order: the user's own setting, then the first
 * business unit's language, then the database option, then the built-in default id. Each candidate
 * is checked to exist and be enabled. Import parses a "language" or a "root" XML layout, then
 * merges the labels into an existing language of the same name or creates a new one; failures go
 * to one shared error list that ReadLanguage, Export and Import clear on entry.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
using System.Reflection;

using JaltaZo;

using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses
{
    /// <summary>
    /// Implements business rules and business processes for languages
    /// </summary>
    public class LanguageManager: ILanguageManager
    {        
        #region Data members

        /// <summary>
        /// One error list for the whole instance. AddErrorMessage appends to it and GetLastError
        /// hands out this same object. Because ReadLanguage, Export and Import clear it in place, a
        /// caller holding the reference sees it emptied by any later call, including
        /// GetLanguageInfo for an existing language, which goes through ReadLanguage.
        /// </summary>
        private EntityErrorMessage _entityErrorMessage = new EntityErrorMessage();

        // Hash of language readers keyed by language id
        private Hashtable _languages = new Hashtable();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public LanguageManager()
        {
            // Make sure that the cached default language is there
            this.ReadLanguage(LanguageResourceManager.DefaultLanguageID);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Defines the language id of the default language in the database
        /// </summary>
        public long DefaultLanguage
        {
            // Finds the DefaultLanguage entry in the options table and parses its stored value as
            // a language id. When the lookup does not return exactly one row (missing or
            // duplicated option), it returns the built-in
            // LanguageResourceManager.DefaultLanguageID instead of failing. The id is not checked
            // against the language table here; GetUserDefaultLanguage does that check.
            get
            {
                // Get the current adefault language
                IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.OptionsEntityManager);

                // The key row carries the option id to search for, with the other columns left
                // empty.
                OptionsEntity key = entityManager.CreateEmptyEntity() as OptionsEntity;
                key.AddOptionsRow(Convert.ToInt64(OptionsEntityEnum.DefaultLanguage), "", "");

                // The criteria row flags only the id column, with 1, as the column to match. Every
                // filtered lookup in this class pairs a key row holding the search values with a
                // criteria row flagging the columns, using 1 for numeric columns and "true" for
                // text columns.
                OptionsEntity criteria = entityManager.CreateEmptyEntity() as OptionsEntity;
                criteria.AddOptionsRow(1, "", "");

                OptionsEntity result = entityManager.FindEntity(new FindEntityData(key, criteria)) as OptionsEntity;

                if (1 != result.Options.Rows.Count)
                {
                    // Default language is English
                    return LanguageResourceManager.DefaultLanguageID;
                }

                // Convert.ToInt64 throws if the option holds text that is not a number; the setter
                // writes value.ToString(), so ids written through this property round-trip.
                return Convert.ToInt64(result.Options[0].OptionValue);
            }
            // Stores the id as text in the DefaultLanguage option row through UpdateEntity.
            // Nothing checks that the id names an existing or active language, so the getter's
            // result still has to be validated by its callers.
            set
            {
                // Write the value to the database
                IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.OptionsEntityManager);

                OptionsEntity options = entityManager.CreateEmptyEntity() as OptionsEntity;
                options.AddOptionsRow(Convert.ToInt64(OptionsEntityEnum.DefaultLanguage), "", value.ToString());

                entityManager.UpdateEntity(options);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Return information about the language
        /// </summary>
        /// <param name="lLanguageID">ID of language to get the information for</param>
        /// <returns>Information about the language</returns>
        public LanguageInfo GetLanguageInfo(long lLanguageID)
        {
            // Read Language table
            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);

            // Same key/criteria lookup by language id as in ReadLanguage and Export. A missing id
            // and a duplicated id both give null, which the user-language methods treat as an
            // unusable language.
            LanguageEntity key = entityManager.CreateEmptyEntity() as LanguageEntity;
            key.AddLanguageRow(lLanguageID, "", 0, "", "", false);

            LanguageEntity criteria = entityManager.CreateEmptyEntity() as LanguageEntity;
            criteria.AddLanguageRow(1, "", 0, "", "", false);

            LanguageEntity result = entityManager.FindEntity(new FindEntityData(key, criteria)) as LanguageEntity;

            // Language not found if there are 0 or more than 1 row
            if (1 != result.Language.Rows.Count)
            {
                return null;
            }            

            // Loads and caches the labels if needed; as a side effect this clears the shared error
            // list.
            LanguageReader reader = ReadLanguage(lLanguageID);

            // The name, type and active flag come from the database row. The label completeness
            // figures come from the cached data, which within this class only ReloadLanguage
            // refreshes.
            LanguageInfo info = new LanguageInfo(result.Language[0].LanguageName,lLanguageID,
                (LanguageType)result.Language[0].LanguageTypeID,reader.AllLabelsPresent, reader.LabelCount, 
                result.Language[0].Active);

            return info;
        }

        /// <summary>
        /// Get the language for a specified user (if none is defined or language isn't active, the system's
        /// default language will be returned)
        /// </summary>
        /// <param name="strUsername">Username to retrieve</param>
        /// <returns>Actual language id</returns>
        public long GetUserLanguage(string strUsername)
        {
            // Read the user
            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

            // Finds the user by username, with the criteria row flagging the username column with
            // "true".
            UserEntity key = entityManager.CreateEmptyEntity() as UserEntity;
            key.AddUsersRow(strUsername, "", false);

            UserEntity criteria = entityManager.CreateEmptyEntity() as UserEntity;
            criteria.AddUsersRow("true", "", false);

            UserEntity result = entityManager.FindEntity(new FindEntityData(key, criteria)) as UserEntity;

            // Zero or several matching users are handled by the private overload, which then
            // returns the built-in default id.
            return GetUserLanguage(result);
        }

        /// <summary>
        /// Get the language for a specified user (if none is defined or language isn't active, the system's
        /// default language will be returned)
        /// </summary>
        /// <param name="lUserID">User id to retrieve</param>
        /// <returns>Actual language id</returns>
        public long GetUserLanguage(long lUserID)
        {
            // Loads the user by primary key through the ArrayList overload of FindEntity, then
            // applies the same rules as the username overload.
            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

            ArrayList keyArray = new ArrayList();
            keyArray.Add(lUserID);

            UserEntity result = entityManager.FindEntity(keyArray) as UserEntity;

            return GetUserLanguage(result);
        }

        /// <summary>
        /// Get the default language for a specified user (if none is defined or language isn't active, the system's
        /// default language will be returned)
        /// </summary>
        /// <param name="lUserID">User id to retrieve</param>
        /// <returns>Actual language id</returns>
        public long GetUserDefaultLanguage(long lUserID)
        {
            // Same primary-key lookup as GetUserLanguage(long), but it ignores the user's own
            // language setting. It resolves only from business unit, then database option, then
            // built-in default.
            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

            ArrayList keyArray = new ArrayList();
            keyArray.Add(lUserID);

            UserEntity result = entityManager.FindEntity(keyArray) as UserEntity;

            return GetUserDefaultLanguage(result);
        }

        /// <summary>
        /// Resolves a language from the user's business unit membership. The first business unit
        /// row gives the language, and 0 there means "use the DefaultLanguage option"; having no
        /// business unit rows also uses the option. If the candidate does not exist or is not
        /// enabled, the built-in LanguageResourceManager.DefaultLanguageID is returned without
        /// further checks. Example: unit language 0 and option value 7 give candidate 7; if
        /// language 7 is disabled, the result is the built-in id.
        /// </summary>
        private long GetUserDefaultLanguage(UserEntity userEntity)
        {
            long lLanguageID = 0;

            // Keys of the business units the user belongs to; when there are several, only the
            // first row the lookup returns is used below.
            ArrayList keyArray = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);

            IEntityManager businessEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

            BusinessUnitEntity businessUnitEntity = businessEntityManager.FindEntity(keyArray) as BusinessUnitEntity;

            if (0 != businessUnitEntity.BusinessUnit.Rows.Count)
            {
                lLanguageID = businessUnitEntity.BusinessUnit[0].LanguageID;

                // Default language?
                if (0 == lLanguageID)
                {
                    lLanguageID = DefaultLanguage;
                }
            }
            else 
            {
                lLanguageID = DefaultLanguage;
            }

            // See if the language is defined and active
            LanguageInfo info = GetLanguageInfo(lLanguageID);

            // GetLanguageInfo returns null for an unknown or duplicated id, so this test covers
            // missing languages as well as disabled ones.
            if (null == info || !info.Enabled)
            {
                lLanguageID = LanguageResourceManager.DefaultLanguageID;
            }

            return lLanguageID;
        }

        /// <summary>
        /// Uses the user's own language when it is set and usable, otherwise falls back to
        /// GetUserDefaultLanguage. Zero or several user rows go straight to the built-in default
        /// id, skipping the business unit and option steps. Example: if the user has language 5 and
        /// it is enabled, the result is 5. If language 5 is disabled, the result is whatever the
        /// business unit chain yields, such as the option value or the built-in id.
        /// </summary>
        private long GetUserLanguage(UserEntity userEntity)
        {
            if (1 != userEntity.Users.Rows.Count)
            {
                // If no rows found, return default language id
                return LanguageResourceManager.DefaultLanguageID;
            }

            long lLanguageID = userEntity.Users[0].LanguageID;

            // A stored language of 0 means the user chose none, so resolution moves to the
            // business unit chain without a lookup.
            if (0 == lLanguageID)
            {
                lLanguageID = GetUserDefaultLanguage(userEntity);
            }
            else
            {
                // See if the language is defined and active
                LanguageInfo info = GetLanguageInfo(lLanguageID);

                if (null == info || !info.Enabled)
                {
                    // A language that the user chose but that is unknown or disabled falls back
                    // to the user's default language.
                    lLanguageID = GetUserDefaultLanguage(userEntity);
                }
            }

            return lLanguageID;
        }

        /// <summary>
        /// Get a language reader for reading a specific language
        /// </summary>
        /// <param name="lLanguageID">Language ID of the specific language</param>
        /// <returns> The requested language reader</returns>
        public LanguageReader ReadLanguage(long lLanguageID)
        {
            // Because the error list is cleared here, GetLastError must be read before anything
            // else that reaches ReadLanguage is called.
            _entityErrorMessage.Messages.Clear();

            // On a cache miss, first confirms that exactly one language row has this id, then
            // loads all its label rows into a LanguageData stored under the id. An unknown
            // language returns null and is not cached, so each later request for it queries the
            // database again. A cached id is never re-read here; only ReloadLanguage removes
            // entries, which is how Import makes new labels visible. Every call returns a new
            // LanguageReader that wraps the cached entry, with the default language's cached entry
            // as the second argument.
            if (!_languages.Contains(lLanguageID))
            {
                // If not already cached... load it
                IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);

                LanguageEntity key = entityManager.CreateEmptyEntity() as LanguageEntity;
                key.AddLanguageRow(lLanguageID, "", 0, "", "", false);

                LanguageEntity criteria = entityManager.CreateEmptyEntity() as LanguageEntity;
                criteria.AddLanguageRow(1, "", 0, "", "", false);

                LanguageEntity result1 = entityManager.FindEntity(new FindEntityData(key, criteria)) as LanguageEntity;

                if (1 == result1.Language.Rows.Count)
                {
                    IEntityManager labelEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageLabelEntityManager);

                    LanguageLabelEntity labelKey = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
                    // Label lookup by language id: the key row puts the id in the third column,
                    // and the criteria row flags only that column with 1.
                    labelKey.AddLanguageLabelRow(0, 0, lLanguageID, "", "", "");

                    LanguageLabelEntity labelCriteria = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
                    labelCriteria.AddLanguageLabelRow(0, 0, 1, "", "", "");

                    LanguageLabelEntity result2 = labelEntityManager.FindEntity(new FindEntityData(labelKey, labelCriteria)) as LanguageLabelEntity;

                    LanguageData data = new LanguageData();
                    
                    // Add loaded data to hashtable
                    foreach (LanguageLabelDataSet.LanguageLabelRow row in result2.LanguageLabel.Rows)
                    {
                        // Rows whose LabelKey is not a member of LanguageLabelEnum are ignored, so
                        // they are neither cached nor counted by the reader.
                        if (Enum.IsDefined(typeof(LanguageLabelEnum), row.LabelKey))
                        {
                            LanguageLabelEnum labelEnum = (LanguageLabelEnum) Enum.ToObject(typeof(LanguageLabelEnum), row.LabelKey);

                            data.Set(labelEnum, row.LabelValue);
                        }
                    }

                    // Cache the language
                    _languages[lLanguageID] = data;
                }
                else
                {
                    // No language found
                    return null;
                }
            }

            // Add in the default language (takes care of imperfect languages)
            return new LanguageReader(_languages[lLanguageID] as LanguageData, _languages[LanguageResourceManager.DefaultLanguageID] as LanguageData);
        }

        /// <summary>
        /// Exports the language to an XML file of the following format (as an example):
        ///
        ///<?xml version="1.0" encoding="utf-8" ?>
        ///<language name="test">
        ///  <data id="1">
        ///    <value>Base 1 Language</value>
        ///  </data>
        ///  <data id="2">
        ///    <value>Base 2 Language</value>
        ///  </data>
        ///  <data id="3">
        ///    <value>Base 3 Language</value>
        ///  </data>
        ///</language>
        /// </summary>
        /// <param name="lLanguageID">Language id of language to export, required</param>
        /// <param name="strLanguageName">Language name to be used in the language file, if specified this name will be used instead of the database name</param>
        /// <param name="stream">Stream the language file is written to</param>
        /// <returns>True if successful, error information can be retrieved by using GetLastError() or false</returns>
        public bool Export(long lLanguageID, string strLanguageName, Stream stream)
        {
            // Writes the language's own labels first, then fills every LanguageLabelEnum member
            // not among them with the default language's text, so a successful export lists every
            // enum member. It returns false without adding any message when the language is not
            // found exactly once or the default language cannot be read. Exceptions from the
            // entity managers or the writer reach the caller.
            _entityErrorMessage.Messages.Clear();

            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
            IEntityManager labelEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageLabelEntityManager);

            LanguageEntity key = entityManager.CreateEmptyEntity() as LanguageEntity;
            key.AddLanguageRow(lLanguageID, "", 0, "", "", false);

            LanguageEntity criteria = entityManager.CreateEmptyEntity() as LanguageEntity;
            criteria.AddLanguageRow(1, "", 0, "", "", false);

            LanguageEntity result = entityManager.FindEntity(new FindEntityData(key, criteria)) as LanguageEntity;

            if (1 != result.Language.Rows.Count)
            {
                return false;
            }

            LanguageLabelEntity labelKey = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
            labelKey.AddLanguageLabelRow(0, 0, lLanguageID, "", "", "");

            LanguageLabelEntity labelCriteria = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
            labelCriteria.AddLanguageLabelRow(0, 0, 1, "", "", "");

            LanguageLabelEntity labelResult = labelEntityManager.FindEntity(new FindEntityData(labelKey, labelCriteria)) as LanguageLabelEntity;

            // The writer is flushed but never closed, so the stream stays open and remains the
            // caller's to close.
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);

            xmlWriter.Formatting = Formatting.Indented;

            // The declaration is written as raw text rather than through WriteStartDocument, so it
            // always reads utf-8 exactly as given.
            xmlWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>");

            // Start Root
            xmlWriter.WriteStartElement("language");

            // A null or empty name argument falls back to the name stored for the language.
            if (null == strLanguageName || string.Empty == strLanguageName)
            {
                strLanguageName = result.Language[0].LanguageName;
            }

            xmlWriter.WriteAttributeString("name", strLanguageName);
            
            // Write out all loaded language labels
            ArrayList labelsWritten = new ArrayList();

            foreach (LanguageLabelDataSet.LanguageLabelRow row in labelResult.LanguageLabel.Rows)
            {
                // Only keys defined in LanguageLabelEnum are written. Each written key is
                // remembered so the second loop supplies only the keys that are missing.
                if (Enum.IsDefined(typeof(LanguageLabelEnum), row.LabelKey))
                {
                    labelsWritten.Add(row.LabelKey);

                    xmlWriter.WriteStartElement("data");
                    // The id attribute holds the enum member name, not its numeric value; Import
                    // resolves it back with GetField for the "language" layout.
                    xmlWriter.WriteAttributeString("id", Enum.GetName(typeof(LanguageLabelEnum), row.LabelKey));

                    xmlWriter.WriteStartElement("value");
                    xmlWriter.WriteString(row.LabelValue);

                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
            }

            // The default language reader supplies the fallback text. If it cannot be read the
            // method returns false, although the language's own labels have already been passed to
            // the writer.
            LanguageReader reader = ReadLanguage(LanguageResourceManager.DefaultLanguageID);

            if (null == reader)
            {
                // Couldn't load default language, can't export
                return false;
            }

            // Write out all missing labels from the default language
            foreach (long lLabelID in Enum.GetValues(typeof(LanguageLabelEnum)))
            {
                // Example: enum members A, B and C, with database rows only for A and C. A and C
                // were written above with their stored text, and here B is written with the text
                // the default language reader returns for it.
                if (!labelsWritten.Contains(lLabelID))
                {   
                    xmlWriter.WriteStartElement("data");
                    xmlWriter.WriteAttributeString("id", Enum.GetName(typeof(LanguageLabelEnum), lLabelID));

                    xmlWriter.WriteStartElement("value");
                    xmlWriter.WriteString(reader.Get((LanguageLabelEnum)lLabelID));

                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
            }

            // End Root
            xmlWriter.WriteEndElement();

            // Pushes buffered output to the stream so the closing tags reach it before the method
            // returns.
            xmlWriter.Flush();

            return true;
        }

        /// <summary>
        /// Imports a language from a language file
        /// </summary>
        /// <param name="strLanguageName">Caller specified language name to be used in place of the in language file</param>
        /// <param name="stream">Stream holding the language file</param>
        /// <returns>The imported language info</returns>
        public LanguageInfo Import(string strLanguageName, Stream stream)
        {
            // Parsing, checking and storing all run inside one try block. Any exception, from
            // malformed XML to a failing entity manager, therefore ends as a null result, with the
            // internal read error message plus the exception text added to the error list.
            try
            {   
                // Cleared at the start because the list is counted after the data loop to decide
                // whether to abort.
                _entityErrorMessage.Messages.Clear();

                IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
                // These two entities collect the one language row and the label rows read from the
                // file; nothing is written to the database until every data element has been
                // parsed.
                LanguageEntity languageEntity = entityManager.CreateEmptyEntity() as LanguageEntity;

                IEntityManager labelEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageLabelEntityManager);
                LanguageLabelEntity languageLabelEntity = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;

                // Setting Position needs a seekable stream; it lets the caller pass a stream it
                // has just written or partly read.
                stream.Position = 0;

                XmlTextReader xmlreader = new XmlTextReader(stream);
                // With no resolver, the reader does not fetch DTDs or entities that the file
                // refers to.
                xmlreader.XmlResolver = null;

                // Make sure the file is all right
                while(xmlreader.Read())
                {
                    // Because && binds tighter than ||, this stops at a "language" element or at
                    // any node named "root", even an end tag; the checks that follow accept only
                    // element nodes. If neither is found the reader reaches the end of the file,
                    // and the not-recognized error is reported.
                    if (XmlNodeType.Element == xmlreader.NodeType && "language" == xmlreader.Name ||
                        "root" == xmlreader.Name)
                    {
                        break;
                    }
                }

                bool bRoot = false;

                // The "language" layout, as written by Export: a name supplied by the caller wins,
                // and otherwise the element's name attribute is required.
                if (XmlNodeType.Element == xmlreader.NodeType && "language" == xmlreader.Name)
                {
                    if (null == strLanguageName || string.Empty == strLanguageName)
                    {
                        strLanguageName = xmlreader.GetAttribute("name");

                        if (null == strLanguageName || string.Empty == strLanguageName)
                        {
                            this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionImportMissingName));
                            return null;
                        }
                    }

                    // The row starts with id 0 and type 0 and is active. CreateLanguage assigns
                    // the real id and type, while UpgradeLanguage uses the id of the existing
                    // language.
                    languageEntity.AddLanguageRow(0, strLanguageName, 0, "", "", true);
                }
                else if (XmlNodeType.Element == xmlreader.NodeType && "root" == xmlreader.Name)
                {
                    // The "root" layout takes label ids from "name" attributes and carries no
                    // language name, so the caller must supply one.
                    bRoot = true;

                    if (null == strLanguageName || string.Empty == strLanguageName)
                    {
                        this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionImportMissingNameRoot));
                        return null;
                    }

                    languageEntity.AddLanguageRow(0, strLanguageName, 0, "", "", true);
                }
                else
                {
                    this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionImportFileNotRecognized));
                    return null;
                }

                // Go through all "data" elements
                while (xmlreader.Read())
                {
                    // Every "data" element after the root start tag is handled, at any nesting
                    // depth.
                    if (XmlNodeType.Element == xmlreader.NodeType && "data" == xmlreader.Name)
                    {
                        string strID = string.Empty;

                        if (bRoot)
                        {
                            strID = xmlreader.GetAttribute("name");
                        }
                        else
                        {
                            strID = xmlreader.GetAttribute("id");
                        }

                        long languageLabelKey = 0;
                        string strValue = string.Empty;

                        // A data element with no id aborts the whole import at once; the message
                        // includes the reader's current line number, and everything gathered so
                        // far is discarded.
                        if (null == strID || string.Empty == strID)
                        {
                            this.AddErrorMessage(string.Format(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionImportMissingID), 
                                xmlreader.LineNumber));

                            return null;
                        }

                        // Search for field with a matching name
                        FieldInfo fieldInfo = typeof(LanguageLabelEnum).GetField(strID);

                        // GetField matches the id against LanguageLabelEnum member names
                        // case-sensitively. Ids that match no member are skipped without an error
                        // message.
                        if (null != fieldInfo)
                        {
                            // Get value from LanguageLabelEnum
                            languageLabelKey = (long)fieldInfo.GetValue(null);

                            // Search for the value element
                            while(xmlreader.Read())
                            {
                                // The search is not bounded by the data element, so it takes the
                                // next "value" element found anywhere after the data start tag.
                                // ReadString returns that element's text content, and an empty
                                // value becomes "".
                                if (XmlNodeType.Element == xmlreader.NodeType && "value" == xmlreader.Name)
                                {
                                    strValue = xmlreader.ReadString();

                                    if (null != strValue && string.Empty != strValue)
                                    {
                                        break;
                                    }

                                    strValue = "";
                                    break;
                                }
                            }

                            bool bFound = false;

                            // Makes sure that no versions exist already
                            foreach (LanguageLabelDataSet.LanguageLabelRow row in languageLabelEntity.LanguageLabel.Rows)
                            {
                                // Duplicate handling differs by layout. In the "language" layout
                                // each repeat adds an error, which aborts the import after the
                                // loop. In the "root" layout the first occurrence is kept and
                                // later ones are ignored. Since only non-empty values are stored,
                                // a key whose first occurrence was empty is not seen as a
                                // duplicate.
                                if (row.LabelKey == languageLabelKey)
                                {
                                    if (!bRoot)
                                    {
                                        this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionImportMultipleIDs) 
                                            + strID);
                                    }

                                    bFound = true;
                                }
                            }

                            // Values that are empty or whitespace only are not stored. Stored rows
                            // carry language id 0 until CreateLanguage or UpgradeLanguage sets it.
                            if (!bFound && string.Empty != strValue.Trim())
                            {
                                // Adds a new language row
                                languageLabelEntity.AddLanguageLabelRow(0, languageLabelKey, 0, "", strValue, "");
                            }
                        }
                    }
                }

                // Errors collected in the loop, which can only be duplicate ids, stop the import
                // here, before anything is written.
                if (0 != _entityErrorMessage.Messages.Count)
                {
                    return null;
                }

                // Looks for a stored language with the same name, using "true" in the criteria row
                // to flag the name column. Exactly one match upgrades that language; no match, or
                // more than one, creates a new language.
                LanguageEntity languageKey = entityManager.CreateEmptyEntity() as LanguageEntity;
                languageKey.AddLanguageRow(0, languageEntity.Language[0].LanguageName, 0, "", "", false);

                LanguageEntity languageCriteria = entityManager.CreateEmptyEntity() as LanguageEntity;
                languageCriteria.AddLanguageRow(0, "true", 0, "", "", false);

                LanguageEntity existingLanguageEntity = entityManager.CreateEmptyEntity() as LanguageEntity;
                // The found rows are copied and merged into a fresh entity, so later changes work
                // on this copy rather than on the object the manager returned.
                existingLanguageEntity.Merge(((System.Data.DataSet)entityManager.FindEntity(new FindEntityData(languageKey, languageCriteria))).Copy());

                // Check if there are any matches
                if (1 == existingLanguageEntity.Language.Rows.Count)
                {
                    // Should we upgrade?
                    return UpgradeLanguage(existingLanguageEntity, languageEntity, languageLabelEntity);
                }
                else
                {
                    // Should we create a new one?   
                    return CreateLanguage(languageEntity, languageLabelEntity);
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the localized prefix with no separator.
                this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionInternalFileReadError)
                    + ex.Message);

                return null;
            }
        }

        /// <summary>
        /// Return a list of error messages that describe the error(s)
        /// </summary>
        /// <returns>Error messages</returns>
        public EntityErrorMessage GetLastError()
        {
            // Returns the live list rather than a snapshot, so it reflects later clears and
            // additions.
            return _entityErrorMessage;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Adds a message to the shared list; Import's abort check and GetLastError both read this
        /// list.
        /// </summary>
        protected void AddErrorMessage(string strMsg)
        {
            _entityErrorMessage.Messages.Add(strMsg);
        }

        /// <summary>
        /// Merges imported labels into an existing language. Changed stored values are updated in
        /// place, imported keys the language already has are dropped, and the remaining imported
        /// rows are inserted as new labels. Example: stored A="x", B="y", C="z" and imported A="x",
        /// B="q", D="w". B's stored text becomes "q"; imported A and B are dropped; stored A and C
        /// are marked Deleted; D is inserted under the existing id.
        /// </summary>
        protected LanguageInfo UpgradeLanguage(LanguageEntity existingLanguageEntity, LanguageEntity languageEntity, 
            LanguageLabelEntity languageLabelEntity)
        {
            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
            IEntityManager labelEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageLabelEntityManager);

            long lLanguageID = existingLanguageEntity.Language[0].LanguageID;

            LanguageLabelEntity key = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
            key.AddLanguageLabelRow(0, 0, lLanguageID, "", "", "");

            LanguageLabelEntity criteria = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
            criteria.AddLanguageLabelRow(0, 0, 1, "", "", "");

            LanguageLabelEntity existingLabelEntity = labelEntityManager.CreateEmptyEntity() as LanguageLabelEntity;
            // The stored labels are copied into a fresh entity before they are edited, as in
            // Import.
            existingLabelEntity.Merge(((System.Data.DataSet)labelEntityManager.FindEntity(new FindEntityData(key, criteria))).Copy());

            ArrayList updatedLabels = new ArrayList();
            ArrayList newLabels = new ArrayList();

            // bRowPresent is set only when the text changed, so the second list collects stored
            // rows left untouched: those with the same text and those with no counterpart in the
            // file.
            foreach(LanguageLabelDataSet.LanguageLabelRow existingRow in existingLabelEntity.LanguageLabel.Rows)
            {
                bool bRowPresent = false;

                foreach(LanguageLabelDataSet.LanguageLabelRow row in languageLabelEntity.LanguageLabel.Rows)
                {
                    if (existingRow.LabelKey == row.LabelKey)
                    {
                        if (existingRow.LabelValue != row.LabelValue)
                        {
                            existingRow.LabelValue = row.LabelValue;
                            existingRow.ModifiedOn = DateTime.Now;

                            bRowPresent = true;
                        }

                        // A matched imported row is collected even when its text is identical,
                        // because its key already exists and must not be inserted again.
                        updatedLabels.Add(row);
                        break;
                    }
                }

                if (!bRowPresent)
                {
                    newLabels.Add(existingRow);
                }
            }

            foreach(LanguageLabelDataSet.LanguageLabelRow row in updatedLabels)
            {
                // The imported rows are in the Added state, so Delete removes them from the table
                // outright; AcceptChanges then commits the rest, leaving only imported keys the
                // language did not have.
                row.Delete();
            }

            languageLabelEntity.AcceptChanges();
            
            // Is anything new that we have to delete?
            if (0 != existingLabelEntity.LanguageLabel.Rows.Count)
            {
                foreach(LanguageLabelDataSet.LanguageLabelRow row in newLabels)
                {
                    // Marks the untouched stored rows as Deleted, so the only changed rows that
                    // are not deleted are those whose text was replaced. How UpdateEntity treats
                    // Deleted rows decides what happens to those labels in the database.
                    row.Delete();
                }

                // This AcceptChanges runs on the imported entity, not on the stored copy, so the
                // stored rows keep their Modified and Deleted states for UpdateEntity.
                languageLabelEntity.AcceptChanges();

                labelEntityManager.UpdateEntity(existingLabelEntity);
            }

            // New keys get the existing language id and a timestamp and are inserted in one
            // CreateEntity call. An empty result is reported as a failure, after any stored labels
            // have already been sent to UpdateEntity.
            if (0 != languageLabelEntity.LanguageLabel.Rows.Count)
            {
                foreach (LanguageLabelDataSet.LanguageLabelRow row in languageLabelEntity.LanguageLabel.Rows)
                {
                    row.LanguageID = lLanguageID;
                    row.ModifiedOn = DateTime.Now;
                }
            
                ArrayList result = labelEntityManager.CreateEntity(languageLabelEntity);

                if (0 == result.Count)
                {
                    this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionUpdateUpdatingNewLabelValues) 
                        + languageEntity.Language[0].LanguageName);

                    return null;
                }
            }

            // A stored language that is inactive is switched back to active by the import, whether
            // or not its labels are now complete.
            if (!existingLanguageEntity.Language[0].Active)
            {
                // Activate the language if it was created already but inactive
                existingLanguageEntity.Language[0].Active = true;

                entityManager.UpdateEntity(existingLanguageEntity);
            }

            // Rebuilds the cache entry so the reader below sees the merged labels; if the language
            // was not cached, ReadLanguage loads it fresh.
            this.ReloadLanguage(lLanguageID);

            LanguageReader reader = ReadLanguage(lLanguageID);

            bool bAllLabelsPresent = reader.AllLabelsPresent;

            // The name, type and active flag come from the row built from the file (type 0,
            // active), not from the stored language row. The label figures come from the reloaded
            // reader.
            LanguageInfo info = new LanguageInfo(languageEntity.Language[0].LanguageName, lLanguageID,
                                                 (LanguageType)languageEntity.Language[0].LanguageTypeID, reader.AllLabelsPresent,
                                                 reader.LabelCount, languageEntity.Language[0].Active);

            return info;
        }

        /// <summary>
        /// Inserts the language row as type 2, then inserts the label rows under the new id, then
        /// checks the labels through the cache. A language missing text for any LanguageLabelEnum
        /// key is saved as inactive. Example: if the file supplies 40 of 50 enum keys, the language
        /// is created and its labels stored, but the returned info shows it as not active.
        /// </summary>
        protected LanguageInfo CreateLanguage(LanguageEntity languageEntity, LanguageLabelEntity languageLabelEntity)
        {
            IEntityManager entityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
            IEntityManager labelEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.LanguageLabelEntityManager);
            
            // Set language as custom
            languageEntity.Language[0].LanguageTypeID = 2;

            ArrayList languageResult = entityManager.CreateEntity(languageEntity);

            if (0 == languageResult.Count)
            {   
                this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionUpdateUpdateLanguage)
                    + languageEntity.Language[0].LanguageName);

                return null;
            }

            // CreateEntity returns the keys of the created rows; the first one is the new language
            // id. An empty list means the language row was not created, and nothing further is
            // written.
            long lLanguageID = (long)languageResult[0];

            foreach (LanguageLabelDataSet.LanguageLabelRow row in languageLabelEntity.LanguageLabel.Rows)
            {
                row.LanguageID = lLanguageID;
                row.ModifiedOn = DateTime.Now;
            }
            
            // If this insert fails, the language row created above stays in the database.
            ArrayList result = labelEntityManager.CreateEntity(languageLabelEntity);

            if (0 == result.Count)
            {
                this.AddErrorMessage(LanguageResourceManager.GetStringByID(LanguageLabelEnum.MessageExceptionCreateUpdateLabelValues)
                    + languageEntity.Language[0].LanguageName);

                return null;
            }            

            // The new id has never been cached, so this read loads it straight from the database.
            LanguageReader reader = ReadLanguage(lLanguageID);

            if (!reader.AllLabelsPresent)
            {
                // Reload and deactivate if we don't have full support for the new language
                languageEntity.Language[0].LanguageID = lLanguageID;
                // The row built from the file still holds id 0, so the new id must be set on it
                // before UpdateEntity can address the stored language.
                languageEntity.Language[0].Active = false;

                // The cache entry is then rebuilt and read again, so the returned reader comes
                // from a fresh load after the language row update.
                entityManager.UpdateEntity(languageEntity);

                // Recache the language reader.
                this.ReloadLanguage(lLanguageID);

                // Re-read labels
                reader = this.ReadLanguage(lLanguageID);
            }

            // languageResult[0] is the same id assigned to lLanguageID above.
            LanguageInfo info = new LanguageInfo(languageEntity.Language[0].LanguageName, (long)languageResult[0],
                                                 (LanguageType)languageEntity.Language[0].LanguageTypeID,
                                                 reader.AllLabelsPresent, reader.LabelCount,
                                                 languageEntity.Language[0].Active);

            return info;
        }

        /// <summary>
        /// Refreshes a cached language by removing its entry and reading it again. An id that is
        /// not cached is left alone, since the next ReadLanguage loads it anyway. If the language
        /// no longer exists, the entry stays removed, because ReadLanguage does not cache misses.
        /// </summary>
        private void ReloadLanguage(long lLanguageID) 
        {
            if (_languages.Contains(lLanguageID))
            {
                _languages.Remove(lLanguageID);

                this.ReadLanguage(lLanguageID);
            }
        }

        #endregion
    }
}
