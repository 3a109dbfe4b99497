using System;
using System.Xml;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Render.Svg
{
	/// <summary>
	/// Class is responsible for writing adding nodes to an xml document.
	/// </summary>
	public partial class SvgXml
	{

		/// <summary>
		/// Walks a dot-separated path below root, reusing or creating one "g" group per segment,
		/// then appends x to the deepest group. A null root, null path or empty path adds nothing.
		/// For "A.B" under an empty root, this builds g ID=A holding g ID=B holding x.
		/// </summary>
		internal void AddNode(XmlDocument doc, XmlElement root, string path, XmlElement x)
		{
			if (root != null && path != null && path.Length > 0)
			{
				string index = path;
				string[] astrIndex = index.Split( new char[] {'.'} );
				XmlElement focusedElement = root;

				if (astrIndex.Length > 0)
				{
					for (int i=0; i<astrIndex.Length; i++)
					{
						bool elementExists = false;

						// check to see element exists
						foreach (XmlElement node in focusedElement.ChildNodes)
						{
							// Exact match: a segment "Grid" matches only a child whose ID is
							// "Grid", never one whose ID is "GridLines".
							// Only the first match is followed.
							if (node.GetAttribute("ID") == astrIndex[i])
							{
								elementExists = true;
								focusedElement = node;
								break;
							}
						}

						// if not found create a parent node
						if (!elementExists)
						{
							// Missing groups are created on demand, so the same path called twice
							// shares one group chain rather than duplicating it.
							XmlElement parent = doc.CreateElement("g");
							parent.SetAttribute("ID", astrIndex[i]);

							focusedElement.AppendChild(parent);
							focusedElement = parent;
						}
					}

					// add the primitive to the graph
					focusedElement.AppendChild(x);
				}
			}
		}

		/// <summary>
		/// Creates an SVG document and stors it at a given path.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="scene"></param>
		/// <param name="height"></param>
		/// <param name="width"></param>
		public void CreateSvgDocument(string path, SceneGraph scene, int width, int height)
		{
			// create the document
			XmlTextWriter xmlTextWriter = new XmlTextWriter(System.IO.File.CreateText(path));
			// Indented output only affects layout of the file; the SVG content is identical either
			// way.
			xmlTextWriter.Formatting = Formatting.Indented;

			CreateSvgDocument(xmlTextWriter, scene, width, height);

			// Closing the writer flushes and releases the file created at path; if the inner call
			// throws, the file stays open.
			xmlTextWriter.Close();
		}

		/// <summary>
		/// Creates an SVG document from a scene graph converting it into the SVG format.
		/// The method creates the visual root node for the xml document that contains the
		/// SVG content.
		/// </summary>
		/// <param name="xmlTextWriter"></param>
		/// <param name="scene"></param>
		/// <param name="height"></param>
		/// <param name="width"></param>
		public void CreateSvgDocument(XmlTextWriter xmlTextWriter, SceneGraph scene, int width, int height)
		{
			// create an xml document
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement visualRoot = xmlDoc.CreateElement("svg");
			visualRoot.SetAttribute("width", width.ToString());
			visualRoot.SetAttribute("height", height.ToString());
			xmlDoc.AppendChild(visualRoot);

			// add filters, scripts
			AddShadowFilter(xmlDoc, visualRoot, "shadow1");
			AddTextureFilter(xmlDoc, visualRoot, "stone1");
			AddHighlightScript(xmlDoc, visualRoot, "yellow");
			Add3DFilter(xmlDoc, visualRoot, "3d1");

			RenderScene(scene, xmlDoc, visualRoot);

			// chart element
			UpdateAttribute(xmlDoc, "svg/g[@ID='Border']/g[@ID='Title']/g[@ID='Grid']/g[@ID='Chart']", "filter", "url(#shadow1)");

			// fill the text writer
			xmlDoc.WriteContentTo(xmlTextWriter);

		}

		/// <summary>
		/// Sets attribFind to attribUpdate on every node the XPath selects, creating the attribute
		/// where missing. No match leaves the document unchanged.
		/// </summary>
		internal void UpdateAttribute(XmlDocument doc, string xpath, string attribFind, string attribUpdate)
		{
			XmlNodeList nodes = doc.SelectNodes(xpath);

			if (nodes.Count > 0)
			{
				// update all the selected nodes
				foreach(XmlNode node in nodes)
				{
					XmlAttribute attrib = node.Attributes[attribFind];
					if (attrib == null)
					{
						attrib = doc.CreateAttribute(attribFind);
						node.Attributes.Append(attrib);
					}

					// set the style value
					attrib.Value = attribUpdate;
				}
			}
		}


		/// <summary>
		/// Blurs the shape's alpha by 4, offsets it 4 right and 4 down as a shadow, and merges it
		/// beneath the specular-lit graphic. The k2=1, k3=1 arithmetic composite adds the highlight
		/// onto the source colours.
		/// </summary>
		internal void Add3DFilter(XmlDocument doc, XmlElement root, string id)
		{
			XmlElement filter = doc.CreateElement("filter");
			filter.SetAttribute("id", id);
			filter.SetAttribute("filterUnits", "userSpaceOnUse");
			filter.SetAttribute("x", "0");
			filter.SetAttribute("y", "0");
			filter.InnerXml = @"
	    
		    <feGaussianBlur in='SourceAlpha' stdDeviation='4' result='blur'/>
	      		<feOffset in='blur' dx='4' dy='4' result='offsetBlur'/>
	      		<feSpecularLighting in='blur' surfaceScale='5' specularConstant='.75' 
				  		specularExponent='20' lighting-color='#bbbbbb'  
				  		result='specOut'>
				<fePointLight x='-5000' y='-10000' z='20000'/>
	      		</feSpecularLighting>
	      		<feComposite in='specOut' in2='SourceAlpha' operator='in' result='specOut'/>
	      		<feComposite in='SourceGraphic' in2='specOut' operator='arithmetic' 
			   		k1='0' k2='1' k3='1' k4='0' result='litPaint'/>
	      		<feMerge>
				<feMergeNode in='offsetBlur'/>
				<feMergeNode in='litPaint'/>
	      		</feMerge>
		 
			";
			// The ids "3d1", "stone1" and "shadow1" must stay unique in the document because
			// url(#id) references resolve by id.
			root.AppendChild(filter);
		}

		/// <summary>
		/// Adds a texture filter to the svg def
		/// </summary>
		/// <param name="root"></param>
		internal void AddTextureFilter(XmlDocument doc, XmlElement root, string id)
		{
			XmlElement filter = doc.CreateElement("filter");
			filter.SetAttribute("id", id);
			// Bounding-box units with a -50% origin and 200% size give a region twice the shape's
			// size, so the blur and 10-unit offset are not clipped at the shape's edges.
			filter.SetAttribute("filterUnits", "objectBoundingBox");
			filter.SetAttribute("x", "-50%");
			filter.SetAttribute("y", "-50%");
			filter.SetAttribute("width", "200%");
			filter.SetAttribute("height", "200%");

			// use inner xml as it easier to customize
			filter.InnerXml = @"
	    
		    <feTurbulence type='turbulence' baseFrequency='0.01' numOctaves='6' result='turbulence'/>
		    <feComposite in='turbulence' in2='SourceAlpha' operator='in' result='turbulence'/>
		    <feGaussianBlur in='SourceAlpha' stdDeviation='4' result='blur'/> 
		    <feComposite in='blur' in2='turbulence' operator='arithmetic' k1='0' k2='.375' k3='.625' k4='0' result='surface'/> 
		    <feOffset id='offset' in='blur' dx='10' dy='10' result='offsetBlurredAlpha'/> 
		    <feSpecularLighting in='surface' surfaceScale='8' specularConstant='.75' specularExponent='12' lightColor='yellow' result='specularOut'> 
		      <fePointLight id='ptLight' x='-5000' y='-10000' z='20000'/> 
		      </feSpecularLighting> 
		    <feComposite in='specularOut' in2='SourceAlpha' operator='in' result='specularOut'/> 
		    <feComposite in='SourceGraphic' in2='specularOut' operator='arithmetic' k1='0' k2='1' k3='1' k4='0' result='litPaint'/> 
		    <feMerge> 
		      <feMergeNode in='offsetBlurredAlpha'/> 
		      <feMergeNode in='litPaint'/> 
		    </feMerge> 
		 
			";
			root.AppendChild(filter);
		}


		/// <summary>
		/// Adds a shadow filter to the svg def.
		/// </summary>
		/// <param name="root"></param>
		internal void AddShadowFilter(XmlDocument doc, XmlElement root, string id)
		{
			XmlElement filter = doc.CreateElement("filter");
			filter.SetAttribute("id", id);
			filter.SetAttribute("filterUnits", "userSpaceOnUse");
			filter.SetAttribute("x", "0");
			filter.SetAttribute("y", "0");

			XmlElement blur = doc.CreateElement("feGaussianBlur");
			blur.SetAttribute("in", "SourceAlpha");
			blur.SetAttribute("stdDeviation", "4");
			blur.SetAttribute("result", "blur");


			XmlElement offset = doc.CreateElement("feOffset");
			offset.SetAttribute("in", "blur");
			offset.SetAttribute("dx", "4");
			offset.SetAttribute("dy", "4");
			offset.SetAttribute("result", "offsetBlur");

			filter.AppendChild(blur);
			filter.AppendChild(offset);
			// Merge order sets stacking: the offset blur is listed first so it is painted under
			// the original graphic.
			filter.AppendChild(CreateFeMerge(doc, new string[] {"offsetBlur", "SourceGraphic"}));
			root.AppendChild(filter);
		}

		/// <summary>
		/// Adds the highlight script to the desired node.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="root"></param>
		/// <param name="hilightColor"></param>
		internal void AddHighlightScript(XmlDocument doc, XmlElement root, string hilightColor)
		{
			XmlElement script = doc.CreateElement("script");
			script.SetAttribute("type", "text/ecmascript");

			// two functions needed for the hilight
			script.InnerXml = @"
	    
		    <![CDATA[
		    var oldColor = 'red';
		    function applyHighlight(evt) {
			      var item = evt.target;
				
				oldColor = item.getAttribute('fill');
				item.setAttribute('fill', '" + hilightColor + @"');
		    }
		    function removeHighlight(evt) {
			      var item = evt.target;
				item.setAttribute('fill', oldColor);
		    }
		    ]]>
		 
			";
			root.AppendChild(script);
		}

		/// <summary>
		/// A null or empty inputs array yields an feMerge with no children.
		/// </summary>
		internal XmlElement CreateFeMerge(XmlDocument doc, string[] inputs)
		{
			XmlElement merge = doc.CreateElement("feMerge");
			if (inputs != null && inputs.Length > 0)
			{
				for (int i=0; i<inputs.Length; i++)
				{
					XmlElement node = doc.CreateElement("feMergeNode");
					node.SetAttribute("in", inputs[i]);
					merge.AppendChild(node);
				}
			}
			return merge;
		}
	}
}
