// Stand-in for the renderers of the tree and menu controls (vendored library, source not present; its
// client scripts do not ship either). They write the tree and the menu as plain HTML: a tree node is a
// line with an expander, an optional check box, its image and its text; its children follow, indented,
// when it is expanded. The expander posts back "<node id>:Expand", "Collapse" or, for a node whose
// children come on demand, "DemandLoad"; before that it records the node's expanded state in the hidden
// field the tree reads back as client state (<WebTree><Nodes><id Expanded="true"/>...). A node's text
// posts back "<node id>:Clicked" when the page handles clicks, or links to its TargetUrl. The menu is a
// list of lists; sub-menus open on hover through CSS, and items post back "<item id>:MenuClick".
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;

	internal abstract class NavRendererBase : RendererBase
	{
		protected RenderProps rp;

		protected NavRendererBase(RenderProps rp)
		{
			this.rp = rp;
			Indentation = rp.Indentation;
		}

		public void Render(HtmlTextWriter output)
		{
			o = output;
			Write();
			o.Flush();
		}

		protected abstract void Write();

		public abstract string RenderStyleClasses();

		public virtual string RenderGeneralJavaScript()
		{
			return string.Empty;
		}

		public virtual string RenderSpecificJavaScript()
		{
			return string.Empty;
		}

		protected string rule(string selector, Style style)
		{
			if (style == null || style.IsEmpty())
				return string.Empty;
			return selector + " {" + writeStyles(style, " ", rp.ImageDirectory) + "}\r\n";
		}

		protected static string enc(string s)
		{
			return HttpUtility.HtmlAttributeEncode(s);
		}

		protected string postBack(string argument)
		{
			if (rp.owner == null || rp.owner.Page == null)
				return string.Empty;
			return rp.owner.Page.ClientScript.GetPostBackEventReference(rp.owner, argument);
		}

		protected string link(string script)
		{
			return script.Length == 0 ? "#" : enc("javascript:" + script);
		}

		/// <summary>
		/// The outer element's class and inline style: the control's style, position and CSS class.
		/// </summary>
		protected string outerAttributes(string islandClass)
		{
			StringBuilder style = new StringBuilder(rp.Style.GetStyleAttributes(rp.owner).Value);
			if (rp.Style.BackgroundImage.Length > 0)
				style.Append("background-image:url(" + rp.Style.BackgroundImage + ");");
			if (rp.Position != null)
				style.Append("position:" + rp.Position + ";");
			if (rp.Left != null)
				style.Append("left:" + rp.Left + ";");
			if (rp.Top != null)
				style.Append("top:" + rp.Top + ";");
			if (!rp.Visible)
				style.Append("display:none;");
			string css = (rp.CssClass + " " + islandClass).Trim();
			return " class=\"" + enc(css) + "\" style=\"" + enc(style.ToString()) + "\"";
		}
	}

	internal class RenderTree : NavRendererBase
	{
		public RenderTree(RenderProps rp) : base(rp)
		{
		}

		string stateID
		{
			get { return rp.Name + "_state"; }
		}

		public override string RenderStyleClasses()
		{
			string n = "." + rp.Name;
			TreeProps t = rp.TreeProps;
			return "<style type=\"text/css\">\r\n" + rule(n + "Island", t.IslandStyle) + rule(n + "N", t.NodeStyle)
				+ rule(n + "Root", t.RootNodeStyle) + rule(n + "Parent", t.ParentNodeStyle) + rule(n + "Leaf", t.LeafNodeStyle)
				+ rule(n + "Sel", t.SelectedNodeStyle) + rule(n + "N:hover", t.HoverNodeStyle) + rule(n + "Dis", t.DisabledStyle)
				+ "</style>\r\n";
		}

		/// <summary>
		/// Sets a node's Expanded entry in the client state of the hidden field.
		/// </summary>
		public override string RenderGeneralJavaScript()
		{
			return "<script type=\"text/javascript\">\r\n"
				+ "function igtree_state(f,n,v){var h=document.getElementById(f);var s=unescape(h.value);"
				+ "var e='<'+n+' Expanded=\"'+v+'\"/>';var p=s.indexOf('<'+n+' ');"
				+ "if(p>=0)s=s.substring(0,p)+e+s.substring(s.indexOf('/>',p)+2);else s=s.replace('</Nodes>',e+'</Nodes>');"
				+ "h.value=escape(s);}\r\n</script>\r\n";
		}

		protected override void Write()
		{
			StringBuilder state = new StringBuilder("<WebTree><Nodes>");
			expandedState(rp.Nodes, state);
			state.Append("</Nodes></WebTree>");
			wl("<div id=\"T_" + rp.Name + "\"" + outerAttributes(rp.Name + "Island") + ">");
			indent();
			iw("<input type=\"hidden\" name=\"" + enc(rp.UniqueID) + "\" id=\"" + stateID + "\" value=\"" + enc(state.ToString()) + "\" />");
			wl();
			writeNodes(rp.Nodes, 0);
			outdent();
			wl("</div>");
		}

		void expandedState(Nodes nodes, StringBuilder state)
		{
			foreach (Node node in nodes)
			{
				if (!node.Expanded)
					continue;
				state.Append("<" + node.GetIdString() + " Expanded=\"true\"/>");
				expandedState(node.Nodes, state);
			}
		}

		void writeNodes(Nodes nodes, int level)
		{
			foreach (Node node in nodes)
			{
				writeNode(node, level);
				if (node.Expanded && node.HasChildren)
					writeNodes(node.Nodes, level + 1);
			}
		}

		void writeNode(Node node, int level)
		{
			string id = node.GetIdString();
			string n = rp.Name;
			string css = n + "N " + n + (level == 0 ? "Root" : node.HasChildren ? "Parent" : "Leaf");
			if (node == rp.SelectedNode)
				css += " " + n + "Sel";
			if (!rp.Enabled)
				css += " " + n + "Dis";
			iw("<div id=\"" + id + "\" class=\"" + css + "\" style=\"" + writeMargin(level) + "white-space:nowrap;\">");

			if (rp.Expandable && (node.HasChildren || node.ShowExpand))
			{
				string action = node.Expanded ? "Collapse" : node.HasChildren || rp.LoadOnDemand != LoadOnDemand.Manual ? "Expand" : "DemandLoad";
				string script = postBack(id + ":" + action);
				if (script.Length > 0)
					script = "igtree_state('" + stateID + "','" + id + "','" + (node.Expanded ? "false" : "true") + "');" + script;
				w("<a href=\"" + link(script) + "\" style=\"text-decoration:none;font-family:monospace\">" + (node.Expanded ? "[-]" : "[+]") + "</a> ");
			}
			else
				w("<span style=\"font-family:monospace\">&nbsp;&nbsp;&nbsp;</span> ");

			if (rp.CheckBoxes)
				w("<input type=\"checkbox\"" + (node.Checked ? " checked=\"checked\"" : "") + " onclick=\"" + enc(postBack(id + ":" + (node.Checked ? "Unchecked" : "Checked"))) + "\" /> ");

			string image = node.ImageUrl.Length > 0 ? node.ImageUrl : level == 0 && rp.RootNodeImageUrl.Length > 0 ? rp.RootNodeImageUrl
				: node.HasChildren && rp.ParentNodeImageUrl.Length > 0 ? rp.ParentNodeImageUrl : !node.HasChildren && rp.LeafNodeImageUrl.Length > 0 ? rp.LeafNodeImageUrl : rp.DefaultImage;
			if (image.Length > 0)
				w("<img src=\"" + enc(rp.owner == null ? image : rp.owner.ResolveUrl(image)) + "\" alt=\"\" border=\"0\" /> ");

			string title = node.Title.Length > 0 ? " title=\"" + enc(node.Title) + "\"" : string.Empty;
			string text = HttpUtility.HtmlEncode(node.Text);
			string targetUrl = node.TargetUrl.Length > 0 ? node.TargetUrl : rp.TargetUrl;
			string targetFrame = node.TargetFrame.Length > 0 ? node.TargetFrame : rp.TargetFrame;
			if (rp.Enabled && targetUrl.Length > 0)
				w("<a href=\"" + enc(targetUrl) + "\"" + (targetFrame.Length > 0 ? " target=\"" + enc(targetFrame) + "\"" : "") + title + ">" + text + "</a>");
			else if (rp.Enabled && rp.FireNodeClickedEvent)
				w("<a href=\"" + link(postBack(id + ":Clicked")) + "\"" + title + ">" + text + "</a>");
			else
				w("<span" + title + ">" + text + "</span>");
			wl("</div>");
		}
	}

	/// <summary>
	/// This class adds nothing to RenderTree, so the up-level tree here also posts back for every
	/// expand and collapse. The library's DHTML tree expands and collapses nodes on the client with
	/// its script.
	/// </summary>
	internal class RenderDhtmlTree : RenderTree
	{
		public RenderDhtmlTree(RenderProps rp) : base(rp)
		{
		}
	}

	internal class RenderDownLevelTree : RenderTree
	{
		public RenderDownLevelTree(RenderProps rp) : base(rp)
		{
		}
	}

	internal class RenderDownLevelClassicTree : RenderTree
	{
		public RenderDownLevelClassicTree(RenderProps rp) : base(rp)
		{
		}
	}

	internal class RenderMenu : NavRendererBase
	{
		public RenderMenu(RenderProps rp) : base(rp)
		{
		}

		bool horizontal
		{
			get { return rp.ProjectProps == null || rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu; }
		}

		public override string RenderStyleClasses()
		{
			string n = "." + rp.Name;
			MenuProps m = rp.MenuProps;
			return "<style type=\"text/css\">\r\n"
				+ n + "Island, " + n + "Island ul {list-style:none;margin:0;padding:0;}\r\n"
				+ n + "Island li {position:relative;" + (horizontal ? "display:inline-block;" : "") + "}\r\n"
				+ n + "Island li ul {display:none;position:absolute;left:" + (horizontal ? "0" : "100%") + ";top:" + (horizontal ? "100%" : "0") + ";z-index:100;}\r\n"
				+ n + "Island li li {display:block;}\r\n"
				+ n + "Island li li ul {left:100%;top:0;}\r\n"
				+ n + "Island li:hover > ul {display:block;}\r\n"
				+ rule(n + "Island", m.IslandStyle) + rule(n + "Island ul", m.IslandStyle) + rule(n + "I", m.ItemStyle)
				+ rule(n + "I:hover", m.HoverItemStyle) + rule(n + "Dis", m.DisabledStyle) + "</style>\r\n";
		}

		protected override void Write()
		{
			wl("<div id=\"M_" + rp.Name + "\"" + outerAttributes(string.Empty) + ">");
			indent();
			iw("<input type=\"hidden\" name=\"" + enc(rp.UniqueID) + "\" value=\"\" />");
			wl();
			writeItems(rp.Items, rp.Name + "Island");
			outdent();
			wl("</div>");
		}

		void writeItems(Items items, string css)
		{
			iw("<ul" + (css.Length > 0 ? " class=\"" + css + "\"" : "") + ">");
			wl();
			indent();
			foreach (Item item in items)
			{
				string id = item.GetIdString();
				iw("<li id=\"" + id + "\" class=\"" + rp.Name + "I" + (rp.Enabled ? "" : " " + rp.Name + "Dis") + "\">");
				if (rp.CheckBoxes)
					w("<a href=\"" + link(postBack(id + ":" + (item.Checked ? "Uncheck" : "Check"))) + "\" style=\"text-decoration:none\">" + (item.Checked ? "[x]" : "[ ]") + "</a> ");
				if (item.ImageUrl.Length > 0)
					w("<img src=\"" + enc(rp.owner == null ? item.ImageUrl : rp.owner.ResolveUrl(item.ImageUrl)) + "\" alt=\"\" border=\"0\" /> ");
				string text = HttpUtility.HtmlEncode(item.Text);
				string targetUrl = item.TargetUrl.Length > 0 ? item.TargetUrl : rp.TargetUrl;
				string targetFrame = item.TargetFrame.Length > 0 ? item.TargetFrame : rp.TargetFrame;
				if (rp.Enabled && targetUrl.Length > 0)
					w("<a href=\"" + enc(targetUrl) + "\"" + (targetFrame.Length > 0 ? " target=\"" + enc(targetFrame) + "\"" : "") + ">" + text + "</a>");
				else if (rp.Enabled && rp.FireMenuItemClickedEvent)
					w("<a href=\"" + link(postBack(id + ":MenuClick")) + "\">" + text + "</a>");
				else
					w("<span>" + text + "</span>");
				if (item.HasChildren)
				{
					wl();
					indent();
					writeItems(item.Items, string.Empty);
					outdent();
					iw("</li>");
				}
				else
					w("</li>");
				wl();
			}
			outdent();
			iw("</ul>");
			wl();
		}
	}

	/// <summary>
	/// This class adds nothing to RenderMenu, so sub-menus open only through the CSS hover rules.
	/// The library's DHTML menu opens them with its client script.
	/// </summary>
	internal class RenderDhtmlMenu : RenderMenu
	{
		public RenderDhtmlMenu(RenderProps rp) : base(rp)
		{
		}
	}

	internal class RenderDownLevelMenu : RenderMenu
	{
		public RenderDownLevelMenu(RenderProps rp) : base(rp)
		{
		}
	}
}
