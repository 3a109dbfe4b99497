using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.UI;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using Infragistics.WebUI.UltraWebChart; //added for 508 compliance edit.
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance
{
    //added for 508 compliance edit
    /// <summary>
    /// Chart Item Properties
    /// </summary>
    public class Section508ChartItems : ChartAppearance
    {
       
        /// <summary>
        /// Gets the Title Format String used when dynamically rendering the HTML Image Maps output &lt;map&gt;&lt;area/&gt;&lt;/map&gt; title attribute.
        /// The '%'following standard .NET parameters are translated into actual data values that it represents.
        /// '%1' - Value | '%3' - Axis_Name | '%4' - Group_Name | '%5' - Item_Name | '%2' - Item_Label 
        /// NOTE: Parameters must be uppercase characters
        /// </summary>
        [LocalizedDescription("SR_1044")]
        [NotifyParentProperty(true)][
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string TitleFormatString
        {
            get
            {
                return this._TitleFormatString;
            }
            set
            {
                this._TitleFormatString = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTitleFormatString()
        {
            // A null or empty format string counts as the default here, so only a non-empty title
            // is persisted.
            return ((this._TitleFormatString != null) && (this._TitleFormatString.Length > 0));
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTitleFormatString()
        {
            // Resetting clears the title to empty, which makes TitleAttribute emit nothing.
            this.TitleFormatString = "";
        }
        /// <summary>
        /// Gets or sets the Long Description URL to reference in &lt;img longdesc&gt; attribute in the HTML Image Maps output
        /// </summary>
        [LocalizedDescription("SR_1045")]
        [NotifyParentProperty(true)][
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string LongDescUrl
        {
            get
            {
                return this._LongDescUrl;
            }
            set
            {
                this._LongDescUrl = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLongDescUrl()
        {
            // Persisted whenever the value differs from DefaultConstants.DefLongDescUrl, including
            // when it was set to null or empty.
            return (this._LongDescUrl != DefaultConstants.DefLongDescUrl);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLongDescUrl()
        {
            // Reset restores the shared default rather than clearing, unlike the title format
            // string.
            this.LongDescUrl = DefaultConstants.DefLongDescUrl;
        }

        /// <summary>
        /// Gets the Alt Text Format String used when dynamically rendering the HTML Image Maps output &lt;map&gt;&lt;area/&gt;&lt;/map&gt; alt attribute.
        /// The '%'following standard .NET parameters are translated into actual data values that it represents.
        /// '%1' - Value | '%3' - Axis_Name | '%4' - Group_Name | '%5' - Item_Name | '%2' - Item_Label 
        /// NOTE: Parameters must be uppercase characters
        /// </summary>
        [PersistenceMode(PersistenceMode.Attribute)][
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("SR_1041")]
        [NotifyParentProperty(true)]
        public string AltTextFormatString
        {
            get
            {
                return this._altTextFormatString;
            }
            set
            {
                this._altTextFormatString = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAltTextFormatString()
        {
            // Compares through the property getter against the default alt format, so any other
            // value, even empty, is persisted.
            return (AltTextFormatString != DefaultConstants.DefAltFormatString);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAltTextFormatString()
        {
            this.AltTextFormatString = DefaultConstants.DefAltFormatString;
        }

        /// <summary>
        /// Clears all three item-level 508 strings. TitleFormatString is cleared to empty, while
        /// the other two go back to their defaults.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Reset()
        {
            this.ResetLongDescUrl();
            this.ResetTitleFormatString();
            this.ResetAltTextFormatString();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerialize()
        {
            // The item set is persisted if any one of its three strings differs from what its own
            // ShouldSerialize method treats as the default.
            return (this.ShouldSerializeLongDescUrl() || this.ShouldSerializeTitleFormatString() || this.ShouldSerializeAltTextFormatString());
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            return "508 attributes";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string TitleAttribute
        {
            // The leading and trailing spaces let the result be spliced between other attributes
            // without extra separators. The format string is inserted as is, so a double quote
            // inside it ends the attribute early.
            get
            {
                // Null and empty both yield an empty string, so no title attribute is written at
                // all.
                if (this._TitleFormatString == null || this._TitleFormatString.Length <= 0)
                {
                    return	"";
                }
                return	" title=\"" + this._TitleFormatString + "\" ";
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string LongDescAttribute
        {
            get
            {
                // Null and empty both yield an empty string, so the img tag gets no longdesc
                // attribute.
                if (this._LongDescUrl == null || this._LongDescUrl.Length <= 0)
                {
                    return	"";
                }
                return	" longdesc=\"" + this._LongDescUrl + "\" ";
            }
        }

        /// <summary>
        /// Used only to generate an output alt attribute in the HTML Image Maps
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string AltTextAttribute
        {
            get
            {
                // Empty yields no alt attribute. Unlike the title and longdesc attributes, this
                // result has a trailing space but no leading one, so the caller must supply the
                // separator before it.
                if (this.AltTextFormatString == null || this.AltTextFormatString.Length <= 0)
                {
                    return "";
                }
                return "alt=\"" + this.AltTextFormatString + "\" ";
            }
        }

        /// <summary>
        /// Field initializers give each new instance the shared defaults, which the ShouldSerialize
        /// methods above compare against.
        /// </summary>
        private string _TitleFormatString = DefaultConstants.DefTitleFormatString;
        private string _LongDescUrl = DefaultConstants.DefLongDescUrl;
        private string _altTextFormatString = DefaultConstants.DefAltFormatString;
    }

    //added for 508 compliance edit
    /// <summary>
    /// Chart Image Properties
    /// </summary>
    public class Section508ChartImage : Section508ChartItems
    {
        private string _scrollImageAltFormatString;

        /// <summary>
        /// Chart Image HTML Image Map Alternate Text (alt) Format String (ex. Value: %Value <b>: you can use HTML Tags too!</b>)
        /// <para/>'%1' - Value 
        /// <para/>'%3' - Axis_Name
        /// <para/>'%4' - Group_Name 
        /// <para/>'%5' - Item_Name
        /// <para/>'%2' - Item_Label
        /// </summary>
        [PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("SR_1041")]
        [NotifyParentProperty(true)]
        public string AltFormatString
        {
            get
            {
                return this._AltFormatString;
            }
            set
            {
                this._AltFormatString = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAltFormatString()
        {
            // Only a non-empty value is persisted, even though the field starts with
            // DefaultConstants.DefAltFormatString.
            return ((this._AltFormatString != null) && (this._AltFormatString.Length > 0));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAltFormatString()
        {
            // Reset sets empty rather than the initial default, so AltAttribute then writes
            // nothing.
            this.AltFormatString = "";
        }
        
        /// <summary>
        /// URL of the description link rendered beside the chart image
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_1042")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DescriptionLinkUrl
        {
            get
            {
                return this._DescriptionLinkUrl;
            }
            set
            {
                this._DescriptionLinkUrl = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDescriptionLinkUrl()
        {
            return ((this._DescriptionLinkUrl != null) && (this._DescriptionLinkUrl.Length > 0));
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDescriptionLinkUrl()
        {
            this.DescriptionLinkUrl = "";
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void Reset()
        {
            // The base fields are reset first, then the image-only fields, so every 508 string in
            // the image set returns to its reset value.
            base.Reset();
            this.ResetDescriptionLinkUrl();
            this.ResetAltFormatString();
            this.ResetScrollImageAltFormatString();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool ShouldSerialize()
        {
            return (
                base.ShouldSerialize() || 
                this.ShouldSerializeLongDescUrl() || 
                ShouldSerializeDescriptionLinkUrl()	||
                ShouldSerializeScrollImageAltFormatString() ||
                ShouldSerializeAltFormatString()
                );
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "508 attributes";
        }
        
        /// <summary>
        /// Alt text format string for the images used by the Scroll X and Scroll Y buttons
        /// </summary>
        [LocalizedDescription("SR_1043")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string ScrollImageAltFormatString
        {
            get
            {
                return this._scrollImageAltFormatString;
            }
            set
            {
                this._scrollImageAltFormatString = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeScrollImageAltFormatString()
        {
            return ((this.ScrollImageAltFormatString != null) && (this.ScrollImageAltFormatString.Length > 0));
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetScrollImageAltFormatString()
        {
            this.ScrollImageAltFormatString = "";
        }

        /// <summary>
        /// Used only to generate an output alt attribute in the HTML Image Maps
        /// </summary>
        internal string ScrollImageAltAttribute
        {
            get
            {
                // Null or empty means the scroll button images get no alt attribute. The result
                // has no leading space.
                if (this.ScrollImageAltFormatString == null || this.ScrollImageAltFormatString.Length <= 0)
                {
                    return "";
                }
                return "alt=\"" + this.ScrollImageAltFormatString + "\" ";
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string AltAttribute
        {
            get
            {
                // Returns an empty string for null or empty. Otherwise the attribute has spaces on
                // both sides, unlike AltTextAttribute.
                if (this._AltFormatString == null || this._AltFormatString.Length <= 0)
                {
                    return	"";
                }
                return	" alt=\"" + this._AltFormatString + "\" ";
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string DescriptionLinkTag
        {
            get
            {
                // With no URL, no link is rendered beside the image at all.
                if (this._DescriptionLinkUrl == null || this._DescriptionLinkUrl.Length <= 0)
                {
                    return	"";
                }
                // The link text is the single letter d, inserted with spaces on both sides. The
                // URL is inserted unencoded.
                return	" <a href=\"" + this._DescriptionLinkUrl + "\">d</a> ";
            }
        }

        private string _AltFormatString = DefaultConstants.DefAltFormatString;
        private string _DescriptionLinkUrl = DefaultConstants.DefDescriptionLinkUrl;
    }

    //added for 508 compliance edit
    /// <summary>
    /// Chart Miscellaneous 508 attributes
    /// </summary>
    public class Section508ChartMisc : ChartAppearance
    {
        private string _crossHairVerticalAltFormatString;
        private string _crossHairHorizontalAltFormatString;

        /// <summary>
        /// Gets or sets the CrossHair Vertical Alt Format String (ex. Value: %CROSSHAIR_VALUE <b>: you can use HTML Tags too!</b>)
        /// <para/>'%Click_URL' - URL from Tooltips |  '%CROSSHAIR_VALUE' - Value: <b>(ie: the current CrossHair value</b>) |
        /// <para/>{DP} Format Strings - if '%CROSSHAIR_VALUE' is a DateTime based then it will use the DateTime Mask, else it's numeric based then it will use the Number Format Mask.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("SR_1046")]
        public string CrossHairVerticalAltFormatString 
        {
            get
            {
                return this._crossHairVerticalAltFormatString;
            }
            set
            {
                this._crossHairVerticalAltFormatString = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCrossHairVerticalAltFormatString()
        {
            // Only a non-empty vertical crosshair format is persisted.
            return ((CrossHairVerticalAltFormatString != null) && (CrossHairVerticalAltFormatString.Length > 0));
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetCrossHairVerticalAltFormatString()
        {
            CrossHairVerticalAltFormatString = "";
        }

        /// <summary>
        /// Gets or sets the CrossHair Horizontal Alt Format String (ex. Value: %CROSSHAIR_VALUE <b>: you can use HTML Tags too!</b>)
        /// <para/>'%Click_URL' - URL from Tooltips |  '%CROSSHAIR_VALUE' - Value: <b>(ie: the current CrossHair value</b>) |
        /// <para/>{DP} Format Strings - if '%CROSSHAIR_VALUE' is a DateTime based then it will use the DateTime Mask, else it's numeric based then it will use the Number Format Mask.
        /// </summary>
        [LocalizedDescription("SR_1047")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string CrossHairHorizontalAltFormatString
        {
            get
            {
                return this._crossHairHorizontalAltFormatString;
            }
            set
            {
                this._crossHairHorizontalAltFormatString = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCrossHairHorizontalAltFormatString()
        {
            return ((CrossHairHorizontalAltFormatString != null) && (CrossHairHorizontalAltFormatString.Length > 0));
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetCrossHairHorizontalAltFormatString()
        {
            CrossHairHorizontalAltFormatString = "";
        }
        
        internal string CrossHairHorizontalAltAttribute
        {
            get
            {
                // Null or empty means no alt attribute for the horizontal crosshair image. The
                // result has a trailing space only.
                if (CrossHairHorizontalAltFormatString == null || CrossHairHorizontalAltFormatString.Length <= 0)
                {
                    return "";
                }
                return "alt=\"" + CrossHairHorizontalAltFormatString + "\" ";
            }
        }
        
        internal string CrossHairVerticalAltAttribute
        {
            get
            {
                // Same rule as the horizontal attribute: empty input produces no alt attribute.
                if (CrossHairVerticalAltFormatString == null || CrossHairVerticalAltFormatString.Length <= 0)
                {
                    return "";
                }
                return "alt=\"" + CrossHairVerticalAltFormatString + "\" ";
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Reset()
        {
            this.ResetCrossHairHorizontalAltFormatString();
            this.ResetCrossHairVerticalAltFormatString();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerialize()
        {
            return (ShouldSerializeCrossHairHorizontalAltFormatString() || ShouldSerializeCrossHairVerticalAltFormatString());
        }
    }

    /// <summary>
    /// 508 Attributes used in the chart HTML Image Maps
    /// </summary>
    public class Section508WebAppearance : ChartAppearance
    {
        /// <summary>
        /// Section 508 attribute set for Chart Items width in the HTML Image Maps
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_1048")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Section508ChartItems ChartItems
        {
            get
            {
                return this._ChartItems;
            }
            set
            {
                this._ChartItems = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChartItems()
        {
            // Dereferences the field directly. If ChartItems has been set to null, serializing
            // throws NullReferenceException.
            return this._ChartItems.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChartItems()
        {
            this.ChartItems.Reset();
        }

        /// <summary>
        /// Section 508 attribute set for the actual attributes defined in the Chart &lt;img&gt; tag
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_1049")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Section508ChartImage ChartImage
        {
            get
            {
                return this._ChartImage;
            }
            set
            {
                this._ChartImage = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChartImage()
        {
            // Same rule as ChartItems: a null ChartImage throws here.
            return this._ChartImage.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChartImage()
        {
            this.ChartImage.Reset();
        }

        /// <summary>
        /// Section 508 Miscelaneous attributes (CrossHair, Ect)
        /// </summary>
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [LocalizedDescription("SR_1050")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Section508ChartMisc ChartMisc
        {
            get
            {
                return this._chartMisc;
            }
            set
            {
                this._chartMisc = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChartMisc()
        {
            return this.ChartMisc.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChartMisc()
        {
            this.ChartMisc.Reset();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerialize()
        {
            // The parent is persisted if any child set has a non-default value.
            return (this._ChartImage.ShouldSerialize() || this._ChartItems.ShouldSerialize() || this.ChartMisc.ShouldSerialize());
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Reset()
        {
            // Resets each child in place. Replacing the child objects would break the designer's
            // references to them.
            this._ChartImage.Reset();
            this._ChartItems.Reset();
            this.ChartMisc.Reset();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "Assistive Properties";
        }

        /// <summary>
        /// Each appearance owns its own child instances, so the sets are never shared between
        /// charts.
        /// </summary>
        private Section508ChartItems _ChartItems = new Section508ChartItems();
        private Section508ChartImage _ChartImage = new Section508ChartImage();
        private Section508ChartMisc _chartMisc = new Section508ChartMisc();
    }
}
