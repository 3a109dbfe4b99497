/*
 * Turns a rendered chart's segments into an HTML client-side image map with script event hooks.
 * RenderChart reads each device segment, builds a polygon area from the segment's hull when its
 * dictionary primitive has Caps bit 1 set, orders the areas by z value and adds them to a CIMMap.
 * CIMMap and CIMShape extend HTMLTag, which is an ArrayList of child tags plus a Hashtable of
 * attributes; ToString walks this tree to produce markup. CIMMap.ToString also writes listener
 * script blocks through CIMEventDelegate and ScriptConstants, and points every area event at one
 * dispatch function. CIMTooltip writes a script snippet that styles a TOOLTIP element from a
 * tooltip appearance.
 */
using System;

using System.Drawing;


using Infragistics.UltraChart.Core;


using Infragistics.UltraChart.Core.Primitives;

using Infragistics.UltraChart.Core.Layers;



using Infragistics.UltraChart.Resources;

using Infragistics.UltraChart.Resources.Appearance;



namespace Infragistics.UltraChart.Render.ActiveImage {
	public class ActiveImageRender {
		/// <summary>
		/// zdepth, findex and shapes are parallel arrays indexed by segment position; RenderChart
		/// rebuilds them on every call and qs reorders only findex.
		/// </summary>
		private float[] zdepth;
		private int[] findex;
		private Object[] shapes;
		private IChartComponent  _Component;
		private ChartCore _Core;
		private Rectangle clipRect;
		/// <summary>
		/// clipRect and useClip are written by Draw; useClip starts false and becomes true only
		/// after Draw sees a clip with positive width and height.
		/// </summary>
		private bool useClip=false;

		public ActiveImageRender(IChartComponent component, ChartCore core) {
			_Component =component;
			_Core = core;
		}

		public void Draw(Core.Primitives.GraphicsContext gc) {
			// A reset request clears the flag first, so a reset with an empty clip leaves the old
			// rectangle stored but disabled, while a non-empty clip turns it back on in the same
			// call.
			if (gc.GetResetClip())
				this.useClip = false;
			Rectangle clip=gc.GetClipBounds();
			// if the width or height is less than 1, we'll disregard the use of the clip.
			if (clip.Width > 0 && clip.Height > 0)
			{
				this.clipRect = clip;
				this.useClip = true;
			}
		}

		public void RenderChart(IFGDevice3D device, CIMMap map, bool is3DChart, bool is508Compliant) {
			if (device == null || device.segments == null || device.segments.Length == 0) 
				return;
			// findex starts as the identity order (set per segment below), so the sort can reorder
			// indices without moving segments or shapes.
			zdepth=new float[device.segments.Length];
			findex=new int[device.segments.Length];
			shapes=new Object[device.segments.Length];
			Section508WebAppearance wap=(Section508WebAppearance)_Component.GetChartAppearance(ChartAppearanceTypes.Section508WebAppearance);
			for(int i=0;i<device.segments.Length;i++) {
				Object o=device.segments[i];
				Segment s=(Segment)o;
				// A null segment is skipped and its slots keep their default values; it produces
				// no area.
				if (s==null) continue;
				zdepth[i]=s.zValue;
				findex[i]=i;
				shapes[i]=null;
				// Dictionary slot 0 and any index at or past the dictionary length are excluded,
				// so such segments get no area.
				if (s.DictEntry>0 && s.DictEntry<device.dictionary.Length) {
					Object d=device.dictionary[s.DictEntry];
					Primitive prim;
					// Only primitives with bit 1 of Caps set get an image-map area; all others
					// keep a null shape.
					if (d is Primitive && (((int)((Primitive)d).Caps & 1)>0)) {
						PointF[] hull=device.getHull(s);
						if (hull!=null) {
							// Hull points are flattened into x,y pairs truncated to int, e.g.
							// (10.7,20.2),(30,40) gives 10,20,30,40.
							int[] coord=new int[hull.Length*2];
							for(int j=0;j<hull.Length*2;j+=2) {
								coord[j]=(int)hull[j/2].X;
								coord[j+1]=(int)hull[j/2].Y;
							}							
							CIMShape shape=new CIMShape(CIMShape.POLY);
							shape.setCoords(coord);
							shape.LayerID = ((Primitive)d).Layer.LayerID;
							shape.row=((Primitive)d).Row;
							shape.column=((Primitive)d).Column;
							shape.Value=(Primitive)d;
							prim=(Primitive)d;
							// The title and longdesc templates come from the Section 508
							// appearance, but they are filled in and attached only when
							// is508Compliant is set.
							string tip=wap.ChartItems.TitleFormatString;
							string longdesc=wap.ChartItems.LongDescUrl;
							if (is508Compliant) {
								// The environment keys are written before replaceKeywords so the
								// templates can refer to this primitive's row, column, chart and
								// value; each shape overwrites the previous shape's entries.
								_Core.Environment["DATA_ROW"]=prim.Row;
								_Core.Environment["DATA_COLUMN"]=prim.Column;
								_Core.Environment["CHART"]=prim.Chart;
								_Core.Environment["DATA_VALUE"]=prim.Value;
								
							tip=Core.Util.LabelFormatter.replaceKeywords(_Core.Environment,tip);
								longdesc=Core.Util.LabelFormatter.replaceKeywords(_Core.Environment,longdesc);
								// An empty result after substitution adds no attribute.
								if (tip.Length>0)
									shape.setAttribute("title",tip);
								if (longdesc.Length>0)
									shape.setAttribute("longdesc",longdesc);
							} 

							shapes[i]=shape;
						}
					}
				}
			}

			// After qs, findex lists segments by descending zValue; e.g. zValues 1,3,2 give findex
			// 1,2,0.
			qs(0, device.segments.Length-1);
			int start;
			int end;
			int step;
			// 3D charts add shapes from the largest zValue to the smallest and other charts from
			// the smallest to the largest; CIMMap.ToString later reverses the child list, so the
			// markup order is the opposite of this addition order.
			if (is3DChart) {
				start=0;
				end=device.segments.Length;
				step=1;
			}
			else {
				start=device.segments.Length-1;
				end=-1;
				step=-1;
			}
			for(int i=start; i!=end; i+=step) {
				int index=findex[i];
				if (shapes[index]!=null)
					map.Add(shapes[index]);
			}
			// Horizontal bar maps are re-sorted by primitive value with CIMShapeComparer and then
			// reversed, so the largest value comes first and the z order is replaced.
			if (_Core.ChartType==Infragistics.UltraChart.Shared.Styles.ChartType.HorizontalBar) {
				map.Sort(new CIMShapeComparer());
				map.Reverse();
			}
		}


		/// <summary>
		/// In-place quicksort of findex[left..right] that compares zdepth through the index, giving
		/// descending order; RenderChart's early return guarantees at least one element when it
		/// calls qs(0, Length-1).
		/// </summary>
		private void qs(int left, int right) {
			int i = left;
			int j = right;
			int tmp;
			// The pivot is the z value at the middle position of the range.
			float pivot = zdepth[findex[(left + right) / 2]];

			/* partition */
			while (i <= j)
			{
				// Each scan also stops at the range bounds, so it cannot leave the subarray even
				// when every value equals the pivot.
				while (zdepth[findex[i]] > pivot && i < right)
					i++;
				while (pivot > zdepth[findex[j]] && j > left)
					j--;
				// Elements that are out of place are swapped, and both cursors step past them so
				// the loop always advances.
				if (i <= j)
				{
					tmp = findex[i];
					findex[i] = findex[j];
					findex[j] = tmp;
					i++;
					j--;
				}
			}
			/* recursion */
			if (left < j)
				qs(left, j);
			// After partitioning, left..j holds values at or above the pivot and i..right values
			// at or below it; each side that still has more than one element is sorted
			// recursively.
			if (i < right)
				qs(i, right);
		}
	}
	
	public class CIMEventDelegate {
		/// <summary>
		/// The event constants are distinct bits, so they can be ORed into a mask such as the one
		/// CIMMap.setPVCEventMask stores; e.g. MOUSE_CLICKED|MOUSE_OVER is 5.
		/// </summary>
		public static readonly int MOUSE_OVER=1;
		public static readonly int MOUSE_OUT=2;
		public static readonly int MOUSE_CLICKED=4;
		public static readonly int DRILLED_DOWN=8;
		public static readonly int MOUSE_DOUBLECLICKED=16;

		private string m_URL="";
		private string m_code="";
		private string m_name="";
		private ScriptLanguage m_lang=ScriptLanguage.JavaScript;
		/// <summary>
		/// This default parameter list uses the same names as CIMMap's default argument list.
		/// </summary>
		private string m_funcArgs="this_ref, row, column, event_name";
		private string m_decl="";


		public CIMEventDelegate() {
			m_lang=ScriptLanguage.JavaScript;
		}

		public CIMEventDelegate(ScriptLanguage name) {
			m_lang=name;
		}

		public CIMEventDelegate(string name) {
			// This constructor keeps the JavaScript language from the field initializer.
			m_name=name;
		}

		public CIMEventDelegate(string name, ScriptLanguage language) {
			m_name=name;
			m_lang=language;
		}

		public string URL {
			get {
				return m_URL;
			}

			set {
				m_URL=value; 
			}
		}

		public Object Arguments {
			get {
				return m_funcArgs;
			}

			set {
				// A string is stored as given, and a string array is joined with commas, e.g.
				// {"a","b"} becomes "a,b"; element 0 is read first, so the array needs at least
				// one entry, and any other type leaves the value unchanged.
				if (value is string) 
					m_funcArgs=(string)value;
				else if (value is string[]) {
					m_funcArgs=((string[])value)[0];
					for(int i=1;i<((string[])value).Length;i++)
						m_funcArgs+=","+((string[])value)[i];
				}
			}
		}

		/// <summary>
		/// Get/Set the code for the listener
		/// </summary>
		public string Code {
			get {
				return m_code;
			}

			set {
				m_code=value; 
			}
		}

		/// <summary>
		/// Get/Set the language for the listener
		/// </summary>
		public ScriptLanguage Language {
			get {
				return m_lang;
			}

			set {
				m_lang=value;
			}
		}

		/// <summary>
		/// Get/Set the name of the event
		/// </summary>
		public string Name {
			get {
				return m_name;
			}

			set {
				m_name=value;
			}
		}

		/// <summary>
		/// Get/Set the VisualBasic PVCScriptEventDelegate declaration for passing events back to the client 
		/// </summary>
		public string DeclSpec {
			get {
				return m_decl;
			}

			set {
				m_decl=value;
			}
		}

		public override string ToString() {
			// Produces one complete script block: HTML comment markers around a script tag that
			// holds DeclSpec, a blank line, then a function called Name with Arguments as its
			// parameters and Code as its body; e.g. in JavaScript with Name f and arguments "a"
			// the header is "function f(a) {" and the footer "} // end function".
			ScriptConstants con=new ScriptConstants();
			con.Language=m_lang;
			string ret="<!-- "+con.getName()+" code for listener "+m_name+"  BEGIN -->\n";
			ret+=con.getTagBegin()+"\n";
			ret+=m_decl+"\n\n";
			ret+=con.getFuncOpen(m_name,m_funcArgs)+"\n";
			ret+=Code+"\n";
			ret+=con.getFuncClose()+"\n";
			ret+=con.getTagEnd()+"\n";
			ret+="<!-- "+con.getName()+" code for listener "+m_name+" END -->\n";
			return ret;
		}
	}

    /// <summary>
    /// Elementary HTML tag element 
    /// </summary>
    public class HTMLTag : System.Collections.ArrayList {
        /// <summary>
        /// HTML tag attribute=value storage
        /// </summary>
        System.Collections.Hashtable attrib;
        /// <summary>
        /// The HTML tag type, e.g. area, img or body
        /// </summary>
        string tagName = "pvtag";
            /// <summary>
            /// Constructs an empty untyped HTML tag
            /// </summary>
            public HTMLTag()
            {
                attrib = new System.Collections.Hashtable();
            }
        /// <summary>
        /// Module internal depth counter
        /// </summary>
        static int depth = 0;

        /// <summary>
        /// Constructs a typed HTML tag - the tag will still have no attributes
        /// </summary>
        public HTMLTag( string name ) {
            attrib = new System.Collections.Hashtable();
            tagName = name;
        }

        /// <summary>
        /// Constructs an untyped HTML tag with an elements array list
        /// </summary>
        public HTMLTag(System.Collections.ArrayList elements) {
            // The elements are copied one by one into this list; the passed list itself is not
            // kept.
            attrib = new System.Collections.Hashtable();
            for(int i=0; i<elements.Count; i++)
                Add(elements[i]);
        }

        /// <summary>
        /// Constructs an untyped HTML tag with a set of attributes
        /// </summary>
        public HTMLTag(System.Collections.Hashtable atrs ) {
            // The given table is kept by reference, so later changes made through either reference
            // show up in both.
            attrib = atrs;
        }

        /// <summary>
        /// Constructs a typed HTML tag with an element array list and attribute collection
        /// </summary>
        public HTMLTag(string name, System.Collections.Hashtable atrs, System.Collections.ArrayList elements) {
            attrib = new System.Collections.Hashtable();
            tagName = name;
            attrib = atrs;
            for(int i=0; i<elements.Count; i++)
                Add(elements[i]);
        }

        /// <summary>
        /// Override the ToString method to provide an HTML version of itself	
        /// </summary>
        public override string ToString() {
            // Writes "<name key="value" ...>", then each child's text, then a closing tag; values
            // are HTML-encoded but keys are not, and attribute order follows Hashtable enumeration
            // rather than insertion order.
            string html = "<" + tagName + "";

            if( attrib != null ) {
                System.Collections.IDictionaryEnumerator ie = attrib.GetEnumerator();
                object key=null;
                while (ie.MoveNext()) {
                    key=ie.Key;
                    html+=" "+key+"=\""+System.Web.HttpUtility.HtmlEncode(Convert.ToString(ie.Value))+"\"";
                }
                html+=">\n";
                for(int i=0; i<Count; i++) {
                        // depth is static and shared by every HTMLTag; it is raised around each
                        // child's ToString so nested children get more tabs, e.g. a map with one
                        // area child yields "<map ...>\n\t<area ...>\n</map>\n".
                        depth++;
                        for(int k=0;k<depth;k++)
                        html+="\t";
                    html+=this[i].ToString(); 
                    depth--;
                }
            }
                    for(int k=0;k<depth-1;k++)
                    html+="\t";
                // Tag names found in ScriptConstants.excludeEndTags, compared case-insensitively,
                // get no closing tag, so areas are written as bare start tags.
                if (!ScriptConstants.excludeEndTag(tagName))
                html+="</"+tagName+">\n";
                return html;
        }

        public string getName() {
            return tagName;
        }

        public void setName(string name) {
            tagName=name;
        }

        public void removeAttribute(Object name) {
            attrib.Remove(name);
        }

        public void setAttribute(Object name, Object value) {
            attrib[name]=value;
        }

        public Object getAttribute(Object name) {
            return attrib[name];
        }

        public void setAttributes(string[] attribs) {
            // Reads name/value pairs and ignores a trailing unpaired entry; Hashtable.Add throws
            // if a name is already present, whereas setAttribute overwrites it.
            for(int i=0; i<attribs.Length-1;i+=2)
                attrib.Add(attribs[i],attribs[i+1]);
        }

        public void setAttributes(System.Collections.Hashtable attribs) {
            // The given table replaces the current one by reference.
            attrib = attribs;
        }

        public System.Collections.Hashtable getAttributes() {
            return attrib;
        }

        public void clearAttributes() {
            attrib.Clear();
        }

        public override void Clear() {
            base.Clear();
        }
    }

    /// <summary>
    /// Client-side image map for PlotVector charts
    /// </summary>
    public class CIMMap : HTMLTag {
        private Infragistics.UltraChart.Data.IChartData data;
        private System.Collections.Hashtable environ;
        /// <summary>
        /// The set of listeners for this map
        /// </summary>
        public System.Collections.ArrayList Listener = new System.Collections.ArrayList();
        /// <summary>
        /// Additional AREA-formulating code after listeners
        /// </summary>
        public string CodeTrail="";
        /// <summary>
        /// The string containing the appropriately typed event declaration for passing details back to the client
        /// </summary>
        public string DeclSpec="";


        /// <summary>
        /// Constructs a typed image map
        /// </summary>
        public CIMMap() : base("map") {}

        public void setData (Infragistics.UltraChart.Data.IChartData dat) {
            data = dat;
        }

        public void setEnvironment (System.Collections.Hashtable environment ) {
            environ = environment;
        }

        //default: m_eventEnginePrefix="ulc"
        private string m_eventEnginePrefix="ulc";
        /// <summary>
        /// The prefix names the dispatch function written by ToString; the default "ulc" gives
        /// "ulc_pRcEv".
        /// </summary>
        public void setEnginePrefix( string pre ) {
            m_eventEnginePrefix=pre;
        }

        public string getEnginePrefix() {
            return m_eventEnginePrefix;
        }

        //default: m_callbackLang=ScriptLanguage.JavaScript
        private ScriptLanguage m_callbackLang=ScriptLanguage.JavaScript;
        public void setClientSideCallbackLanguage( ScriptLanguage l ) {
            m_callbackLang=l;
        }

        public ScriptLanguage getClientSideCallbackLanguage() {
            return m_callbackLang;
        }

        /// <summary>
        /// determine whether or not to inject JavaScript listener code into the page
        /// </summary>
        public bool GenerateListenerCode {
            get {
                return m_generateListenerCode;
            }
            set {
                m_generateListenerCode=value;
            }
        }

        /// <summary>
        /// determine whether or not to inject client callback JavaScript into the page
        /// </summary>
        public bool ClientSide {
            get {
                return m_clientSide;
            }
            set {
                m_clientSide=value;
            }
        }

        public bool ServerSide {
            get {
                return m_serverSide;
            }
            set {
                m_serverSide=value;
            }
        }

        private bool m_generateListenerCode=true;
        private bool m_clientSide=true;
        private bool m_serverSide=false;

        /// <summary>
        /// set the event mask to indicate which events the server side can handle.
        /// </summary>
        public void setPVCEventMask(int evtM) {
            m_eventMask=evtM;
        }

        /// <summary>
        /// get the event mask
        /// </summary>
        public int getPVCEventMask() {
            return m_eventMask;
        }
        /// <summary>
        /// By default only onclick handlers are written on areas.
        /// </summary>
        private int m_eventMask=CIMEventDelegate.MOUSE_CLICKED;

        /// <summary>
        /// Provide an HTML version of itself	
        /// </summary>
        public override string ToString() {
            string retStr="";
            // The dispatch function's body calls every listener and then runs CodeTrail; the map's
            // onmousemove and each area's event attributes call it.
            CIMEventDelegate pvc = new CIMEventDelegate( m_eventEnginePrefix+"_pRcEv", m_callbackLang );
            pvc.Arguments=m_arguments;
            pvc.DeclSpec=DeclSpec;
            ScriptConstants SConst=new ScriptConstants(m_callbackLang);
            string funcArgs="";
            // Joins the argument names with commas ("this_ref,row,column,event_name" by default);
            // the last entry is read after the loop, so m_arguments needs at least one entry.
            for (int i=0;i<m_arguments.Length-1;i++)
                funcArgs+=m_arguments[i]+",";
            funcArgs+=m_arguments[m_arguments.Length-1];
            // With ClientSide false no script, onmousemove or area handlers are produced, and only
            // the reversed map markup is returned.
            if ( Listener != null && m_clientSide ) {
                if (m_callbackLang==ScriptLanguage.VBScript)
                    retStr+="\n<SCRIPT LANGUAGE=\"VBScript\">\n</SCRIPT>\n";
                System.Collections.Hashtable htable=new System.Collections.Hashtable();
                for (int i=0;i<Listener.Count;i++) {
                    // Listener entries have to be CIMEventDelegate instances or null; nulls are
                    // skipped.
                    CIMEventDelegate del=(CIMEventDelegate)Listener[i];
                    if (del != null) {
                        CIMEventDelegate listener = (CIMEventDelegate)del;
                        if (htable[listener.Language]!=null) 
                            ((System.Collections.ArrayList)htable[listener.Language]).Add(listener);
                        else {
                            System.Collections.ArrayList l=new System.Collections.ArrayList();
                            l.Add(listener);
                            htable[listener.Language]=l;
                        }
                        // A listener's script is written only when GenerateListenerCode is set,
                        // but its call is added to the dispatch body either way, and its Arguments
                        // are overwritten with the map's list.
                        if (m_generateListenerCode) {
                            del.Arguments=m_arguments;	
                            retStr+="\n"+del.ToString()+"\n";
                        }
                        pvc.Code+="\n"+SConst.getFuncCall(del.Name,funcArgs);
                    }
                }
                pvc.Code+=CodeTrail;
                retStr+="\n"+pvc.ToString()+"\n";
                // onmousemove passes "event, this" instead of the per-area argument list built
                // below.
                setAttribute( "onmousemove",SConst.getFuncCall(pvc.Name,"event, this"));
                // This code exists for the sole purpose of making events get fired
                // in reverse document order -- not picture order, as we want other events to fire
                // after the more prominent event (popping to the front has nothing to do with
                // our requirement to order single events)
                for(int i=Count-1;i>-1;i--) {
                    // Every child is cast to CIMShape unconditionally, so the map may hold only
                    // areas at this point.
                    CIMShape area=(CIMShape)this[i];
                    string fArgs="event, ";
                    string test="";
                    // Names match by lowercase prefix, so "Row" or "rowIndex" both give the area's
                    // row, and unrecognized names add nothing; with the defaults and an area at
                    // row 2, column 5 the result after trimming is "event,
                    // this,2,5,PVCMOUSE_EVENT".
                    for(int aidx=0;aidx<m_arguments.Length;aidx++) {
                        if (m_arguments[aidx].ToLower().IndexOf("this_ref")==0)
                            fArgs+="this,";
                        if (m_arguments[aidx].ToLower().IndexOf("row")==0)
                            fArgs+=area.row+",";
                        if (m_arguments[aidx].ToLower().IndexOf("column")==0)
                            fArgs+=area.column+",";
                        if (m_arguments[aidx].ToLower().IndexOf("event_name")==0) 
                            fArgs+="PVCMOUSE_EVENT,";
                    }
                    // trim trailing ','
                    fArgs=fArgs.TrimEnd(new char[] {','}); 
                    // make onclick; the event names are strings, so only the event constant
                    // placed on the item gets quoted
                    if ((m_eventMask & CIMEventDelegate.MOUSE_CLICKED)>0) {
                        // The placeholder, up to its following comma, is replaced by the quoted
                        // event name and the area's LayerID is appended in quotes; in JavaScript
                        // with prefix ulc and LayerID L1 this gives "ulc_pRcEv(event,
                        // this,2,5,'MOUSE_CLICKED','L1');".
                        int nIndex=-1;
                        test=fArgs;
                        if((nIndex=test.IndexOf("PVCMOUSE_EVENT"))>-1) {
                            int nComma=test.IndexOf(',',nIndex);
                            string post1="";
                            string post2="";
                            post1=test.Substring(0,nIndex);
                            post2=(nComma>0 ? test.Substring(nComma) : "");
                            test=post1+"'MOUSE_CLICKED'"+post2;
                        }
                        test=test.TrimEnd(new char[] {','});
                        area.setAttribute("onclick", SConst.getFuncCall(pvc.Name,test+",'"+area.LayerID+"'"));
                    }
                    // make ondblclick
                    if ((m_eventMask & CIMEventDelegate.MOUSE_DOUBLECLICKED)>0) {
                        int nIndex=-1;
                        test=fArgs;
                        if((nIndex=test.IndexOf("PVCMOUSE_EVENT"))>-1) {
                            int nComma=test.IndexOf(',',nIndex);
                            string post1="";
                            string post2="";
                            post1=test.Substring(0,nIndex);
                            post2=(nComma>0 ? test.Substring(nComma) : "");
                            test=post1+"'MOUSE_DOUBLECLICKED'"+post2;
                        }
                        test=test.TrimEnd(new char[] {','});
                        area.setAttribute("ondblclick", SConst.getFuncCall(pvc.Name,test+",'"+area.LayerID+"'"));
                    }
                    // make onmouseover
                    if ((m_eventMask & CIMEventDelegate.MOUSE_OVER)>0) {
                        // Each enabled mask bit adds its own handler with the same substitution,
                        // so a mask of 5 gives an area both onclick and onmouseover.
                        int nIndex=-1;
                        test=fArgs;
                        if((nIndex=test.IndexOf("PVCMOUSE_EVENT"))>-1) {
                            int nComma=test.IndexOf(',',nIndex);
                            string post1="";
                            string post2="";
                            post1=test.Substring(0,nIndex);
                            post2=(nComma>0 ? test.Substring(nComma) : "");
                            test=post1+"'MOUSE_OVER'"+post2;
                        }
                        test=test.TrimEnd(new char[] {','});
                        area.setAttribute("onmouseover", SConst.getFuncCall(pvc.Name,test+",'"+area.LayerID+"'"));
                    }
                    // make onmouseout
                    if ((m_eventMask & CIMEventDelegate.MOUSE_OUT)>0) {
                        int nIndex=-1;
                        test=fArgs;
                        if((nIndex=test.IndexOf("PVCMOUSE_EVENT"))>-1) {
                            int nComma=test.IndexOf(',',nIndex);
                            string post1="";
                            string post2="";
                            post1=test.Substring(0,nIndex);
                            post2=(nComma>0 ? test.Substring(nComma) : "");
                            test=post1+"'MOUSE_OUT'"+post2;
                        }
                        test=test.TrimEnd(new char[] {','});
                        area.setAttribute("onmouseout", SConst.getFuncCall(pvc.Name,test+",'"+area.LayerID+"'"));
                    }
                }
            }
            // Reverse reorders the map's own child list, so the markup lists areas opposite to
            // insertion order and each further ToString call flips the stored order again; it runs
            // whether or not client-side code was produced.
            Reverse();
            retStr+=base.ToString();
            return retStr;
        }

        /// <summary>
        /// These default names are matched by prefix in ToString to decide what each area passes to
        /// the dispatch function.
        /// </summary>
        string[] m_arguments = new string[] {"this_ref","row","column","event_name"};
    }

    /// <summary>
    /// compare the value of two CIMShapes 
    /// </summary>
    internal sealed class CIMShapeComparer : System.Collections.IComparer {
        int System.Collections.IComparer.Compare(object x, object y) {
            CIMShape ps_first = x as CIMShape;
            CIMShape ps_second = y as CIMShape;
				
            if(ps_first!=null && ps_second!=null){
                Infragistics.UltraChart.Core.Primitives.Primitive p1=ps_first.Value as Primitive;
                Infragistics.UltraChart.Core.Primitives.Primitive p2=ps_second.Value as Primitive;
                if(p1!=null && p2!=null)
                {
                    double d1=0;
                    double d2=0;
                    // Shapes are ordered by their primitive's Value text parsed as a double with
                    // NumberStyles.Any in the current culture; text that fails to parse counts as
                    // 0, and NaN or pairs that are not both CIMShapes holding Primitive values
                    // compare equal.
                    double.TryParse(p1.Value.ToString(),System.Globalization.NumberStyles.Any,null,out d1);
                    double.TryParse(p2.Value.ToString(),System.Globalization.NumberStyles.Any,null,out d2);
                    if(d1<d2)
                        return -1;
                    else if(d1==d2)
                        return 0;
                    else if(d1>d2)
                        return 1;
                }
            }
            return 0; // equal
        }
    }

    /// <summary>
    /// Client-side image map AREA 
    /// </summary>
    public class CIMShape : HTMLTag {
        /// <summary>
        /// component id of the priitive that is generating this map element; needed for the hyperlink mechanism
        /// There is no specified encoding for this value; it is left to the coding for the hyperlink value encoding\
        /// needed by the client script
        /// </summary>
        public string LayerID{
            get{
                return layerID;
            }
            set{
                layerID=value;
            }
        }
        /// <summary>
        /// Constructs an areamap shape with a given shape 
        /// </summary>
        public CIMShape(string shape) : base("area") {
            // The attribute and the public shape field are set together; assigning the field later
            // does not change the attribute.
            setAttribute("shape", shape);
            this.shape = shape;
        }
        /// <summary>
        /// These values are the HTML area shape types.
        /// </summary>
        public static string RECT="rect";

        public static string CIRCLE="circle";

        public static string POLY="poly";

        public static string DEFAULT="default";

        /// <summary>
        /// the shape coordinates in client X clientY format
        /// </summary>
        public System.Collections.ArrayList coords=new System.Collections.ArrayList();

        /// <summary>
        /// the shape type; needs to be one of RECT,CIRCLE,POLY or DEFAULT
        /// </summary>
        public String shape="default";
        /// <summary>
        /// row this shape refers to in the data window
        /// </summary>
        public int row = -1;
        /// <summary>
        /// column this shape refers to in the data window
        /// </summary>
        public int column = -1;
        /// <summary>
        /// value this shape quanitifies, e.g. the pie slice value
        /// </summary>
        public Object Value = null;

        private string layerID = "";


        /// <summary>
        /// Constructs an areamap shape with polygonal shape 
        /// </summary>
        public CIMShape(Polygon p) : base("area") {
            this.setAttribute("shape", POLY);
            this.shape = POLY;
            // With null Points the coordinate list stays empty and ToString writes no coords
            // attribute.
            if (p.Points==null) return;
            for(int i=0;i<p.Points.Length;i++) {
                coords.Add(p.Points[i].X);
                coords.Add(p.Points[i].Y);
            }
        }

        /// <summary>
        /// x,y is the center, width and height are the radii and the angles are in degrees; the
        /// edge is sampled every 10 degrees plus the exact end angle, e.g. a solid slice from 0
        /// with arc 25 gives the center and then points at 0, 10, 20 and 25 degrees.
        /// </summary>
        public CIMShape(int x, int y, int width, int height, int innerWidth, int innerHeight, float startAngle, float arcAngle) : base("area") {
            // A hole is drawn only when both inner radii are positive.
            bool hole=(innerWidth>0 && innerHeight>0);
            setAttribute("shape", POLY);
            this.shape = POLY;
            float cur=startAngle;
            float limit=10;  // limit=how many degrees between points along the edge
            System.Collections.ArrayList dirRev=new System.Collections.ArrayList();
            if (hole) {  // simulate a donut
                // The loop excludes the end angle itself, so the final point added after it is not
                // duplicated; an arc of zero or less gives only that final point.
                while(cur<startAngle+arcAngle) {
                    // Inner points are pushed y before x, so reversing the list yields x,y pairs
                    // in backward angle order, e.g. [y1,x1,y2,x2] becomes [x2,y2,x1,y1]; the
                    // polygon then runs along the outer arc and back along the inner one, closing
                    // the ring segment.
                    dirRev.Add(y+(int)(innerHeight*System.Math.Sin(toRadians(cur))));
                    dirRev.Add(x+(int)(innerWidth*System.Math.Cos(toRadians(cur))));
                    // The int casts truncate toward zero.
                    coords.Add(x+(int)(width*System.Math.Cos(toRadians(cur))));
                    coords.Add(y+(int)(height*System.Math.Sin(toRadians(cur))));
                    cur+=limit;
                }
                // add last fragment
                dirRev.Add(y+(int)(innerHeight*System.Math.Sin(toRadians(startAngle+arcAngle))));
                dirRev.Add(x+(int)(innerWidth*System.Math.Cos(toRadians(startAngle+arcAngle))));
                coords.Add(x+(int)(width*System.Math.Cos(toRadians(startAngle+arcAngle))));
                coords.Add(y+(int)(height*System.Math.Sin(toRadians(startAngle+arcAngle))));
                dirRev.Reverse();
                coords.AddRange(dirRev);
            }
            else {  // simulate a solid pie
                coords.Add(x);
                coords.Add(y);
                while(cur<startAngle+arcAngle) {
                    coords.Add(x+(int)(width*System.Math.Cos(toRadians(cur))));
                    coords.Add(y+(int)(height*System.Math.Sin(toRadians(cur))));
                    cur+=limit;
                }
                // add last fragment
                coords.Add(x+(int)(width*System.Math.Cos(toRadians(startAngle+arcAngle))));
                coords.Add(y+(int)(height*System.Math.Sin(toRadians(startAngle+arcAngle))));
            }

        }

        private double toRadians(double deg) {
            return (System.Math.PI*(deg))/(180);
        }

        /// <summary>
        /// Set the shape coordinates of an integer ArrayList
        /// </summary>
        public void setCoords(int[] iArray) {
            // Existing coordinates are replaced; the last element is added after the loop, so the
            // array needs at least one element.
            coords.Clear();
            int i;
            for(i=0; i<iArray.Length-1; i++)
                coords.Add(iArray[i]);
            coords.Add(iArray[i]);
        }

        /// <summary>
        /// Set the shape coordinates of an varaibly typed ArrayList
        /// </summary>
        public void setCoords(System.Collections.ArrayList vArray) {
            // The list is kept by reference, not copied.
            this.coords=vArray;
        }


        /// <summary>
        /// Provide an HTML version of itself	
        /// </summary>
        public override string ToString() {
            string final="";
            // Coordinates are joined with commas, e.g. [10,20,30,40] becomes "10,20,30,40"; with
            // no coordinates, any earlier coords attribute is left as it was.
            if (coords!=null && coords.Count>0) {
                for(int i=0; i<coords.Count-1; i++)
                    final+=coords[i]+",";
                final+=coords[coords.Count-1];
                setAttribute("coords",final);
            }
            return base.ToString();
        }
    }

	/// <summary>
	/// Summary description for CIMTooltip.
	/// </summary>
	public class CIMTooltip {
		private WebTooltipAppearance appearance=new WebTooltipAppearance();

		public CIMTooltip() {
		}

		public CIMTooltip(WebTooltipAppearance app) {
			appearance=app;
		}

		public void setAppearance(WebTooltipAppearance app) {
			appearance=app;
		}

		/// <summary>
		/// Returns JavaScript that sets the TOOLTIP element's style properties from the appearance,
		/// but only if TOOLTIP and its style exist on the page.
		/// </summary>
		public string getStyle() {
			string val="";
			System.Web.UI.WebControls.WebColorConverter cc=new System.Web.UI.WebControls.WebColorConverter();
			string bgColor="yellow";
			// The background stays "yellow" unless an appearance is set, in which case the
			// converter's string form of BackColor is used.
			if (appearance!=null && cc.CanConvertTo(typeof(string))) {
				bgColor=(string)cc.ConvertTo(appearance.BackColor,typeof(string));
				string fColor=(string)cc.ConvertTo(appearance.FontColor,typeof(string));
			}
			val="if (TOOLTIP != null) " +
				" if (TOOLTIP.style != null) with (TOOLTIP.style) {\n ";
			val+="\talign = \"left\";\n ";
			val+="\tborderBottomWidths = \""+appearance.BorderThickness+","+appearance.BorderThickness+
				","+appearance.BorderThickness+","+appearance.BorderThickness+"\";\n ";
			if (appearance.BorderColor.IsNamedColor) 
				val+="\tborder = \""+appearance.BorderColor.Name+" "+appearance.BorderThickness+"px outset\";\n ";
			else {
				string htmlColor=appearance.BorderColor.Name;
				// For unnamed colors Color.Name holds eight hex digits in AARRGGBB order, so
				// dropping the first two removes alpha, e.g. "ff336699" becomes "#336699".
				htmlColor="#"+htmlColor.Substring(2);
				val+="\tborder = \""+htmlColor+" "+appearance.BorderThickness+"px outset\";\n ";			
			}
			val+="\tbackgroundColor = \""+bgColor+"\";\n ";
			val+="\tcolor = \""+appearance.FontColor.Name+"\";\n ";
			if (appearance.Font.Underline) {
				// Set font flags are written as the text of the bool ("True"); unset ones are
				// written as an empty string.
				val+=" textDecorationUnderline = \""+appearance.Font.Underline.ToString()+"\";\n ";
			} else {
				val+=" textDecorationUnderline = \"\";\n ";
			}
			if (appearance.Font.Strikeout) {
				val+=" textDecorationLineThrough = \""+appearance.Font.Strikeout.ToString()+"\";\n ";
			} else {
				val+=" textDecorationLineThrough = \"\";\n ";
			}
			if (appearance.Font.Overline) {
				val+=" textDecorationOverline = \""+appearance.Font.Overline.ToString()+"\";\n ";
			} else {
				val+=" textDecorationOverline = \"\";\n ";
			}
			if (appearance.Font.Italic) {
				val+=" fontStyle = \"italic\";\n ";
			} else {
				val+=" fontStyle = \"\";\n ";
			}
			if (appearance.Font.Bold) {
				val+=" fontWeight = \"bold\";\n ";
			} else {
				val+=" fontWeight = \"\";\n ";
			}
			// The font size is written as the float's text with no unit.
			val+=" fontSize = \""+appearance.Font.Size.ToString()+"\";\n ";
			val+=" fontFamily = \""+appearance.Font.Name.ToString()+"\";\n ";
			val+="\tmargins = \"1,1,1,1\";\n ";
			val+="\tpadding=\""+appearance.Padding+"\";\n ";
			val+="\theight = \"auto\";\n ";
			val+="\twidth = \"auto\";\n ";
			val+="} \n ";
			return val;
		}
	}
}
