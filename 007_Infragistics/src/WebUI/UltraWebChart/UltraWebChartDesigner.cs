/*
 * Provides the design-time behavior for the chart web control. It renders the control's
 * design-time HTML, keeps an images folder beside the active document and offers designer verbs
 * for wizards, namespace integration and image regeneration. Initialize and OnComponentChanged
 * both lead to SetupDirectories. SetupDirectories resolves the folder through GetPresentPath and
 * getActiveDocumentPath, then writes scrollbar and crosshair image files when the chart's
 * EnableScrollBar and EnableCrossHair settings are on. One DesignHelperProxy is created lazily and
 * shared by the reference and namespace-tag features. The wizard and dialog proxies expose an
 * Error flag, which is checked before they are used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.IO;
using System.Drawing.Imaging;
using System.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;

namespace Infragistics.WebUI.UltraWebChart
{
	#region UltraWebChartDesigner
	/// <summary>
	/// Base Designer class for the <see cref="UltraWebChart"/> server control.
	/// </summary>
	public class UltraWebChartDesigner : System.Web.UI.Design.ControlDesigner
	{
		#region Private Members

        
		/// <summary>
		/// Layout save/load wizard, created once in the constructor and pointed at the current
		/// component each time SaveLoadLayout runs.
		/// </summary>
		LayoutWizard Wizard;
        /// <summary>
        /// Holds the chart wizard proxy from the most recent VerbChartWiz call; each call replaces
        /// it with a new proxy.
        /// </summary>
        ChartWizardProxy ChartWiz;

        /// <summary>
        /// Cached full images directory returned by GetPresentPath, rebuilt while dirtyPath is true
        /// or nothing is cached yet.
        /// </summary>
        private string PresentImagePath = null;
        /// <summary>
        /// Starts true so the first GetPresentPath call builds the path; OnComponentChanged sets it
        /// again when ChartImagesPath changes.
        /// </summary>
        private bool dirtyPath = true;
        /// <summary>
        /// Integration helper shared by GetDesignTimeHtml, the Verbs getter and
        /// OnEnableIntellisenseClick; whichever of the first two runs first creates it.
        /// </summary>
        DesignHelperProxy helper;
        /// <summary>
        /// Set only after a helper without Error has added the shared assembly reference, so
        /// GetDesignTimeHtml adds it at most once per designer.
        /// </summary>
        bool referencesAdded;

        /// <summary>
        /// Display names of chart properties whose change makes OnComponentChanged re-run
        /// SetupDirectories.
        /// </summary>
        ArrayList triggerProps = new ArrayList();

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraWebChartDesigner()
		{
			Wizard = LayoutWizard.Create();

            triggerProps.AddRange(new string[] {"CrossHairColor", "ChartImagesPath", "EnableScrollBar", "EnableCrossHair", "ScrollBarImage"});
		}
		#endregion Constructor

		#region GetDesignTimeHtml

		/// <summary>
		/// Returns the html to display at design-time
		/// </summary>
		public override string GetDesignTimeHtml()
		{
            // The parameterless override is what the designer host calls, so it takes the branch
            // that registers references and renders at the control's own size.
            return GetDesignTimeHtml(true);
		}

        /// <summary>
		/// Renders to D.T.Html
		/// </summary>
        public string GetDesignTimeHtml(bool calledFromVSDesigner)
		{
            string sHTML = "design time html not generated.";
			UltraChart ctl = (UltraChart)this.Component;
			// These defaults matter only in the other branch, where they are replaced by the
			// control's current size before rendering.
			Unit w = new Unit(400);
			Unit h = new Unit(300);
            if (calledFromVSDesigner)
            {
                // If the helper reports an error the flag stays false, and the step is tried again
                // on the next render with the same helper instance.
                if (!referencesAdded)
                {
                    if (helper == null)
                    {
                        System.Web.UI.Design.IWebFormReferenceManager iWFRM = this.GetService(typeof(System.Web.UI.Design.IWebFormReferenceManager)) as System.Web.UI.Design.IWebFormReferenceManager;
                        // The host's reference manager is passed to the helper together with this
                        // designer; the cast yields null when the host offers no such service.
                        this.helper = new DesignHelperProxy("Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "Infragistics.WebUI.Design.DesignerHelper", "GetIntegrationHelper", new Type[] { typeof(System.Web.UI.Design.ControlDesigner), typeof(System.Web.UI.Design.IWebFormReferenceManager) }, new object[] { this, iWFRM });
                    }

                    if (!helper.Error)
                    {
                        helper.AddSharedReferenceToDocument(typeof(Infragistics.UltraChart.Resources.Appearance.PaintElement).Assembly);
                        referencesAdded = true;
                    }
                }
            }
            else
            {
                // For other callers the control's real size is saved and a fixed 400 by 300 pixel
                // size is used for the preview.
                w = ctl.Width;
                h = ctl.Height;

                ctl.Width = new Unit("400px");
                ctl.Height = new Unit("300px");
            }
            
			sHTML = ctl.GetDesignTimeHtml();

            if (!calledFromVSDesigner)
            {
                // The saved size is restored after rendering, so the design-time preview does not
                // leave the fixed size on the control.
                ctl.Width = w;
                ctl.Height = h;
            }
            
			return sHTML;        
		}
		#endregion GetDesignTimeHtml

        #region Directory & Images
        /// <summary>
        /// Initialize method.
        /// </summary>
		public override void Initialize(IComponent component)
		{
			// The base call must come first because SetupDirectories reads this.Component, which
			// the base Initialize assigns.
			base.Initialize(component);
            
            SetupDirectories(component);
            
		}

        private void SetupDirectories(IComponent component)
        {
            // The folder is ensured first so the image writes below have a directory to save into.
            CreateImagesPath();

            // Both flags are read by name through IChartComponent.GetProperty and unboxed, so each
            // property must hold a bool or the cast throws.
            bool sb = (bool)((IChartComponent)component).GetProperty("EnableScrollBar");
            bool ch = (bool)((IChartComponent)component).GetProperty("EnableCrossHair");

            Infragistics.UltraChart.Core.Primitives.ScrollBar sbob = new Infragistics.UltraChart.Core.Primitives.ScrollBar(false);
            ASkin skin = Infragistics.UltraChart.Core.Primitives.ScrollBar.sbskin;
            UltraChart chart = (UltraChart)this.Component;

            // The scrollbar skin is read from a static field shared by all charts; when it is null
            // no scrollbar files are handled.
            if (skin != null)
            {
                if (sb)
                {
                    // Scrollbar file names start with the chart ID, so each chart on a page gets
                    // its own set.
                    CreateSBImageFiles(skin, chart.ID);
                }
                else
                {
                    RemoveSBImagesFiles(skin, chart.ID);
                }
            }
            if (ch)
            {
                Create1x1Image();
            }
            else
            {
                Remove1x1Image();
            }

        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type equals mimeType exactly, or null
        /// when none matches; used here to find the JPEG encoder.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Creates the EF2 type Scrollbar images.
        /// </summary>
        /// <param name="skin">active scrollbar skin</param>
        /// <param name="chartID">ID of the chart</param>
        private void CreateSBImageFiles(ASkin skin, string chartID)
        {
            string path = GetPresentPath();
            string format = "jpg";
            EncoderParameters encoderParams = new EncoderParameters();
            // Quality 90 on the 0 to 100 JPEG scale.
            encoderParams.Param = new EncoderParameter[2] { new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L), new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, 0L) };
            ImageCodecInfo jpegencoderInfo = GetEncoderInfo("image/jpeg");
            try
            {
                // Keys and Elements are used as parallel arrays: the element at index i supplies
                // the image for keys[i], and null keys are skipped.
                string[] keys = skin.Keys;
                if (keys != null && keys.Length > 0)
                {
                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (keys[i] != null)
                        {

                            // Each image is written twice, as SB1 and SB2 copies; for chart ID
                            // Chart1 and key Up the files are Chart1_SB1_Up.jpg and
                            // Chart1_SB2_Up.jpg in the images folder.
                            skin.Elements[i].Image.Save( path + "\\" + chartID + "_SB1_" + keys[i] + "." + format, jpegencoderInfo, encoderParams);
                            skin.Elements[i].Image.Save( path + "\\" + chartID + "_SB2_" + keys[i] + "." + format, jpegencoderInfo, encoderParams);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the designtime created Scrollbar images.
        /// </summary>
        /// <param name="skin">Active scrollbar skin</param>
        /// <param name="chartID">ID of the chart</param>
        private void RemoveSBImagesFiles(ASkin skin, string chartID)
        {
        }

        /// <summary>
        /// Creates the 1x1 crosshair image, used for styling a cursor.
        /// </summary>
        private void Create1x1Image()
        {
            string path = GetPresentPath();
            UltraChart chart = (UltraChart)this.Component;
            // A single pixel in CrossHairColor is saved as 1x1.GIF, overwriting any earlier file,
            // so a colour change takes effect the next time SetupDirectories runs; CrossHairColor
            // is one of the trigger properties.
            Bitmap b = new Bitmap(1, 1);
            b.SetPixel(0, 0, chart.CrossHairColor);
            b.Save(path + "\\1x1.GIF", ImageFormat.Gif);
            b.Dispose();
        }

        /// <summary>
        /// Checks for the 1x1 crosshair image.
        /// </summary>
        private void Remove1x1Image()
        {
            string path = GetPresentPath();
            if (Directory.Exists(path))
            {
                File.Exists(path + "\\1x1.GIF");
            }
        }

        /// <summary>
        /// Creates the images path directory if it does not already exist.
        /// </summary>
        private void CreateImagesPath()
        {
            string path = GetPresentPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Handles the event of component changing.
        /// </summary>
        public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce)
        {
            // Change events without a member skip all handling below, including the base handler.
            if(ce == null)
                return;
            if(ce.Member == null)
                return;

            UltraChart chart = (UltraChart)this.Component;

            // Only a new value whose text differs from the old one prompts the user; the first
            // dialog confirms the change, and a second is shown only when the target folder does
            // not exist, offering to create it.
            if (ce.Member.DisplayName.Equals("ChartImagesPath"))
            {
                // OldValue may be null on first assignment, so it is converted without calling ToString on it.
                if (ce.NewValue != null && !ce.NewValue.ToString().Equals(ce.OldValue))
                {
                    // Marks the cached location stale so GetPresentPath rebuilds it from the new
                    // value.
                    dirtyPath = true;
                    string desPath = getActiveDocumentPath(chart);
                    string strConfirm = SR.GetString("SR_2038");
                    strConfirm = strConfirm.Replace("{$old}", Convert.ToString(ce.OldValue));
                    strConfirm = strConfirm.Replace("{$new}", ce.NewValue.ToString());
                    DialogResult dr = MessageBox.Show(strConfirm, SR.GetString("SR_2039"), MessageBoxButtons.YesNo);
                    // The folder checked is the active document directory joined with the new
                    // relative path, e.g. Site and Images give Site\Images.
                    desPath += "\\" + ce.NewValue;
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            {
                                if (!Directory.Exists(desPath))
                                {
                                    DialogResult x = MessageBox.Show(SR.GetString("SR_2040"), SR.GetString("SR_2039"), MessageBoxButtons.YesNo);
                                    switch (x)
                                    {
                                        case DialogResult.Yes:
                                            {
                                                // CreateImagesPath builds its own path through
                                                // GetPresentPath from the chart's current
                                                // ChartImagesPath rather than from desPath.
                                                CreateImagesPath();
                                                break;
                                            }
                                        case DialogResult.No:
                                            {
                                                // Declining creation restores the previous path, so
                                                // a folder that does not exist is not kept as the
                                                // setting.
                                                chart.ChartImagesPath = ce.OldValue == null ? null : ce.OldValue.ToString();
                                                break;
                                            }
                                    }
                                }
                                break;
                            }

                        case DialogResult.No:
                            {
                                // Declining the change puts the old path back on the chart.
                                chart.ChartImagesPath = ce.OldValue == null ? null : ce.OldValue.ToString();
                                break;
                            }
                    }
                }

            }
            // The event fires after the change, so chart.ID here already holds the new ID.
            if (ce.Member.DisplayName.Equals("ID"))
            {
                Infragistics.UltraChart.Core.Primitives.ScrollBar sbob = new Infragistics.UltraChart.Core.Primitives.ScrollBar(false);
                ASkin skin = Infragistics.UltraChart.Core.Primitives.ScrollBar.sbskin;
                RemoveSBImagesFiles(skin, chart.ID);
            }

            // This runs after the path dialogs above, so when ChartImagesPath was reverted the
            // folder and images are set up under the restored path.
            if (triggerProps.Contains(ce.Member.DisplayName))
            {
                SetupDirectories(chart);
            }

            base.OnComponentChanged(sender, ce);
        }


        /// <summary>
        /// Generates the path access URL according to the environment system
        /// </summary>
        /// <returns>Returns Path access URL as string</returns>
        private string GetPresentPath()
        {
            // The result is the active document directory joined with ChartImagesPath by a
            // backslash, e.g. Site and ChartImages give Site\ChartImages.
            if (dirtyPath == true || PresentImagePath == null)
            {
                UltraChart c = (UltraChart)this.Component;
                string path = getActiveDocumentPath(c);

                path += "\\" + c.ChartImagesPath;
                PresentImagePath = path;
                
            }

            return PresentImagePath;
        }


        /// <summary>
        /// Retrieves the path of the active document from the development environment, falling back to the current directory.
        /// </summary>
        /// <param name="obj">Current object</param>
        /// <returns>Returns the document path as string</returns>
        private string getActiveDocumentPath(object obj)
        {
            // The service type is looked up by this class ID without throwing; when it is not
            // registered the method falls straight back to the current directory.
            Guid guid = new Guid("{04A72314-32E9-48E2-9B87-A63603454F3E}");
            Type aideServiceType = Type.GetTypeFromCLSID(guid, false);
            object docManager = null;
            if (aideServiceType != null)
            {
                // The service is requested from the designer first and then from the chart
                // control's site.
                docManager = GetService(aideServiceType);
                if (docManager == null)
                {
                    WebControl webCtrl = null;
                    if (obj is UltraChart)
                    {
                        webCtrl = (UltraChart)obj;
                    }
                    if (webCtrl != null)
                    {
                        docManager = webCtrl.Site.GetService(aideServiceType);
                    }
                }
                if (docManager != null)
                {
                    // ActiveDocument and its Path are read by late-bound reflection; docManager is
                    // reused to hold the Path value once one is found.
                    object activeDoc = aideServiceType.InvokeMember("ActiveDocument", BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance, null, docManager, new object[0]);
                    if (activeDoc != null)
                    {
                        object activeDocPath = activeDoc.GetType().InvokeMember("Path", BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance, null, activeDoc, new object[0]);
                        if (activeDocPath != null)
                        {
                            docManager = activeDocPath;
                        }
                    }
                }
            }
            // Only a non-empty string counts as a result; if the service was found but no path
            // was, docManager still holds the service object and the current working directory is
            // returned.
            if (docManager is string && ((string)docManager).Length > 0)
            {
                return (string)docManager;
            }
            else
            {
                return Directory.GetCurrentDirectory();
            }

        }
        #endregion Directory & Images 
        #region PostFilterProperties
        /// <summary>
		/// Defines property filtering
		/// </summary>
		/// <param name="properties">IDictionary</param>
		protected override void PostFilterProperties(IDictionary properties)
		{
            // Properties named in the component's info list are removed from the set the designer
            // exposes before base filtering runs; the list must be an ArrayList or null for the
            // cast to succeed.
            ArrayList props = (ArrayList)((IChartComponent)base.Component).GetComponentInfo();
			if (props != null)
			{
				foreach (object o in props)
				{
					if (properties.Contains(o.ToString())) properties.Remove(o.ToString());
				}
			}

			base.PostFilterProperties(properties);
		}
		#endregion PostFilterProperties

        #region Verbs & Integration

        /// <summary>
        /// Verb method to activate the LayoutWizard
        /// </summary>
		public void SaveLoadLayout(object o, EventArgs e)
		{
			if(Wizard != null)
			{
				// The same wizard instance is reused, so it is pointed at the current component
				// before each showing.
				Wizard.Component = this.Component;
				Wizard.ShowDialog();
			}
		}

        /// <summary>
        /// Verb method to activate the QuickDesign environment
        /// </summary>
        public void QuickDesign(object o, EventArgs e)
        {
            ChartDesignerDialogProxy chartDesigner = null;

            try
            {
                // The dialog type is loaded from a separate design assembly through the proxy;
                // load failures surface through Error and Message, which are checked below.
                chartDesigner = new ChartDesignerDialogProxy("Infragistics.UltraChart.v5.1.Design, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", new Type[] { typeof(UltraChart), typeof(ControlDesigner), typeof(string) }, new object[] { this.Component as UltraChart, this, SR.GetString("KW_Chart") });

                if (chartDesigner != null && !chartDesigner.Error)
                {
                    System.Windows.Forms.Design.IUIService uis = this.GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;

                    // Showing through IUIService lets the designer host own the dialog; without
                    // that service the proxy shows it directly.
                    if (uis != null)
                    {
                        uis.ShowDialog((System.Windows.Forms.Form)chartDesigner.Instance);
                    }
                    else
                    {
                        chartDesigner.ShowDialog();
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(SR.GetString("Message_5959"), chartDesigner.Message));
                }
            }
            finally
            {
                // Only a successfully created dialog is disposed; the finally block also runs when
                // the proxy constructor throws, with chartDesigner still null.
                if (chartDesigner != null && !chartDesigner.Error)
                {
                    chartDesigner.Dispose();
                }
                chartDesigner = null;
            }
        }

        /// <summary>
        /// Verb method to activate the ChartWizard
        /// </summary>
        public void VerbChartWiz(object o, EventArgs e)
		{
			ChartWiz = new ChartWizardProxy("Infragistics.UltraChart.v5.1.Design, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb");

            if (ChartWiz != null && !ChartWiz.Error)
            {
                ChartWiz.ShowDialog(this.Component as IChartComponent);
            }
            else
            {
                // A failed load is reported with the proxy's own message inserted into the
                // localized text.
                MessageBox.Show(string.Format(SR.GetString("Message_4949"), ChartWiz.Message));
            }
		}

		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				// The collection is rebuilt on every read, so the Intellisense verb's Checked
				// state is recomputed each time from whether the helper sees the namespace
				// attribute.
				DesignerVerbCollection  verbsCol = new DesignerVerbCollection();
				verbsCol.AddRange(base.Verbs);
                verbsCol.Add(new DesignerVerb(SR.GetString("Verb_ChartWizard"), new EventHandler(this.VerbChartWiz)));
                verbsCol.Add(new DesignerVerb(SR.GetString("Verb_QuickDesign"), new EventHandler(this.QuickDesign)));

                // Same lazy helper creation as in GetDesignTimeHtml; whichever runs first creates
                // the shared instance.
                if (helper == null)
                {
                    System.Web.UI.Design.IWebFormReferenceManager iWFRM = this.GetService(typeof(System.Web.UI.Design.IWebFormReferenceManager)) as System.Web.UI.Design.IWebFormReferenceManager;
                    this.helper = new DesignHelperProxy("Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "Infragistics.WebUI.Design.DesignerHelper", "GetIntegrationHelper", new Type[] { typeof(System.Web.UI.Design.ControlDesigner), typeof(System.Web.UI.Design.IWebFormReferenceManager) }, new object[] { this, iWFRM });
                }

                DesignerVerb dv = new DesignerVerb(SR.GetString("Verb_Intellisense"), new EventHandler(this.OnEnableIntellisenseClick));
                // Shown unchecked when the helper failed to load.
                dv.Checked = helper != null && !helper.Error && helper.IsXMLNSAttributePresent;
                verbsCol.Add(dv);                
                verbsCol.Add(new DesignerVerb(SR.GetString("Verb_ImageCreate"), new EventHandler(this.ReCreateImages)));

                verbsCol.Add(new DesignerVerb(SR.GetString("SR_ABOUT"), new EventHandler(ShowAboutBox)));
            

				return verbsCol;
			}
		}

        private void ShowAboutBox(object sender, EventArgs e)
        {
            Infragistics.WebUI.Shared.IUltraLicensedComponent ctrl = this.Component as Infragistics.WebUI.Shared.IUltraLicensedComponent;
            if (ctrl != null)
            {
                AboutDialog about = new AboutDialog(ctrl);
                about.ShowDialog();
                about.Dispose();
            }
        }

        public void OnEnableIntellisenseClick(object sender, EventArgs e)
        {
            if (helper == null || helper.Error)
            {
                MessageBox.Show(string.Format(SR.GetString("Message_6060"), helper.Message));
                return;
            }

            DesignerVerb dcSender = null;

            if ((dcSender = (sender as DesignerVerb)) != null && helper != null && !helper.Error)
            {
                // The verb's check mark is flipped first, and its new state decides whether the
                // namespace tag is added or removed.
                dcSender.Checked = !dcSender.Checked;

                if (dcSender.Checked)
                {
                    helper.AddXMLNSTag();
                }
                else
                {
                    helper.RemoveXMLNSTag();
                }
            }
        }


		/// <summary>
		/// When the images folder is missing the user is asked to create it; answering No returns
		/// without writing images, otherwise SetupDirectories rewrites the scrollbar and crosshair
		/// files for the current settings.
		/// </summary>
		public void ReCreateImages(object o, EventArgs e)
		{
			UltraChart chart = (UltraChart)this.Component;
            string path = getActiveDocumentPath(chart);
            path += "/" + chart.ChartImagesPath;
            if (!Directory.Exists(path))
            {
                DialogResult dr = MessageBox.Show(SR.GetString("SR_2040"), SR.GetString("SR_2039"), MessageBoxButtons.YesNo);
                switch (dr)
                {
                    case DialogResult.Yes:
                        {
                            CreateImagesPath();
                            break;
                        }
                    case DialogResult.No:
                        {
                            return;
                        }
                }
            }
            SetupDirectories(chart);
		}

		#endregion Verbs & Integration

	}
	#endregion UltraWebChartDesigner
}
