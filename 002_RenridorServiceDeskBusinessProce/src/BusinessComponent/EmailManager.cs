/*
 * Pulls incoming mail from the configured POP and IMAP mailboxes and turns each new message into
 * one of three things: a queued email record, a blocked-email record, or a service desk incident.
 * ProcessEmails drives the flow. ReadEmailOptions loads settings from stored option rows,
 * ReadEmails downloads only messages whose unique IDs are not yet recorded, and DecodeMIME
 * flattens each body and stores its attachments. FindBlockedEmail and the automation mode then
 * choose between CreateEmail and CreateIncidentFromEmail. Both paths record the message ID, either
 * in the received-email table or in the email queue, and FindRecievedEmail checks both on the next
 * run so a message is not fetched twice.
 */
using System;
using System.Text;
using System.Collections;
using System.Web;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using nsoftware.BribeNex;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for EmailManager.
	/// </summary>
	internal class EmailManager :
		IEmailManager
	{
		public EmailManager()
		{
		}

		/// <summary>
		/// Read emails from email servers ans do the appropriate stuff
		/// </summary>
		public void ProcessEmails()
		{
			EmailOptions emailOptions = ReadEmailOptions();
			// When automation is Off, nothing is downloaded at all and messages stay on the
			// servers untouched.
			if(EmailAutomationModeEnum.Off != emailOptions.EmailAutomationMode)
			{
				EmailData[] emails = ReadEmails(emailOptions);
				if(null != emails)
				{
					// Each message is handled independently. An exception thrown by the entity
					// managers inside this loop is not caught here, so it ends the pass and leaves
					// the remaining messages for the next run.
					foreach(EmailData emailData in emails)
					{
						//Default values if empty
						if(null == emailData.Subject || String.Empty == emailData.Subject)
						{
							// Blank subjects and senders are replaced with localized defaults
							// before anything is stored, so later steps never see an empty From
							// when cleaning or looking up addresses.
							emailData.Subject = LanguageResourceManager.GetStringByID(LanguageLabelEnum.EmailResManager_Label_DefaultSubject);
						}
						if(null == emailData.From || String.Empty == emailData.From)
						{
							emailData.From = LanguageResourceManager.GetStringByID(LanguageLabelEnum.EmailResManager_Label_DefaultFrom);
						}
						if(null == emailData.Subject || String.Empty == emailData.Subject)
						{
							emailData.From = "n/a";
						}

                        emailData.Subject = emailData.Subject;
						// The default role and group are copied onto every message because
						// RegisterUserBasedOnEmailData reads them from the EmailData rather than
						// from the options.
						emailData.ServiceDeskRole = emailOptions.DefaultRole;
						emailData.ServiceDeskGroup = emailOptions.DefaultGroup;

						// Body decoding must run before saving or creating an incident. It
						// replaces Text with the readable body and fills AttachementIDs, which
						// both CreateEmail and CreateIncidentFromEmail link to their records.
						emailData.Text = DecodeMIME(emailData.Headers, emailData.Text, emailData);

						if(FindBlockedEmail(CleanEmailAddressString(emailData.From)))
						{
							//Email is blocked
							CreateEmail(emailData, EmailStatusEnum.Blocked);
							// Blocked mail is still stored, with status Blocked, so it is marked
							// as received and is not downloaded again on the next pass.
							continue;
						}
						else if(EmailAutomationModeEnum.Normal == emailOptions.EmailAutomationMode)
						{
							// Normal mode only queues the message for a person to handle. The
							// remaining modes, Incident and IncidentLogUser, go to incident
							// creation.
							CreateEmail(emailData, EmailStatusEnum.Normal);
						}
						else
						{
							CreateIncidentFromEmail(emailData, emailOptions);
						}
					}
				}
			}
		}

        /// <summary>
        /// Test an IMAP Email Server
        /// </summary>
        /// <param name="strServer">Server name or IP address.</param>
        /// <param name="iPort">Port to try to make the connection on.</param>
        /// <param name="strUsrename">Username to send to the server.</param>
        /// <param name="strPassword">Password to send to the server.</param>
        /// <returns>Boolean indicating success or failure to make the connection.</returns>
        public Boolean TestIMAPServerSettings(String strServer, Int32 iPort, String strUsrename, String strPassword)
        {
            // Starts as true and is cleared only by an exception, so a connection that completes
            // without throwing counts as success.
            Boolean blnResult = true;

            try
            {
                using (Imap client = new Imap())
                {
                    // A short timeout keeps a settings test with a wrong host or port from
                    // blocking the caller for long.
                    client.Timeout = 10;
                    client.MailServer = strServer;
                    client.MailPort = iPort;
                    client.User = strUsrename;
                    client.Password = strPassword;
                    // The client is disposed when the using block ends, right after connecting.
                    // Only the ability to connect and authenticate is checked; no mailbox is read.
                    client.Connect();
                }
            }
            catch (Exception e)
            {
                // Any failure, whether a bad host, port or credentials or a timeout, is reported
                // the same way, as false, with no detail passed back.
                blnResult = false;
            }

            return blnResult;
        }

        /// <summary>
        /// Test a POP Email Server
        /// </summary>
        /// <param name="strServer">Server name or IP address.</param>
        /// <param name="iPort">Port to try to make the connection on.</param>
        /// <param name="strUsrename">Username to send to the server.</param>
        /// <param name="strPassword">Password to send to the server.</param>
        /// <returns>Boolean indicating success or failure to make the connection.</returns>
        public Boolean TestPOPServerSettings(String strServer, Int32 iPort, String strUsrename, String strPassword)
        {
            // Mirrors the IMAP test: true unless connecting throws.
            Boolean blnResult = true;

            try
            {
                using (Pop client = new Pop())
                {
                    // Same short timeout as the IMAP test, so both settings pages behave alike
                    // when the server does not answer.
                    client.Timeout = 10;
                    client.MailServer = strServer;
                    client.MailPort = iPort;
                    client.User = strUsrename;
                    client.Password = strPassword;
                    // Connect alone is the test. Disposal at the end of the using block closes the
                    // session without retrieving any messages.
                    client.Connect();
                }
            }
            catch (Exception e)
            {
                blnResult = false;
            }

            return blnResult;
        }

		public string CleanEmailAddressString(string strOriginalEmailAddress)
		{
			int iIndexBegin = strOriginalEmailAddress.LastIndexOf("<");
			int iIndexEnd = strOriginalEmailAddress.LastIndexOf(">");
			if(-1 != iIndexBegin && -1 != iIndexEnd)
			{
				// The slice starts at "<" and stops just before ">", so only the opening bracket
				// is left for the Trim below to remove.
				strOriginalEmailAddress = strOriginalEmailAddress.Substring(iIndexBegin, iIndexEnd - iIndexBegin);
			}

			strOriginalEmailAddress = strOriginalEmailAddress.Trim(new char[]{' ', '<', '>', ';', '\"', '\'', '_', '.', '-'});

			return strOriginalEmailAddress;
		}

		/// <summary>
		/// Normalizes a server-supplied message ID so the same message compares equal across runs.
		/// For example, "&lt;abc123@host&gt;" becomes "abc123@host". Only the ends are trimmed;
		/// characters inside the ID are kept.
		/// </summary>
		public string CleanEmailUniqueID(string strOriginalEmailUniqueID)
		{
			strOriginalEmailUniqueID = strOriginalEmailUniqueID.Trim(new char[]{' ', '<', '>', ';', '\"', '\''});
			return strOriginalEmailUniqueID;
		}




		/// <summary>
		/// Applied once to the whole assembled body at the end of DecodeMIME. HTML entities such as
		/// "&amp;amp;" become "&amp;"; tags themselves are not removed.
		/// </summary>
		private string CleanEmailText(string strText)
		{
			//Decode the HTML in the email
			strText = HttpUtility.HtmlDecode(strText);

			return strText;
		}




		/// <summary>
		/// Flattens a MIME message into one text body and, as a side effect, stores every
		/// attachment part and appends its key to emailData.AttachementIDs. The method calls itself
		/// for nested multipart parts, passing the same emailData, so attachments at any depth end
		/// up on the one message. The plain/HTML flags are computed per level, so each nested
		/// multipart chooses its own text part.
		/// </summary>
		private string DecodeMIME(string strMessageHeaders, string strMessage, EmailData emailData)
		{
			Mime mimeDecoder = new Mime();
			mimeDecoder.MessageHeaders = strMessageHeaders;
			mimeDecoder.Message = strMessage;

			string strBody = String.Empty;
			try
			{
				// Any exception from decoding or from the part loop falls to the outer catch,
				// which returns the raw message text instead. Attachments already stored before
				// the failure stay linked to emailData.
				mimeDecoder.DecodeFromString();

				if(0 != mimeDecoder.PartCount)
				{
					// The first pass only records which text flavours exist at this level, so the
					// second pass can prefer plain text over HTML and avoid including both copies
					// of an alternative body.
					bool blnPlainTextPartFound = false;
					bool blnHTMLPartFound = false;

					for(int iPartIndex = 0; iPartIndex <= (mimeDecoder.PartCount - 1); iPartIndex++)
					{
						string strContentType = mimeDecoder.PartContentType[iPartIndex].ToLower().Trim();
						if(strContentType.StartsWith("text"))
						{
							if(strContentType.EndsWith("plain"))
							{
								blnPlainTextPartFound = true;
							}
							else if(strContentType.EndsWith("html"))
							{
								blnHTMLPartFound = true;
							}
						}
					}

					for(int iPartIndex = 0; iPartIndex <= (mimeDecoder.PartCount - 1); iPartIndex++)
					{
						string strContentType = mimeDecoder.PartContentType[iPartIndex].ToLower().Trim();
						string strContentDisposition = mimeDecoder.PartContentDisposition[iPartIndex].ToLower().Trim();
						// The part's name, when present, overrides its filename, so attachments
						// that carry only a name still get one.
						String strFileName = mimeDecoder.PartFilename[iPartIndex].Trim();
						String strName = mimeDecoder.PartName[iPartIndex].Trim();
						if(null != strName && String.Empty != strName)
						{
							strFileName = strName;
						}

						if(strContentType.StartsWith("multipart"))
						{
							// Nested multipart content is decoded recursively from that part's own
							// headers and decoded string, and the result is appended in order.
							strBody += DecodeMIME(mimeDecoder.PartHeaders[iPartIndex], mimeDecoder.PartDecodedString[iPartIndex], emailData);
						}
						else if(strContentType.StartsWith("text"))
						{
							string strPartText = String.Empty;
							// Part choice: take plain text when any plain part exists; otherwise
							// take HTML; if neither exists, take any other text subtype. For a
							// plain+HTML alternative, only the plain part is kept.
							if(blnPlainTextPartFound && strContentType.EndsWith("plain"))
							{
								strPartText = mimeDecoder.PartDecodedString[iPartIndex];
							}
							else if(!blnPlainTextPartFound && strContentType.EndsWith("html"))
							{
								strPartText = mimeDecoder.PartDecodedString[iPartIndex];
							}
							else if(!blnPlainTextPartFound && !blnHTMLPartFound)
							{
								strPartText = mimeDecoder.PartDecodedString[iPartIndex];
							}

							if(null != strPartText && String.Empty != strPartText)
							{
								//Get encoding
								try
								{
									// Parts without a charset, or with a charset whose body name
									// equals the default encoding, keep the library's decoded
									// string. Otherwise the raw part bytes are decoded again with
									// the declared charset.
									Encoding myEncoding = Encoding.Default;
									String strContentTypeAttr = mimeDecoder.PartContentTypeAttr[iPartIndex];
									// For an attribute of charset="utf-8"; format=flowed, the
									// value starts just after "charset=", ends at the ";", and the
									// surrounding quotes are then trimmed, leaving utf-8.
									int iIndex = strContentTypeAttr.IndexOf("charset=");
									if(-1 != iIndex)
									{
										iIndex += "charset=".Length;
										int iEnd = strContentTypeAttr.IndexOfAny(new char[]{' ', ';', '\r', '\n'}, iIndex);
										// If no separator follows, the charset runs to the end of
										// the attribute string.
										if(-1 == iEnd)
										{
											iEnd = strContentTypeAttr.Length;
										}
										String strCharSet = strContentTypeAttr.Substring(iIndex, iEnd - iIndex);
										strCharSet = strCharSet.Trim(new char[]{'\"'});
										// An unknown charset name makes GetEncoding throw. The
										// empty catch then keeps the default-decoded text rather
										// than dropping the part.
										myEncoding = Encoding.GetEncoding(strCharSet);

										if(myEncoding.BodyName != Encoding.Default.BodyName)
										{
											strPartText = myEncoding.GetString(mimeDecoder.PartDecodedStringB[iPartIndex]);
										}
									}
								}
								catch
								{
								}
							}

							// Text parts that were not chosen add an empty string here, so they
							// contribute nothing to the body.
							strBody += strPartText;
						}
						else if(String.Empty == strContentType && !blnPlainTextPartFound && !blnHTMLPartFound)
						{
							//This is not a multipart email
							strBody += strMessage;
						}
						else if(strContentType.StartsWith("attachment") || strContentDisposition.StartsWith("attachment") || String.Empty != strFileName)
						{
							// A part counts as an attachment when its type or disposition says so,
							// or when it has any file name. Unnamed attachments get a fixed
							// placeholder name so the row can still be stored.
							if(String.Empty == strFileName)
							{
								strFileName = "UnknownFileName.txt";
							}

							byte[] arrAttachmentData = mimeDecoder.PartDecodedStringB[iPartIndex];

							IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);
							AttachmentEntity oAttachmentEntity = oEntityManager.CreateEmptyEntity() as AttachmentEntity;
							// Each attachment is saved immediately as its own row, with the byte
							// length taken from the decoded bytes and the current time as its
							// timestamp, before any email or incident exists to own it.
							oAttachmentEntity.AddAttachmentRow(0, strFileName, arrAttachmentData, arrAttachmentData.Length, DateTime.Now);

							try
							{
								ArrayList oPKs = oEntityManager.CreateEntity(oAttachmentEntity);
								// The key is linked only when exactly one key comes back. A
								// storage failure is swallowed, so that attachment is simply
								// missing from the message.
								if(1 == oPKs.Count)
								{
									emailData.AttachementIDs.Add(oPKs[0]);
								}
							}
							catch(Exception)
							{
							}
						}
					}
				}
				else
				{
					//This is not a multipart email
					strBody += emailData.Text;
				}
			}
			catch(Exception)
			{
				// The fallback keeps the undecoded message, which still goes through HTML entity
				// decoding below.
				strBody = strMessage;
			}

			strBody = CleanEmailText(strBody);
			return strBody;
		}

		



		/// <summary>
		/// Builds EmailOptions from every stored option row by matching each OptionID to a setting.
		/// Rows with other IDs are ignored, and settings without a row keep whatever EmailOptions
		/// starts with.
		/// </summary>
		private EmailOptions ReadEmailOptions()
		{
			IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			OptionsEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as OptionsEntity;
			OptionsEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as OptionsEntity;

			OptionsEntity oOptionsEntity = oEntityManager.FindEntity(new FindEntityData(oQueryEntity, oConditionEntity)) as OptionsEntity;
			
			EmailOptions emailOptions = new EmailOptions();
			foreach(OptionDataSet.OptionsRow oOptionRow in oOptionsEntity.Options.Rows)
			{
				switch(oOptionRow.OptionID)
				{
					case (long)OptionsEntityEnum.EmailAutomationMode:
						// The stored value must parse as a number and match one of the four modes.
						// A non-numeric value throws from long.Parse, and an unknown number is
						// raised through ExceptionManager, so ProcessEmails stops before touching
						// any mailbox.
						switch(long.Parse(oOptionRow.OptionValue))
						{
							case (long)EmailAutomationModeEnum.Off:
								emailOptions.EmailAutomationMode = EmailAutomationModeEnum.Off;
								break;
							case (long)EmailAutomationModeEnum.Normal:
								emailOptions.EmailAutomationMode = EmailAutomationModeEnum.Normal;
								break;
							case (long)EmailAutomationModeEnum.Incident:
								emailOptions.EmailAutomationMode = EmailAutomationModeEnum.Incident;
								break;
							case (long)EmailAutomationModeEnum.IncidentLogUser:
								emailOptions.EmailAutomationMode = EmailAutomationModeEnum.IncidentLogUser;
								break;
							default:
								ExceptionManager.ThrowException(new ApplicationException("POP options have been corrupted. Unable to fetch emails."));
								break;
						}
						break;
					case (long)OptionsEntityEnum.SaveAllEmails:
						try
						{
							// These flags fall back to false on a bad value instead of failing the
							// pass.
							emailOptions.SaveAllEmails = Boolean.Parse(oOptionRow.OptionValue);
						}
						catch
						{
							emailOptions.SaveAllEmails = false;
						}
						break;
					case (long)OptionsEntityEnum.LeaveCopyOfMessagesOnServer:
						try
						{
							emailOptions.LeaveCopyOfMessageOnServer = Boolean.Parse(oOptionRow.OptionValue);
						}
						catch
						{
							emailOptions.LeaveCopyOfMessageOnServer = false;
						}
						break;
					case (long)OptionsEntityEnum.EnableRemoveCopyOfMessagesFromServerAfter:
						try
						{
							emailOptions.RemoveMessagesFromServer = Boolean.Parse(oOptionRow.OptionValue);
						}
						catch
						{
							emailOptions.RemoveMessagesFromServer = false;
						}
						break;
					case (long)OptionsEntityEnum.RemoveCopyOfMessagesFromServerAfter:
						try
						{
							// A value that does not parse as a number becomes 0.
							emailOptions.RemoveMessagesFromServerAfter = Int32.Parse(oOptionRow.OptionValue);
						}
						catch
						{
							emailOptions.RemoveMessagesFromServerAfter = 0;
						}
						break;
					case (long)OptionsEntityEnum.EmailDefaultRole:
						// Role and group are parsed without a fallback, so a non-numeric value
						// throws and ends the pass.
						emailOptions.DefaultRole = long.Parse(oOptionRow.OptionValue);
						break;
					case (long)OptionsEntityEnum.EmailDefaultGroup:
						emailOptions.DefaultGroup = long.Parse(oOptionRow.OptionValue);
						break;

					case (long)OptionsEntityEnum.IncomingEmailServer:
						emailOptions.POPServer = oOptionRow.OptionValue;
						break;
					case (long)OptionsEntityEnum.IncomingEmailServerPortNumber:
						try
						{
							// A bad port becomes 0 rather than throwing. The connection attempt in
							// ReadEmails then fails inside its own catch.
							emailOptions.POPServerPort = Int32.Parse(oOptionRow.OptionValue);
						}
						catch
						{
							emailOptions.POPServerPort = 0;
						}
						break;
					case (long)OptionsEntityEnum.IncomingEmailServerUserName:
						emailOptions.POPServerUsername = oOptionRow.OptionValue;
						break;
					case (long)OptionsEntityEnum.IncomingEmailServerPassword:
						emailOptions.POPServerPassword = oOptionRow.OptionValue;
						break;
                    case (long)OptionsEntityEnum.POPEnable:
                        // Unlike the other flags, POPEnable, IMAPEnable and IMAPPeek use
                        // Boolean.Parse with no catch. Any value other than "true" or "false" (any
                        // case) throws out of ReadEmailOptions.
                        emailOptions.POPEnabled = Boolean.Parse(oOptionRow.OptionValue);
                        break;

					case (long)OptionsEntityEnum.IMAPServerAlias:
						emailOptions.IMAPServer = oOptionRow.OptionValue;
						break;
					case (long)OptionsEntityEnum.IMAPServerPort:
						try
						{
							emailOptions.IMAPServerPort = Int32.Parse(oOptionRow.OptionValue);
						}
						catch
						{
							emailOptions.IMAPServerPort = 0;
						}
						break;
					case (long)OptionsEntityEnum.IMAPServerUsername:
						emailOptions.IMAPServerUsername = oOptionRow.OptionValue;
						break;
					case (long)OptionsEntityEnum.IMAPServerPassword:
						emailOptions.IMAPServerPassword = oOptionRow.OptionValue;
						break;
                    case (long)OptionsEntityEnum.IMAPEnable:
                            emailOptions.IMAPEnabled = Boolean.Parse(oOptionRow.OptionValue);
                        break;
					case (long)OptionsEntityEnum.IMAPPeek:
						emailOptions.IMAPPeek = Boolean.Parse(oOptionRow.OptionValue);
						break;
					case (long)OptionsEntityEnum.IMAPReadFolders:
						// Folder names are stored as one backslash-separated value. For example,
						// "Inbox\Support" reads the two folders "Inbox" and "Support" in that
						// order.
						emailOptions.IMAPReadFolders = oOptionRow.OptionValue.Split('\\');
						if(String.Empty == oOptionRow.OptionValue || 
                            null == emailOptions.IMAPReadFolders ||
                            0 == emailOptions.IMAPReadFolders.Length)
						{
							// An empty setting falls back to reading only "Inbox".
							emailOptions.IMAPReadFolders = (new string[]{"Inbox"});
						}
						break;
				}
			}

			return emailOptions;
		}

		/// <summary>
		/// Records that a message ID has been handled, with its status and the incident and user
		/// IDs, unless a record for that ID already exists. Both callers pass 0 for the incident
		/// and user IDs.
		/// </summary>
		private void EmailHasBeenProcessed(EmailData emailData, EmailStatusEnum emailStatus, long lIncidentID, long lServiceUserID)
		{
			//See if it is already processed
			IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.ReceivedEmailEntityManager);
			ReceivedEmailEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as ReceivedEmailEntity;
			ReceivedEmailEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as ReceivedEmailEntity;

			// The query row carries the ID to look for, and the condition row marks that column
			// with "true". The rows returned are still compared exactly below before being trusted
			// as a match.
			oQueryEntity.AddReceivedEmailRow(emailData.UniqueID);
			oConditionEntity.AddReceivedEmailRow("true");

			ReceivedEmailEntity oReceivedEmailEntity = oEntityManager.FindEntity(new FindEntityData(oQueryEntity, oConditionEntity)) as ReceivedEmailEntity;

			bool blnAlreadyProcessed = false;
			foreach(ReceivedEmailDataSet.ReceivedEmailRow oReceivedEmailRow in oReceivedEmailEntity.ReceivedEmail.Rows)
			{
				if(emailData.UniqueID == oReceivedEmailRow.MessageID)
				{
					blnAlreadyProcessed = true;
					break;
				}
			}

			if(!blnAlreadyProcessed)
			{
				// A fresh empty entity is used for the insert so that the rows returned by the
				// lookup are not saved again.
				oReceivedEmailEntity = oEntityManager.CreateEmptyEntity() as ReceivedEmailEntity;
				oReceivedEmailEntity.AddReceivedEmailRow(emailData.UniqueID, (long)emailStatus, lIncidentID, lServiceUserID);
				oEntityManager.CreateEntity(oReceivedEmailEntity);
			}
		}

		/// <summary>
		/// Saves the decoded message into the email queue, links its already-stored attachments,
		/// and then marks the ID as processed with the given status.
		/// </summary>
		private void CreateEmail(EmailData emailData, EmailStatusEnum emailStatus)
		{
			//Save the email to the Emails sub-system
			IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.EmailEntityManager);
			EmailEntity oEmailEntity = oEntityManager.CreateEmptyEntity() as EmailEntity;

			// The cleaned sender is passed twice, once for each of two AddEmailRow arguments, and
			// the date is the download time set in ReadEmails.
			String strCleanFrom = CleanEmailAddressString(emailData.From);
			String strCleanTo = CleanEmailAddressString(emailData.To);

			oEmailEntity.AddEmailRow(0, emailData.UniqueID, strCleanFrom, strCleanFrom, emailData.Subject, emailData.Date, strCleanTo, emailData.Text, false, "", 0, "");

			// Attachment keys from DecodeMIME are added to the entity's child key list, so they
			// are linked when the email is created rather than copied.
			ArrayList arrAttachementPKs = oEmailEntity.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
			foreach(long lPK in emailData.AttachementIDs)
			{
				arrAttachementPKs.Add(lPK);
			}

			ArrayList oPKs = oEntityManager.CreateEntity(oEmailEntity);
			// The processed record is written only when the email row was actually created. If
			// creation returns no keys, the ID is not recorded in either table and the message can
			// be downloaded again.
			if(0 != oPKs.Count)
			{
				EmailHasBeenProcessed(emailData, emailStatus, 0, 0);
			}
		}

        /// <summary>
        /// Create an incident from the email based on found options. Save it to the email queue if desired.
        /// </summary>
        private void CreateIncidentFromEmail(EmailData emailData, EmailOptions emailOptions)
        {
            // The first template row supplies every default for a new incident, so at least one
            // incident template must exist when a new incident is created.
            IncidentTemplateEntity oIncidentTemplateEntity = FindIncidentTemplate();
            UserEntity oUserEntity = FindUserByEmailAddress(emailData.From);

            // Only IncidentLogUser mode registers unknown senders. In plain Incident mode, mail
            // from an unknown address is not turned into an incident.
            if (EmailAutomationModeEnum.IncidentLogUser == emailOptions.EmailAutomationMode &&
                0 == oUserEntity.Users.Rows.Count)
            {
                oUserEntity = RegisterUserBasedOnEmailData(emailData);
            }

            //Create the incident
            bool blnIncidentCreated = false;
            // Without a matching or newly registered user, the email falls through to the queue
            // with Normal status at the end of this method.
            if (0 != oUserEntity.Users.Rows.Count)
            {
                IEntityManager oIncidentEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
                IncidentEntity oIncidentEntity = oIncidentEntityManager.CreateEmptyEntity() as IncidentEntity;

                // Check the subject for a reference to an existing incident and
                // update that incident if it hasn't already been closed.
                //

                long lIncidentID = ExtractIncidentIDFromEmailData(emailData);

                if (0 != lIncidentID)
                {
                    ArrayList arrPKs = new ArrayList();
                    arrPKs.Add(lIncidentID);

                    oIncidentEntity =
                        oIncidentEntityManager.FindEntity(arrPKs) as IncidentEntity;
                    // An ID that matches no incident, or matches a Closed one, is reset to 0, so
                    // the reply opens a new incident instead of changing the old one.
                    if (0 == oIncidentEntity.Incident.Rows.Count)
                    {
                        lIncidentID = 0;
                    }
                    else
                    {
                        if ((long)IncidentStatusEnum.Closed == oIncidentEntity.Incident[0].IncidentStatusID)
                        {
                            lIncidentID = 0;
                        }
                    }
                }

                if (0 != lIncidentID)
                {
                    IncidentHistoryEntity oIncidentHistoryEntity1 =
                        oIncidentEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory)
                            as IncidentHistoryEntity;

                    //Special logic if it is a response to an alerdy saved email
                    string strDescription = ExtractNewDescriptionFromEmailData(emailData);

                    //Get the entity manager
                    IEntityManager oEntityManager = BusinessFactory.CreateService().CreateEntityManager(
                        EntityManagerEnum.IncidentStatusEntityManager);

                    //Look up the active status.
                    ArrayList alStatuses = new ArrayList();
                    alStatuses.Add((long)IncidentStatusEnum.InProgress);
                    oEntityManager.FindEntity(alStatuses);

                    oIncidentEntity.Incident[0].Description = strDescription;
                    // Any reply to an open incident sets its status to InProgress, whatever its
                    // status was before.
                    oIncidentEntity.Incident[0].IncidentStatusID = (long)IncidentStatusEnum.InProgress;

                    // The history row copies the incident's current fields, with the sender as the
                    // acting user, so the change appears in the incident history.
                    oIncidentHistoryEntity1.AddIncidentHistoryRow(
                        0,
                        oIncidentEntity.Incident[0].IncidentID,
                        oUserEntity.Users[0].UserID,
                        oIncidentEntity.Incident[0].Title,
                        oIncidentEntity.Incident[0].ServiceUserID,
                        oIncidentEntity.Incident[0].IncidentStatusID,
                        oIncidentEntity.Incident[0].PriorityID,
                        oIncidentEntity.Incident[0].GroupID,
                        oIncidentEntity.Incident[0].AssigneeID,
                        oIncidentEntity.Incident[0].ClosureClassificationID,
                            oIncidentEntity.Incident[0].ServiceLevelID,
                            oIncidentEntity.Incident[0].IncidentCategoryID,
                            oIncidentEntity.Incident[0].IncidentOriginID,
                            oIncidentEntity.Incident[0].BusinessUnitID,
                            oIncidentEntity.Incident[0].ServiceID,
                            oIncidentEntity.Incident[0].SLAID,
                        strDescription,
                            oIncidentEntity.Incident[0].Resolution);

                    ArrayList arrIncidentAttachementPKs =
                        oIncidentHistoryEntity1.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
                    // The attachment keys are linked to this history entry, not to the incident
                    // row itself.
                    foreach (long lAttachementID in emailData.AttachementIDs)
                    {
                        arrIncidentAttachementPKs.Add(lAttachementID);
                    }

                    try
                    {
                        //If the Business Rules don't allow the creation, just ignore the exception
                        oIncidentEntityManager.UpdateEntity(oIncidentEntity);

                        // Here, success means only that UpdateEntity did not throw. Any exception,
                        // including a business-rule rejection, leaves the flag false, and the
                        // email is queued as Normal.
                        blnIncidentCreated = true;
                    }
                    catch (Exception e)
                    {
                        blnIncidentCreated = false;
                    }
                }
                else
                {
                    IncidentHistoryEntity oIncidentHistoryEntity =
                        oIncidentEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory)
                            as IncidentHistoryEntity;

                    // A new incident takes its title from the subject, its description from the
                    // decoded body, and its requester and logger from the sender. Every
                    // classification field comes from the first template row.
                    oIncidentEntity.AddIncidentRow(
                        0, oUserEntity.Users[0].UserID,
                        "",
                        emailData.Subject,
                        oUserEntity.Users[0].UserID,
                        "",
                        oIncidentTemplateEntity.IncidentTemplate[0].IncidentStatusID,
                        oIncidentTemplateEntity.IncidentTemplate[0].IncidentStatusName,
                        oIncidentTemplateEntity.IncidentTemplate[0].PriorityID,
                        oIncidentTemplateEntity.IncidentTemplate[0].PriorityName,
                        oIncidentTemplateEntity.IncidentTemplate[0].GroupID,
                        oIncidentTemplateEntity.IncidentTemplate[0].GroupName,
                        oIncidentTemplateEntity.IncidentTemplate[0].AssigneeID,
                        oIncidentTemplateEntity.IncidentTemplate[0].AssigneeName,
                        oIncidentTemplateEntity.IncidentTemplate[0].ClosureClassificationID,
                        oIncidentTemplateEntity.IncidentTemplate[0].ClosureClassificationName,
                        oIncidentTemplateEntity.IncidentTemplate[0].ServiceLevelID,
                        oIncidentTemplateEntity.IncidentTemplate[0].ServiceLevelName,
                        oIncidentTemplateEntity.IncidentTemplate[0].IncidentCategoryID,
                        oIncidentTemplateEntity.IncidentTemplate[0].IncidentCategoryName,
                            oIncidentTemplateEntity.IncidentTemplate[0].IncidentOriginID,
                            oIncidentTemplateEntity.IncidentTemplate[0].IncidentOriginName,
                            oIncidentTemplateEntity.IncidentTemplate[0].BusinessUnitID,
                            oIncidentTemplateEntity.IncidentTemplate[0].BusinessUnitName,
                            oIncidentTemplateEntity.IncidentTemplate[0].ServiceID,
                            oIncidentTemplateEntity.IncidentTemplate[0].ServiceName,
                            oIncidentTemplateEntity.IncidentTemplate[0].SLAID,
                            oIncidentTemplateEntity.IncidentTemplate[0].SLAName,
                            emailData.Text,
                        "",
                        "",
                        DateTime.Now,
                        DateTime.Now);

                    // The initial history entry passes 0 as the incident ID. It belongs to the
                    // incident being created in the same CreateEntity call.
                    oIncidentHistoryEntity.AddIncidentHistoryRow(
                        0,
                        0,
                        oUserEntity.Users[0].UserID,
                        emailData.Subject,
                        oUserEntity.Users[0].UserID,
                        oIncidentTemplateEntity.IncidentTemplate[0].IncidentStatusID,
                        oIncidentTemplateEntity.IncidentTemplate[0].PriorityID,
                        oIncidentTemplateEntity.IncidentTemplate[0].GroupID,
                        oIncidentTemplateEntity.IncidentTemplate[0].AssigneeID,
                        oIncidentTemplateEntity.IncidentTemplate[0].ClosureClassificationID,
                            0,
                            oIncidentTemplateEntity.IncidentTemplate[0].IncidentCategoryID,
                            oIncidentTemplateEntity.IncidentTemplate[0].IncidentOriginID,
                            oIncidentTemplateEntity.IncidentTemplate[0].BusinessUnitID,
                            oIncidentTemplateEntity.IncidentTemplate[0].ServiceID,
                            0,
                        emailData.Text,
                        "");

                    ArrayList arrIncidentAttachementPKs =
                        oIncidentHistoryEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
                    foreach (long lAttachementID in emailData.AttachementIDs)
                    {
                        arrIncidentAttachementPKs.Add(lAttachementID);
                    }

                    try
                    {
                        //If the Business Rules don't allow the creation, just ignore the exception
                        ArrayList alPKs = oIncidentEntityManager.CreateEntity(oIncidentEntity);

                        // Creation counts as success only when keys are returned; an exception is
                        // treated as failure.
                        if (0 != alPKs.Count)
                        {
                            blnIncidentCreated = true;
                        }
                    }
                    catch (Exception e)
                    {
                        blnIncidentCreated = false;
                    }
                }
            }

            if (blnIncidentCreated)
            {
                // On success, the email is kept in the queue only when SaveAllEmails is on.
                // Otherwise only the processed-ID record is written, so the message is not fetched
                // again.
                if (emailOptions.SaveAllEmails)
                {
                    CreateEmail(emailData, EmailStatusEnum.IncidentCreated);
                }
                else
                {
                    EmailHasBeenProcessed(emailData, EmailStatusEnum.IncidentCreated, 0, 0);
                }
            }
            else
            {
                // When no incident is created or updated, the message is kept for manual handling
                // as a Normal queued email.
                CreateEmail(emailData, EmailStatusEnum.Normal);
            }
        }

        /// <summary>
        /// If there is a reference to ServiceDesk email, strip out the reference.
        /// </summary>
        private string ExtractNewDescriptionFromEmailData(EmailData emailData)
        {
            // The marker must appear after the first character. Text that begins with "----- " is
            // returned whole, as is text with no marker.
            int iIndex = emailData.Text.IndexOf("----- ");
            if (iIndex > 0)
            {
                return (emailData.Text.Substring(0, iIndex));
            }
            else
            {
                return emailData.Text;
            }
        }

        /// <summary>
        /// See if there is any reference to incidentID [ID: incidentID] inside the subject line
        /// to see if this email is a reply.
        /// </summary>
        private long ExtractIncidentIDFromEmailData(EmailData emailData)
        {
            // Really just want to try/catch a LONG change.
            //
            try
            {
                // Here is where we will seek out the reference.
                string strText = emailData.Subject;
                // The last "[ID: " in the subject is used, so a subject carrying several
                // references takes the final one. The marker must not start the subject, because
                // an index of 0 is skipped.
                int iIndex = strText.LastIndexOf("[ID: ");
                string strLT = string.Empty;

                if (iIndex > 0)
                {
                    // Skips the five characters of "[ID: " and keeps the text after it. In "Re:
                    // Printer [ID: 42]", the marker is at 12, leaving "42]".
                    strLT = strText.Substring(iIndex + 5);
                    int iRefIndex2 = strLT.LastIndexOf("]");
                    if (iRefIndex2 > 0)
                    {
                        // Everything from the last "]" onward is cut, turning "42]" into "42". If
                        // no "]" follows, the whole remainder is parsed.
                        strLT = strLT.Remove(iRefIndex2, (strLT.Length - iRefIndex2));
                        strLT.Trim();
                    }
                }

                // Parse the reference
                long lValue = 0;
                if (strLT != string.Empty)
                {
                    try
                    {
                        // Non-numeric text such as "abc" fails to parse and gives 0, meaning no
                        // existing incident.
                        lValue = Int64.Parse(strLT);
                    }
                    // just use the 0 value
                    //
                    catch
                    {
                        lValue = 0;
                    }
                }
                return lValue;
            }
            catch
            {
                // The outer catch covers a null subject, which makes LastIndexOf throw.
                return 0;
            }
        }

        /// <summary>
        /// Creates a login for an unknown sender. It builds the names from the display part of
        /// From, the username from the local part of the address, and a generated password, and
        /// adds the default role and group. An empty UserEntity is returned whenever the address is
        /// unusable, the names are taken, validation fails or creation fails, and the caller treats
        /// that as no user.
        /// </summary>
        private UserEntity RegisterUserBasedOnEmailData(EmailData emailData)
        {
            IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.UserEntityManager);
            UserEntity oUserEntity = oEntityManager.CreateEmptyEntity() as UserEntity;

            //From is in form of "Name" <username@domain>
            string strCleanEmail = CleanEmailAddressString(emailData.From);

            string strFirstName = String.Empty;
            string strLastName = String.Empty;

            string strNamePart = String.Empty;
            int iAbracktetPos = emailData.From.IndexOf("<");
            if(-1 != iAbracktetPos)
            {
                strNamePart = emailData.From.Substring(0, iAbracktetPos);
            }
            else
            {
                strNamePart = emailData.From;
            }
            string[] arrNameParts = strNamePart.Trim().Split(new char[]{' '});
            // One word becomes the first name. Two words become first and last name. With more,
            // the first word is the first name and the rest are joined as the last name, with
            // outer spaces removed by CleanEmailAddressString.
            switch(arrNameParts.Length)
            {
                case 0:
                    strFirstName = strCleanEmail;
                    break;
                case 1:
                    strFirstName = CleanEmailAddressString(arrNameParts[0]);
                    break;
                case 2:
                    strFirstName = CleanEmailAddressString(arrNameParts[0]);
                    strLastName = CleanEmailAddressString(arrNameParts[1]);
                    break;
                default:
                    strFirstName = CleanEmailAddressString(arrNameParts[0]);
                    for(int iNamePartIndex = 1; iNamePartIndex < arrNameParts.Length; iNamePartIndex++)
                    {
                        if(String.Empty != strLastName)
                        {
                            strLastName += " ";
                        }
                        
                        strLastName += " " + arrNameParts[iNamePartIndex];
                    }
                    strLastName = CleanEmailAddressString(strLastName);
                    break;
            }

            //Username and Domain are in form of Username@Domain.com
            string strUsername = String.Empty;
            string[] arrDomainSplit = strCleanEmail.Split(new char[]{'@'});
            // The cleaned address must contain exactly one "@". Otherwise no user is created.
            if(2 != arrDomainSplit.Length)
            {
                return oEntityManager.CreateEmptyEntity() as UserEntity;
            }
            else
            {
                // The part before "@" is split on dots. "john.smith" gives username "john", and it
                // also gives "john"/"smith" as names if the display part did not supply them.
                string[] arrUsernameSplit = arrDomainSplit[0].Split(new char[]{'.'});
                if(0 != arrUsernameSplit.Length)
                {
                    strUsername = arrUsernameSplit[0];

                    if(1 < arrUsernameSplit.Length)
                    {
                        if(String.Empty == strFirstName)
                        {
                            strFirstName = arrUsernameSplit[0];
                        }
                        if(String.Empty == strLastName)
                        {
                            strLastName = arrUsernameSplit[1];
                        }
                    }
                }
                else
                {
                    return oEntityManager.CreateEmptyEntity() as UserEntity;
                }
            }

            //See if the username is taken
            UserEntity oUsernameUserEntity = FindUserByUsername(strUsername);
            // If "john" is already taken, the full cleaned From is tried as the username. If that
            // is taken too, registration stops.
            if(0 != oUsernameUserEntity.Users.Rows.Count)
            {
                strUsername = CleanEmailAddressString(emailData.From);
                oUsernameUserEntity = FindUserByUsername(strUsername);
                if(0 != oUsernameUserEntity.Users.Rows.Count)
                {
                    //In every email there can only be a unique user
                    return oEntityManager.CreateEmptyEntity() as UserEntity;
                }
            }

            //Generate a Random password
            String strPassword = Authentication.GeneratePassword(9);
            // First and last names are capped at 100 characters. An empty first name falls back to
            // the username, and an empty last name copies the first name, so neither is stored
            // blank.
            strFirstName = TrimString(strFirstName, 100);
            strLastName = TrimString(strLastName, 100);
            if(String.Empty == strFirstName)
            {
                strFirstName = strUsername;
            }
            if(String.Empty == strLastName)
            {
                strLastName = strFirstName;
            }

            //Additional requirements
            oUserEntity.AddUsersRow(0, strFirstName, strLastName, "", "", "", strCleanEmail, "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "", strPassword, strUsername, "", 0, "", "", true, true);

            // Role and group keys come from EmailData, which ProcessEmails filled from the default
            // options. Membership is created together with the user.
            ArrayList arrRolePKs = oUserEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
            arrRolePKs.Add(emailData.ServiceDeskRole);
            ArrayList arrGroupPKs = oUserEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
            arrGroupPKs.Add(emailData.ServiceDeskGroup);

            ValidationInfo oValidationInfo = oEntityManager.Validate(oUserEntity); 
            // Creation is attempted only when validation returns no error messages, or returns
            // nothing at all.
            if(null == oValidationInfo || 0 == oValidationInfo.ErrorMessages.Count)
            {
                bool blnIsCreated = false;
                try
                {
                    //if that username is available, create the user
                    ArrayList oPKs = oEntityManager.CreateEntity(oUserEntity);
                    if(0 != oPKs.Count)
                    {
                        blnIsCreated = true;
                    }
                                //assume that the user name is unavailable so try to create the user with the email address as the loginname
                    else
                    {
                        // When the first create returns no keys, the cleaned address is tried as
                        // the login name on the same entity.
                        oUserEntity.Users[0].UserName = strCleanEmail;
                        oPKs = oEntityManager.CreateEntity(oUserEntity);
                        if(0 != oPKs.Count)
                        {
                            blnIsCreated = true;
                        }
                    }
                }
                catch
                {
                }

                if(blnIsCreated)
                {
                    // The user is reloaded by username so the caller gets stored rows with their
                    // generated UserID, which CreateIncidentFromEmail reads from Users[0].
                    return FindUserByUsername(strUsername);
                }
            }

            return oEntityManager.CreateEmptyEntity() as UserEntity;
        }

        /// <summary>
        /// Truncates to at most iMaxLenght characters. For example, a 120-character name keeps its
        /// first 100. Shorter strings are returned unchanged.
        /// </summary>
        private string TrimString(string strOldValue, int iMaxLenght)
        {
            string strNewValue = strOldValue;
            if(strNewValue.Length > iMaxLenght)
            {
                strNewValue = strNewValue.Substring(0, iMaxLenght);
            }
            return strNewValue;
        }




        private UserEntity FindUserByEmailAddress(string strEmailAddress)
        {
            strEmailAddress = CleanEmailAddressString(strEmailAddress);

            IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.UserEntityManager);
            UserEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as UserEntity;
            UserEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as UserEntity;

            // The address goes in the email column of the query row, and the condition row marks
            // that same column with "True".
            oQueryEntity.AddUsersRow(0, "", "", strEmailAddress, 0,
                "", "", false);
            oConditionEntity.AddUsersRow(0, "", "", true.ToString(), 0, "", "", false);

            FindEntityData oFindEntityData = new FindEntityData(oQueryEntity, oConditionEntity);
            UserEntity oEmailUserEntity = oEntityManager.FindEntity(oFindEntityData) as UserEntity;

            return oEmailUserEntity;
        }

        private UserEntity FindUserByUsername(string strUsername)
        {
            IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.UserEntityManager);
            UserEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as UserEntity;
            UserEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as UserEntity;

            oQueryEntity.AddUsersRow(0, "", "", "", 0,
                "", strUsername, false);
            // The username column is the one marked in the condition row.
            // RegisterUserBasedOnEmailData uses this lookup both to test availability and to
            // reload the new user.
            oConditionEntity.AddUsersRow(0, "", "", "", 0, "", true.ToString(), false);

            FindEntityData oFindEntityData = new FindEntityData(oQueryEntity, oConditionEntity);
            UserEntity oEmailUserEntity = oEntityManager.FindEntity(oFindEntityData) as UserEntity;

            return oEmailUserEntity;
        }

        /// <summary>
        /// The query and condition entities are left empty, so no filter columns are set.
        /// CreateIncidentFromEmail uses the first row returned.
        /// </summary>
        private IncidentTemplateEntity FindIncidentTemplate()
        {
            IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
            IncidentTemplateEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as IncidentTemplateEntity;
            IncidentTemplateEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as IncidentTemplateEntity;

            FindEntityData oFindEntityData = new FindEntityData(oQueryEntity, oConditionEntity);
            IncidentTemplateEntity oIncidentTemplateEntity = oEntityManager.FindEntity(oFindEntityData) as IncidentTemplateEntity;

            return oIncidentTemplateEntity;
        }




		/// <summary>
		/// Downloads new messages from POP and then IMAP into one array. A message is skipped when
		/// its cleaned ID is already recorded in the database, or has already been collected in
		/// this pass. Each protocol has its own catch, so a POP failure keeps the messages read so
		/// far and IMAP is still tried. The result is an empty array, not null, when nothing is
		/// read.
		/// </summary>
		private EmailData[] ReadEmails(EmailOptions emailOptions)
		{
			ArrayList arrEmails = new ArrayList();

            // The IDs seen in this pass are tracked in memory because nothing is saved until
            // ProcessEmails handles the messages. Without this list, the same message in two
            // folders or on both servers would be processed twice.
            ArrayList arrFoundUniqueIDs = new ArrayList();

			try
			{
                // A server is used only when it is enabled and its name is not blank.
                if (emailOptions.POPEnabled &&
                    String.Empty != emailOptions.POPServer.Trim())
				{
					using(Pop popObj = new Pop())
					{
						popObj.MailServer = emailOptions.POPServer;
						popObj.MailPort = emailOptions.POPServerPort;
						popObj.User = emailOptions.POPServerUsername;
						popObj.Password = emailOptions.POPServerPassword;
						popObj.Connect();

						// POP message numbers start at 1. Only headers are fetched first, so the
						// unique ID can be checked before the full message is downloaded.
						for(int iMessageNumber = 1; iMessageNumber <= popObj.MessageCount; iMessageNumber++)
						{
							popObj.MessageNumber = iMessageNumber;
							popObj.RetrieveHeaders();

							string strMessageUniqueID = CleanEmailUniqueID(popObj.MessageUID);
                            if(!FindRecievedEmail(strMessageUniqueID) &&
                                !arrFoundUniqueIDs.Contains(strMessageUniqueID))
                            {
                                arrFoundUniqueIDs.Add(strMessageUniqueID);

                                // The full message is retrieved only for new IDs. Options such as
                                // LeaveCopyOfMessageOnServer are read but not applied here.
                                popObj.Retrieve();

                                EmailData emailData = new EmailData();
                                emailData.Subject = EmailSubjectLineDecoder.Decode(popObj.MessageSubject);
                                emailData.From = popObj.MessageFrom;
                                emailData.To = popObj.MessageTo;
                                emailData.Text = popObj.MessageText;
                                emailData.Headers = popObj.MessageHeaders;
                                emailData.UniqueID = strMessageUniqueID;
                                // The stored date is the time of download, not the date in the
                                // message headers.
                                emailData.Date = DateTime.Now;
                                arrEmails.Add(emailData);
                            }
						}
					}
				}
			}
			catch(Exception)
			{
			}

            try
            {
                if (emailOptions.IMAPEnabled &&
                    String.Empty != emailOptions.IMAPServer.Trim())
                {
                    using (Imap imapObj = new Imap())
                    {
                        imapObj.MailServer = emailOptions.IMAPServer;
                        imapObj.MailPort = emailOptions.IMAPServerPort;
                        imapObj.User = emailOptions.IMAPServerUsername;
                        imapObj.Password = emailOptions.IMAPServerPassword;
                        // PeekMode is set only when the option is on. Otherwise the client keeps
                        // its own default.
                        if (emailOptions.IMAPPeek)
                        {
                            imapObj.PeekMode = true;
                        }
                        imapObj.Connect();

                        // Each listed folder is selected in turn, and message numbers restart at 1
                        // in every folder.
                        foreach (string strMailbox in emailOptions.IMAPReadFolders)
                        {
                            imapObj.Mailbox = strMailbox;
                            imapObj.SelectMailbox();

                            for (int iMessageNumber = 1; iMessageNumber <= imapObj.MessageCount; iMessageNumber++)
                            {
                                // The message set is one sequence number, so messages are fetched
                                // one at a time.
                                imapObj.MessageSet = iMessageNumber.ToString();
                                imapObj.FetchMessageInfo();

                                // The network message ID serves as the unique key for IMAP, just
                                // as the UID does for POP.
                                string strMessageUniqueID = CleanEmailUniqueID(imapObj.MessageNetId);
                                if (!FindRecievedEmail(strMessageUniqueID) &&
                                    !arrFoundUniqueIDs.Contains(strMessageUniqueID))
                                {
                                    arrFoundUniqueIDs.Add(strMessageUniqueID);

                                    imapObj.FetchMessageText();
                                    imapObj.FetchMessageHeaders();

                                    EmailData emailData = new EmailData();
                                    emailData.Subject = EmailSubjectLineDecoder.Decode(imapObj.MessageSubject);
                                    emailData.From = imapObj.MessageFrom;

                                    int i = 0;
                                    string to = string.Empty;

                                    while ((to = imapObj.MessageTo[i]) != string.Empty)
                                    {
                                        if (i != 0)
                                        {
                                            emailData.To += " ";
                                        }
                                        emailData.To += to;
                                        i++;
                                    }

                                    emailData.Text = imapObj.MessageText;
                                    emailData.Headers = imapObj.MessageHeaders;
                                    emailData.UniqueID = strMessageUniqueID;
                                    emailData.Date = DateTime.Now;
                                    arrEmails.Add(emailData);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

			// The typed array contains only the messages collected before any failure.
			return arrEmails.ToArray(typeof(EmailData)) as EmailData[];
        }




		private bool FindBlockedEmail(string strEmailAddress)
		{
			IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.BlockedEmailEntityManager);
			BlockedEmailEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as BlockedEmailEntity;
			BlockedEmailEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as BlockedEmailEntity;

			oQueryEntity.AddBlockedEmailRow(strEmailAddress);
			oConditionEntity.AddBlockedEmailRow(true.ToString());

			string strDomainName	= GetDomainNameFromEmail(strEmailAddress);
			// GetDomainNameFromEmail returns null only when it throws. When there is no "@", it
			// returns the address itself, so the same value is added twice.
			if(null != strDomainName)
			{
				oQueryEntity.AddBlockedEmailRow(strDomainName);
				oConditionEntity.AddBlockedEmailRow(true.ToString());
			}

			FindEntityData oFindEntityData = new FindEntityData(oQueryEntity, oConditionEntity);
            // The query rows are combined with OR, so a match on either the full address or the
            // domain blocks the message.
            oFindEntityData.FindFilter.Add(enumFindEntity.BetweenEntitiesOperator, enumLogicalOperator.Or);

			BlockedEmailEntity oBlockedEmailEntity = oEntityManager.FindEntity(oFindEntityData) as BlockedEmailEntity;
			// Any returned row counts as blocked. The rows are not compared again here, unlike in
			// FindRecievedEmail.
			if(0 != oBlockedEmailEntity.BlockedEmail.Rows.Count)
			{
				return true;
			}

			return false;
		}




		/// <summary>
		/// A message counts as already received when its ID is in the received-email log, or when
		/// it is still waiting in the email queue. Either match stops ReadEmails from downloading
		/// it again.
		/// </summary>
		private bool FindRecievedEmail(string strUniqueID)
		{
			IEntityManager oEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.ReceivedEmailEntityManager);
			ReceivedEmailEntity oQueryEntity = oEntityManager.CreateEmptyEntity() as ReceivedEmailEntity;
			ReceivedEmailEntity oConditionEntity = oEntityManager.CreateEmptyEntity() as ReceivedEmailEntity;

			oQueryEntity.AddReceivedEmailRow(strUniqueID);
			oConditionEntity.AddReceivedEmailRow("true");

			ReceivedEmailEntity oReceivedEmailEntity = oEntityManager.FindEntity(new FindEntityData(oQueryEntity, oConditionEntity)) as ReceivedEmailEntity;
			foreach(ReceivedEmailDataSet.ReceivedEmailRow oReceivedEmailRow in oReceivedEmailEntity.ReceivedEmail.Rows)
			{
				// The exact comparison guards against looser matches that FindEntity might return.
				if(strUniqueID ==  oReceivedEmailRow.MessageID)
				{
					return true;
				}
			}

            //If the email has been downloaded but is in the email queue, don't download it again
            IEntityManager oEmailEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.EmailEntityManager);
            EmailEntity oEmailQueryEntity = oEmailEntityManager.CreateEmptyEntity() as EmailEntity;
            EmailEntity oEmailConditionEntity = oEmailEntityManager.CreateEmptyEntity() as EmailEntity;

            // Queued emails are checked as well because CreateEmail stores the message ID on the
            // email row.
            oEmailQueryEntity.AddEmailRow(strUniqueID);
            oEmailConditionEntity.AddEmailRow("true");

            EmailEntity oQueuedEmailEntity = oEmailEntityManager.FindEntity(new FindEntityData(oEmailQueryEntity, oEmailConditionEntity)) as EmailEntity;
            foreach (EmailDataSet.EmailRow oEmailRow in oQueuedEmailEntity.Email.Rows)
            {
                if (strUniqueID == oEmailRow.MessageID)
                {
                    return true;
                }
            }

			return false;
		}





		private string GetDomainNameFromEmail(string strEmailAddress)
		{
			try
			{
				int iIndex = strEmailAddress.IndexOf("@");
				if(0 != iIndex && -1 != iIndex)
				{
					int iLen = strEmailAddress.Length - iIndex;
					strEmailAddress = strEmailAddress.Substring(iIndex, iLen);
				}
			}
			catch
			{
				// Only a null address reaches this catch here, and the caller then skips the
				// domain lookup.
				return null;
			}
			return strEmailAddress;
		}
	}
}
