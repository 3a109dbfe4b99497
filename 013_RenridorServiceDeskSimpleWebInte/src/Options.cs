/*
 * Loads the application's option settings from the options entity store and exposes them as public
 * fields, running one query each time an Options object is constructed. The constructor gets an
 * options entity manager from the business service and runs a single find. It then walks the
 * returned rows and routes each one by its OptionID into the matching field. Numeric and flag
 * values are parsed, and text values are copied as they are.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System;

  using Renridor.ServiceDesk.BusinessEntities;
  using Renridor.ServiceDesk.BusinessProcesses;
  using JaltaZo;

  public class Options
  {
    /// <summary>
    /// Row counts and pop-up sizes in pixels or rows as stored; each stays 0 when the store returns
    /// no row for it.
    /// </summary>
    public int NumberOfRowInDesktop;
    public int NumberOfRowInWebForm;
    public int NumberOfRowInFindWebForm;
    public int XSizePopUpWebForm;
    public int YSizePopUpWebForm;
    public int XSizePopUpFindWebForm;
    public int YSizePopUpFindWebForm;

    /// <summary>
    /// Flags stay false when no row is returned for them.
    /// </summary>
    public bool SchedulerEnabled;
    public bool EnableSendingEmails;
    public bool EnableDomainSelection;

    /// <summary>
    /// Text settings stay null when absent; port number and maximum file size are kept as strings
    /// and are not parsed here.
    /// </summary>
    public string OutgoingEmailServer;
    public string OutgoingEmailServerPortNumber;
    public string SenderEmailAddress;
    public string UploadDirectory;
    public string MaxUploadAttachmentFileSize;
    public string AcceptableAttachmentFileExtensions;

    public string DomainSelectionList;

    public Options()
    {
      IEntityManager om = BusinessFactory.CreateService().CreateEntityManager(BusinessEntities.EntityManagerEnum.OptionsEntityManager);

			OptionsEntity optionsForSearch = (OptionsEntity)om.CreateEmptyEntity();
      optionsForSearch.AddOptionsRow(0, "", "");
			OptionsEntity optionFilter = (OptionsEntity)om.CreateEmptyEntity();
      optionFilter.AddOptionsRow(0, "", "");
    	// Two empty entities, each given one row, are passed to FindEntity as filter and search
    	// data; the result's Options table supplies every value below.
    	OptionsEntity optionEntity = (OptionsEntity)om.FindEntity(new FindEntityData(optionFilter, optionsForSearch));

      // If two rows share an OptionID, the later row overwrites the earlier one's field.
      foreach(BusinessEntities.OptionDataSet.OptionsRow iter in optionEntity.Options)
      {
        switch(iter.OptionID)
        {
        case (long)OptionsEntityEnum.NumberOfRowInDesktop:
          		// Int32.Parse turns a stored "25" into 25; text that is not an integer throws
          		// FormatException out of the constructor, leaving no usable Options object.
          		NumberOfRowInDesktop  = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.XSizePopUpWebForm:
          		XSizePopUpWebForm     = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.YSizePopUpWebForm:
          		YSizePopUpWebForm     = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.NumberOfRowInWebForm:
          		NumberOfRowInWebForm  = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.XSizePopUpFindWebForm:
          		XSizePopUpFindWebForm = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.YSizePopUpFindWebForm:
          		YSizePopUpFindWebForm = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.NumberOfRowInFindWebForm:
           		NumberOfRowInFindWebForm = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.SchedulerEnabled:
          		// Boolean.Parse accepts "True" or "false" in any letter case; any other text
          		// throws FormatException.
          		SchedulerEnabled = Boolean.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.OutgoingEmailServer:
          		OutgoingEmailServer = iter.OptionValue;
	           	break;
        case (long)OptionsEntityEnum.OutgoingEmailServerPortNumber:
          		OutgoingEmailServerPortNumber = iter.OptionValue;
          		break;
        case (long)OptionsEntityEnum.SenderEmailAddress:
	           	SenderEmailAddress = iter.OptionValue;
          		break;
        case (long)OptionsEntityEnum.MaxUploadAttachmentFileSize:
          		MaxUploadAttachmentFileSize = iter.OptionValue;
          		break;
        case (long)OptionsEntityEnum.AcceptableAttachmentFileExtensions:
          		AcceptableAttachmentFileExtensions = iter.OptionValue;
          		break;
        case (long)OptionsEntityEnum.EnableSendingEmails:
          		EnableSendingEmails = Boolean.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEntityEnum.DomainSelectionList:
          		DomainSelectionList = iter.OptionValue;
          		break;
        case (long)OptionsEntityEnum.EnableDomainSelection:
          		EnableDomainSelection = Boolean.Parse(iter.OptionValue);
          		break;
        // Rows whose OptionID matches none of the cases are ignored.
        default:
          		break;
        }
      }
    }
  }
}
