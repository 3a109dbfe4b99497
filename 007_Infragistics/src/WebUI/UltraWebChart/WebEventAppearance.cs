using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.WebUI.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Service;
using Infragistics.UltraChart.Base.Service;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources.Appearance;




namespace Infragistics.WebUI.UltraWebChart
{
	/// <summary>
	/// Appearance class for embedding information needed to render the rich chart server controls
	/// </summary>
	public class WebEventAppearance:Infragistics.UltraChart.Resources.Appearance.ChartAppearance
	{
        /// <summary>
        /// Type name given to the Editor attributes below, so the design-time editor is loaded by
        /// name only when the designer asks for it; a change to this text has to match an assembly
        /// the designer can load.
        /// </summary>
        private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>
		/// Constructs a new WebEventAppearance
		/// </summary>
		public WebEventAppearance()
			:base()
		{
		}

		/// <summary>
		/// Every handler field starts as empty and its setter turns null into empty, so Length can
		/// be read on any of them without a null check; empty means no handler.
		/// </summary>
		private string OverListener = "";
		private string OutListener = "";
		private string ClickListener = "";
		private string DrilledDownListener = "";
		private string CrosshairMoveListener = "";
		private string HideCrosshairListener = "";
		private string ShowCrosshairListener = "";
		private string HideTooltipListener = "";
		private string ShowTooltipListener = "";
		private string ChartScrollListener = "";

		#region ClientOnMouseOver

		/// <summary>
		/// Specify client side event handler to be invoked when the mouse pointer is over a chart element
		/// </summary>		
		[DefaultValueAttribute("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]	
		[ClientSideEventArgumentsAttribute("this_ref, row, column, value, row_label, column_label, evt_type, layer_id")]		
		[LocalizedDescription("SR_147")]
		public string ClientOnMouseOver
		{
			get
			{
				return OverListener;
			}

			set
			{
				// Null becomes empty so the field never holds null, which the ShouldSerialize
				// methods and ToString rely on.
				if (value == null) value = "";
				OverListener = value;						
			}
		}

		/// <summary>
		/// Found by name by the designer's serialization; a handler is written only when it is
		/// non-empty, which agrees with the DefaultValue of "".
		/// </summary>
		protected bool ShouldSerializeClientOnMouseOver() 
		{
			return (OverListener.Length > 0);
		}

		/// <summary>
		/// Found by name by the property grid's Reset command; it puts the property back to the
		/// empty default that DefaultValue declares.
		/// </summary>
		public void ResetClientOnMouseOver() 
		{
			OverListener = "";
		}
		#endregion

		#region ClientOnMouseOut

		/// <summary>
		/// Specify client side event handler to be invoked when the mouse pointer leaves a chart element
		/// </summary>
		[DefaultValueAttribute("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[ClientSideEventArgumentsAttribute("this_ref, row, column, value, row_label, column_label, evt_type, layer_id")]
		[LocalizedDescription("SR_147")]
		public string ClientOnMouseOut
		{
			get
			{
				return OutListener;
			}

			set
			{
				// Same rule as ClientOnMouseOver: null is stored as empty.
				if (value == null) value = "";
				OutListener = value;						
			}
		}

		protected bool ShouldSerializeClientOnMouseOut() 
		{
			return (OutListener.Length > 0);
		}

		public void ResetClientOnMouseOut() 
		{
			OutListener = "";
		}

		#endregion

		#region ClientOnMouseClick 

		/// <summary>
		/// Specify client side event handler to be invoked when the user clicks a chart element
		/// </summary>
		[DefaultValueAttribute("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[ClientSideEventArgumentsAttribute("this_ref, row, column, value, row_label, column_label, evt_type, layer_id")]
		[LocalizedDescription("SR_147")]
		public string ClientOnMouseClick
		{
			get
			{
				return ClickListener;
			}

			set
			{
				// Same rule as ClientOnMouseOver: null is stored as empty.
				if (value == null) value = "";
				ClickListener = value;						
			}
		}

		protected bool ShouldSerializeClientOnMouseClick() 
		{
			return (ClickListener.Length > 0);
		}

		public void ResetClientOnMouseClick() 
		{
			ClickListener = "";
		}

		#endregion

		#region ClientOnDrilledDown 

		/// <summary>
		/// Specify client side event handler to be invoked after the chart drilled down to data from graphical element.
		/// </summary>
		[DefaultValueAttribute("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[ClientSideEventArgumentsAttribute("this_ref, row, column, value, row_label, column_label, evt_type, layer_id")]
		[LocalizedDescription("SR_147")]
		public string ClientOnDrilledDown
		{
			get
			{
				return DrilledDownListener;
			}

			set
			{
				// Same rule as ClientOnMouseOver: null is stored as empty.
				if (value == null) value = "";
				DrilledDownListener = value;						
			}
		}

		protected bool ShouldSerializeClientOnDrilledDown() 
		{
			return (DrilledDownListener.Length > 0);
		}

		public void ResetClientOnDrilledDown() 
		{
			DrilledDownListener = "";
		}

		#endregion

		/// <summary>
		/// Summarizes the event handlers for this event appearance
		/// </summary>
		/// <returns>A string that summarizes the event handlers for this event appearance</returns>
		public override string ToString() 
		{
			// Only the over, out and click handlers appear in the summary; the drill-down,
			// tooltip, crosshair and scroll handlers are left out even when they are set.
			string s = "";
			// Each set handler adds a name and a trailing space, for example "OVER(f) CLICK(g) "
			// when only over and click are set.
			s += (OverListener.Length > 0) ? "OVER(" + OverListener + ") " : "";
			s += (OutListener.Length > 0) ? "OUT(" + OutListener + ") " : "";
			s += (ClickListener.Length > 0) ? "CLICK(" + ClickListener + ") " : "";

			// When none of the three handlers is set the text would be empty, so a localized
			// resource string is shown in its place.
			if (s.Length < 1)
			{
				s += SR.GetString("SR_3");
			}

			return s;
		}

        #region ClientOnShowTooltip

        /// <summary>
        /// Specify client side event handler to be invoked when chart tooltip shown
        /// </summary>
        [DefaultValueAttribute("")]
        [NotifyParentProperty(true)]		
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]	
        [ClientSideEventArgumentsAttribute("text, tooltip_ref")]
        [LocalizedDescription("SR_147")]
        public string ClientOnShowTooltip
        {
            get
            {
                return ShowTooltipListener;
            }

            set
            {
                // Same rule as ClientOnMouseOver: null is stored as empty.
                if (value == null) value = "";
                ShowTooltipListener = value;						
            }
        }

        protected bool ShouldSerializeClientOnShowTooltip() 
        {
            return (ShowTooltipListener.Length > 0);
        }

        public void ResetClientOnShowTooltip() 
        {
            ShowTooltipListener = "";
        }
        #endregion

        #region ClientOnHideTooltip

        /// <summary>
        /// Specify client side event handler to be invoked when chart tooltip hidden
        /// </summary>
        [DefaultValueAttribute("")]
        [NotifyParentProperty(true)]		
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]	
        [ClientSideEventArgumentsAttribute("text, tooltip_ref")]			
        [LocalizedDescription("SR_147")]
        public string ClientOnHideTooltip
        {
            get
            {
                return HideTooltipListener;
            }

            set
            {
                // Same rule as ClientOnMouseOver: null is stored as empty.
                if (value == null) value = "";
                HideTooltipListener = value;						
            }
        }

        protected bool ShouldSerializeClientOnHideTooltip() 
        {
            return (HideTooltipListener.Length > 0);
        }

        public void ResetClientOnHideTooltip() 
        {
            HideTooltipListener = "";
        }
        #endregion

        #region ClientOnShowCrosshair

        /// <summary>
        /// Specify client side event handler to be invoked when chart crosshair shows up
        /// </summary>
        [DefaultValueAttribute("")]
        [NotifyParentProperty(true)]		
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArgumentsAttribute("x, y")]
        [LocalizedDescription("SR_147")]
        public string ClientOnShowCrosshair
        {
            get
            {
                return ShowCrosshairListener;
            }

            set
            {
                // Same rule as ClientOnMouseOver: null is stored as empty.
                if (value == null) value = "";
                ShowCrosshairListener = value;						
            }
        }

        protected bool ShouldSerializeClientOnShowCrosshair() 
        {
            return (ShowCrosshairListener.Length > 0);
        }

        public void ResetClientOnShowCrosshair() 
        {
            ShowCrosshairListener = "";
        }
        #endregion

        #region ClientOnHideCrosshair

        /// <summary>
        /// Specify client side event handler to be invoked when chart crosshair hides
        /// </summary>
        [DefaultValueAttribute("")]
        [NotifyParentProperty(true)]		
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArgumentsAttribute("x, y")]
        [LocalizedDescription("SR_147")]
        public string ClientOnHideCrosshair
        {
            get
            {
                return HideCrosshairListener;
            }

            set
            {
                // Same rule as ClientOnMouseOver: null is stored as empty.
                if (value == null) value = "";
                HideCrosshairListener = value;						
            }
        }

        protected bool ShouldSerializeClientOnHideCrosshair() 
        {
            return (HideCrosshairListener.Length > 0);
        }

        public void ResetClientOnHideCrosshair() 
        {
            HideCrosshairListener = "";
        }
        #endregion

        #region ClientOnCrosshairMove

        /// <summary>
        /// Specify client side event handler to be invoked when chart crosshair moves
        /// </summary>
        [DefaultValueAttribute("")]
        [NotifyParentProperty(true)]		
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArgumentsAttribute("x, y")]
        [LocalizedDescription("SR_147")]
        public string ClientOnCrosshairMove
        {
            get
            {
                return CrosshairMoveListener;
            }

            set
            {
                // Same rule as ClientOnMouseOver: null is stored as empty.
                if (value == null) value = "";
                CrosshairMoveListener = value;						
            }
        }

        protected bool ShouldSerializeClientOnCrosshairMove() 
        {
            return (CrosshairMoveListener.Length > 0);
        }

        public void ResetClientOnCrosshairMove() 
        {
            CrosshairMoveListener = "";
        }
        #endregion

        #region ClientOnChartScroll

        /// <summary>
        /// Specify client side event handler to be invoked when chart scroll
        /// </summary>
        [DefaultValueAttribute("")]
        [NotifyParentProperty(true)]		
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArgumentsAttribute("oIGScrollBar")]
        [LocalizedDescription("SR_147")]
        public string ClientOnChartScroll
        {
            get
            {
                return ChartScrollListener;
            }

            set
            {
                // Same rule as ClientOnMouseOver: null is stored as empty.
                if (value == null) value = "";
                ChartScrollListener = value;						
            }
        }

        protected bool ShouldSerializeClientOnChartScroll() 
        {
            return (ChartScrollListener.Length > 0);
        }

        public void ResetClientOnChartScroll() 
        {
            ChartScrollListener = "";
        }

        #endregion

		/// <summary>
		/// returns true, if this object needs to be serialized.  otherwise, false.
		/// </summary>
		public bool ShouldSerialize()
		{
			// True as soon as any one of the ten handlers is non-empty; a handler added to this
			// class has to be added here too, or an object holding only that handler is not
			// serialized.
			return 
                                ShouldSerializeClientOnMouseClick() ||
                                ShouldSerializeClientOnMouseOut() ||
                                ShouldSerializeClientOnMouseOver() ||
                                ShouldSerializeClientOnChartScroll() ||
                                ShouldSerializeClientOnCrosshairMove() ||
                                ShouldSerializeClientOnDrilledDown() ||
                                ShouldSerializeClientOnHideTooltip() ||
                                ShouldSerializeClientOnHideCrosshair() ||
                                ShouldSerializeClientOnShowCrosshair() ||
                                ShouldSerializeClientOnShowTooltip();
		}
	}
}
