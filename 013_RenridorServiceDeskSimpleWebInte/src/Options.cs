namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System;

  using Renridor.ServiceDesk.BusinessEntities;
  using Renridor.ServiceDesk.BusinessProcesses;
  using JaltaZo;

  public class Options
  {
    public int NumberOfRowInDesktop;
    public int NumberOfRowInWebForm;
    public int NumberOfRowInFindWebForm;
    public int XSizePopUpWebForm;
    public int YSizePopUpWebForm;
    public int XSizePopUpFindWebForm;
    public int YSizePopUpFindWebForm;

    public bool SchedulerEnabled;
    public bool EnableSendingEmails;
    public bool EnableDomainSelection;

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
    	OptionsEntity optionEntity = (OptionsEntity)om.FindEntity(new FindEntityData(optionFilter, optionsForSearch));

      foreach(BusinessEntities.OptionDataSet.OptionsRow iter in optionEntity.Options)
      {
        switch(iter.OptionID)
        {
        case (long)OptionsEnum.NumberOfRowInDesktop:
          		NumberOfRowInDesktop  = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.XSizePopUpWebForm:
          		XSizePopUpWebForm     = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.YSizePopUpWebForm:
          		YSizePopUpWebForm     = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.NumberOfRowInWebForm:
          		NumberOfRowInWebForm  = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.XSizePopUpFindWebForm:
          		XSizePopUpFindWebForm = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.YSizePopUpFindWebForm:
          		YSizePopUpFindWebForm = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.NumberOfRowInFindWebForm:
           		NumberOfRowInFindWebForm = Int32.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.SchedulerEnabled:
          		SchedulerEnabled = Boolean.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.OutgoingEmailServer:
          		OutgoingEmailServer = iter.OptionValue;
	           	break;
        case (long)OptionsEnum.OutgoingEmailServerPortNumber:
          		OutgoingEmailServerPortNumber = iter.OptionValue;
          		break;
        case (long)OptionsEnum.SenderEmailAddress:
	           	SenderEmailAddress = iter.OptionValue;
          		break;
        case (long)OptionsEnum.MaxUploadAttachmentFileSize:
          		MaxUploadAttachmentFileSize = iter.OptionValue;
          		break;
        case (long)OptionsEnum.AcceptableAttachmentFileExtensions:
          		AcceptableAttachmentFileExtensions = iter.OptionValue;
          		break;
        case (long)OptionsEnum.EnableSendingEmails:
          		EnableSendingEmails = Boolean.Parse(iter.OptionValue);
          		break;
        case (long)OptionsEnum.DomainSelectionList:
          		DomainSelectionList = iter.OptionValue;
          		break;
        case (long)OptionsEnum.EnableDomainSelection:
          		EnableDomainSelection = Boolean.Parse(iter.OptionValue);
          		break;
        default:
          		break;
        }
      }
    }
  }
}
