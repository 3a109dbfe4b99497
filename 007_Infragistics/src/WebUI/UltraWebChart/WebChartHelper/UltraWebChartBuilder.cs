/*
 * Declares a ControlBuilder subclass; its only override passes every child tag lookup unchanged to
 * the base implementation.
 */
using System;
using System.Web.UI;
using System.Collections;

namespace Infragistics.WebUI.UltraWebChart.WebChartHelper
{
    public class UltraWebChartBuilder : ControlBuilder
     {
        public override Type GetChildControlType(string tagName, System.Collections.IDictionary attributes)
        {
            return base.GetChildControlType(tagName, attributes);
        }
     }
}
