/*
 * Adds a trigger for this service desk to the scheduler configuration XML under the installer's
 * Services folder on install, and removes it on uninstall. The trigger's taskID is the virtual
 * directory name, and its url points at SchedulerTrigger.aspx under that directory. Both paths
 * treat the document's second top-level node as the trigger container and rewrite the whole file
 * as indented UTF-8.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Xml;
using System.Text;
using System.IO;
using JaltaZo;
namespace Renridor.ServiceDesk.Installer
{
	[RunInstaller(true)]
	public class ServiceConfigurationInstaller : InstallerBase
	{
		private System.ComponentModel.Container components = null;
		private WebApplicationData _webAppData = null;

		#region Defines
		/// <summary>
		/// Element and attribute names in the scheduler file; changing them stops Unregister from
		/// matching triggers already written.
		/// </summary>
		private const string TaskIDAttribute = "taskID";
		private const string TriggerElement = "trigger";
		private const string UrlAttribute = "url";
		#endregion Defines
		public ServiceConfigurationInstaller()
		{
			InitializeComponent();
		}

		#region Protected Methods
		/// <summary>
		/// Only web application data is needed: the virtual directory name and WebSitePort.
		/// </summary>
		protected override void ParseContext()
		{
			_webAppData= new WebApplicationData();
			_webAppData.FromContext(Context);

		}
		protected override void ValidateInstallerSettings()
		{

		}
		#endregion
		#region Installer overrides
		/// <summary>
		/// Failures propagate. This class does not override Rollback, so nothing here removes a
		/// trigger on rollback.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try
			{
				RegisterNewServiceDesk();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
        #endregion Installer overrides

        #region Private Methods for Installer
        public void RegisterNewServiceDesk()
        {
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.RegisterNewServiceDeskToScheduler);
            string xmlURL = Constants.SetupFilesAndFolders.InstallerPath + "Services" + Path.DirectorySeparatorChar + "schedulerConfiguration.xml";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(xmlURL);
            // With an XML declaration first, index 1 is the root element. A file with fewer than
            // two top-level nodes is left untouched, but progress is still reported.
            if (xmldoc.ChildNodes.Count > 1)
            {
                XmlNode node = xmldoc.ChildNodes[1];
                XmlElement newTriggerElement = xmldoc.CreateElement(TriggerElement);
                // There is no check for an existing trigger with the same taskID, so registering
                // twice adds two triggers.
                newTriggerElement.SetAttribute(TaskIDAttribute, _webAppData.VirtualDirectoryName);
                if (_webAppData.WebSitePort.StartsWith(":"))
                    newTriggerElement.SetAttribute(UrlAttribute, "http://localhost" + _webAppData.WebSitePort + "/" + _webAppData.VirtualDirectoryName + "/SchedulerTrigger.aspx");
                else
                    newTriggerElement.SetAttribute(UrlAttribute, "http://" + _webAppData.WebSitePort + "/" + _webAppData.VirtualDirectoryName + "/SchedulerTrigger.aspx");
                node.AppendChild(newTriggerElement);

                // The writer is closed in finally, so the file handle is released even if Save
                // throws.
                XmlTextWriter writer = new XmlTextWriter(xmlURL, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                try
                {
                    xmldoc.Save(writer);
                }
                finally
                {
                    writer.Close();
                }
            }
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.NewServiceDeskToSchedulerRegistered);
        }
        public void UnregisterServiceDesk()
        {
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.UnregisterServiceDeskFromScheduler);
            string xmlURL = Constants.SetupFilesAndFolders.InstallerPath + "Services" + Path.DirectorySeparatorChar + "schedulerConfiguration.xml";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(xmlURL);
            if (xmldoc.ChildNodes.Count > 1)
            {
                XmlNode node = xmldoc.ChildNodes[1];
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // A child without a taskID attribute makes GetNamedItem return null, and this
                    // line throws; Uninstall catches and logs that.
                    string taskID = childNode.Attributes.GetNamedItem(TaskIDAttribute).Value;
                    if (taskID == _webAppData.VirtualDirectoryName)
                    {
                        node.RemoveChild(childNode);
                        XmlTextWriter writer = new XmlTextWriter(xmlURL, Encoding.UTF8);
                        writer.Formatting = Formatting.Indented;
                        try
                        {
                            xmldoc.Save(writer);
                            // Breaking right after the save stops the foreach from continuing over
                            // a child list that RemoveChild has just changed. The finally still
                            // closes the writer, and only the first matching trigger is removed.
                            break;
                        }
                        finally
                        {
                            writer.Close();
                        }
                    }
                }
            }
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.ServiceDeskUnregisteredFromScheduler);
        }
        #endregion
		/// <summary>
		/// Errors are logged through the parent installer and swallowed, so uninstall carries on.
		/// </summary>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall (savedState);
			try
			{
				UnregisterServiceDesk();

			}
			catch(Exception ex)
			{
				((JalroRioInstaller)Parent).LogMessage(ex.Message);
				((JalroRioInstaller)Parent).LogMessage(ex.StackTrace);
			}
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
	}
}
