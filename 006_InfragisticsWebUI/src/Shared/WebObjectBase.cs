using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing;

namespace Infragistics.WebUI.Shared
{
	#region Object base
	/// <summary>
	/// An abstract implementation of a web object.
	/// </summary>
	public abstract class WebObjectBase : IStateManager
	{
		/// <summary>
		/// Starts as the constructor argument and only ever turns on; TrackViewState sets it and
		/// nothing shown clears it.
		/// </summary>
		private bool isTrackingViewState;			
		private Hashtable subObjects;
		private StateBag viewState = null;
		

		/// <summary>
		/// Creates a new instance of a WebObjectBase.
		/// </summary>

		protected WebObjectBase () : this (false)
		{
		}

		/// <summary>
		/// Creates a new instance of a WebObjectBase.
		/// </summary>
		/// <param name="trackViewState"></param>
		protected WebObjectBase (bool trackViewState)
		{
			this.isTrackingViewState = trackViewState;
		}

		/// <summary>
		/// A collection of subobjects for this object
		/// </summary>
		protected Hashtable SubObjects
		{
			get
			{
				return this.subObjects;
			}
		}

		/// <summary>
		/// Can be overriden in derived object to create a subobject of a specific type.
		/// </summary>
		/// <param name="typeID"></param>
		/// <returns></returns>
		protected virtual IStateManager CreateSubObject (string typeID)
		{
			return null;
		}

		/// <summary>
		/// Gets a subobject
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		protected object GetSubObject (string id)
		{
			if (null == this.subObjects)
				return null;
			else 
				return this.subObjects[id];
		}

		/// <summary>
		/// Sets a subobject
		/// </summary>
		/// <param name="id"></param>
		/// <param name="value"></param>
		protected virtual void SetSubObject (string id, IStateManager value)
		{
			if (null == this.subObjects)
				this.subObjects = new Hashtable ();

			this.subObjects[id] = value;

            // A sub-object added after tracking has begun must start tracking at once, or changes
            // made to it before the next save would not be marked dirty and would be lost.
            if (((IStateManager)this).IsTrackingViewState)
				value.TrackViewState();
		}

		/// <summary>
		/// Gets a value
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual object GetValue (string id, object def)
		{
            // Reads go through the ViewState property, so a read alone creates the state bag;
            // IsDataPossible still only reports true once a value has been stored.
            object o = this.ViewState[id];
			return null == o ? def : o;
		}
        
		/// <summary>
		/// Gets a value
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual string GetValue (string id, string def)
		{
            object o = this.ViewState[id];
			// A stored value of another type falls back to the default instead of throwing, so a
			// string stored under an id read as int yields def.
			return o is string ? (string) o : def;
		}

		/// <summary>
		/// Gets a value
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual int GetValue (string id, int def)
		{
            object o = this.ViewState[id];
			return o is int ? (int) o : def;
		}

		/// <summary>
		/// Gets a value
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual double GetValue (string id, double def)
		{
            object o = this.ViewState[id];
			return o is double ? (double) o : def;
		}

		/// <summary>
		/// Gets a value
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual bool GetValue (string id, bool def)
		{
            object o = this.ViewState[id];
			return o is bool ? (bool) o : def;
		}

		/// <summary>
		/// Gets a value.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual DateTime GetValue (string id, System.DateTime def)
		{
            object o = this.ViewState[id];
			return o is System.DateTime ? (DateTime) o : def;
		}

		/// <summary>
		/// Gets a value
		/// </summary>
		/// <param name="id"></param>
		/// <param name="def"></param>
		/// <returns></returns>
		protected virtual System.Drawing.Color GetValue (string id, System.Drawing.Color def)
		{
            object o = this.ViewState[id];
			return o is System.Drawing.Color ? (System.Drawing.Color) o : def;
		}

        

		/// <summary>
		/// Stores a value in viewstate
		/// </summary>
		/// <param name="id"></param>
		/// <param name="value"></param>
		protected virtual void SetValue (long id, object value)
		{
			// The numeric id is stored under its decimal text, so SetValue(5, x) and SetValue("5",
			// x) write the same entry, but each raises a different OnPropertyChange overload.
			this.ViewState[id.ToString()] = value;
            OnPropertyChange(id, value);
		}

		/// <summary>
		/// Stores a value in viewstate
		/// </summary>
		/// <param name="id"></param>
		/// <param name="value"></param>
		protected virtual void SetValue (string id, object value)
		{
			this.ViewState[id] = value;
            OnPropertyChange(id, value);
		}

        /// <summary>
        /// Notifies derived classess that a propery has changed.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        protected virtual void OnPropertyChange(long id, object value)
        {
        }

        /// <summary>
        /// Notifies derived classess that a propery has changed.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        protected virtual void OnPropertyChange(string id, object value)
        {
        }

		/// <summary>
		/// Returns true if the specifiec WebObjectBase contains any data.
		/// </summary>
		/// <param name="ob"></param>
		/// <returns></returns>
		public static bool IsDataPossible (WebObjectBase ob)
		{
			// True only when the bag exists and holds at least one entry; null objects and
			// never-written objects both count as empty.
			return null != ob && null != ob.viewState && ob.viewState.Count > 0;
		}

        /// <summary>
        /// Resets all properties.
        /// </summary>
        public virtual void Reset()
        {
			if (null != this.viewState)
				this.viewState.Clear();

			if (null != this.subObjects && this.subObjects.Count > 0)
			{
				// Only sub-objects deriving from WebObjectBase are reset; other IStateManager
				// entries keep their state.
				foreach (IStateManager sm in this.subObjects.Values)
				{
					WebObjectBase wb = sm as WebObjectBase;
					if (wb != null)
						wb.Reset();
				}
			}
        }


		#region IStateManager Members

		/// <summary>
		/// Gets the view state for this object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (null == this.viewState)
				{
					// The bag is created untracked and only switched to tracking if this object
					// already tracks, so values set before tracking stay out of saved state.
					this.viewState = new StateBag(false);
                    if (isTrackingViewState)
                        ((IStateManager)viewState).TrackViewState();
				}

				return this.viewState;
			}
		}
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
		}
        

		void IStateManager.LoadViewState(object savedState)
		{
			// An object array means SaveViewState wrote the sub-object form; any other saved state
			// is the bare state bag.
			if (savedState is object[])
			{
				Pair[] pairs = savedState as System.Web.UI.Pair[];
				foreach (Pair pair in pairs)
				{
					string id = (string) pair.First;
					// A null id marks the slot saved when this object had no state bag of its own,
					// so it is skipped.
					if (null == id)
						continue;

					if (id == "this")
						((IStateManager)this.ViewState).LoadViewState(pair.Second);
					else
					{
						// Sub-objects are rebuilt through CreateSubObject by id; the base returns
						// null, so their state is dropped unless a derived class creates them.
						IStateManager sm = this.CreateSubObject (id);
						if (null != sm)
							sm.LoadViewState(pair.Second);
					}
				}
			}
			else
			{
                ((IStateManager)this.ViewState).LoadViewState(savedState);
			}
        }

		object IStateManager.SaveViewState()
		{
			if (null != this.subObjects && this.subObjects.Count > 0)
			{
				int count = this.subObjects.Count;
				// Slot 0 is always this object's own state and slots 1..count the sub-objects,
				// e.g. two sub-objects give an array of three pairs.
				object[] subViewStates = new Pair[count + 1];
				
                if(this.viewState == null)
                    subViewStates[0] = new Pair(null, null);
                else
                    subViewStates[0] = new Pair("this",((IStateManager)this.viewState).SaveViewState());

				int i = 1;
				// Hashtable key order is not fixed, which is why each pair carries its id rather
				// than relying on position.
				foreach (string id in this.subObjects.Keys)
				{
					IStateManager sm = this.subObjects[id] as IStateManager;
					subViewStates[i++] = new Pair(id, sm.SaveViewState());
				}

				return subViewStates;
			}
			else if (null != this.viewState)
                return ((IStateManager)this.viewState).SaveViewState();

			return null;
		}
        
		/// <summary>
		/// The flag is set before children and the bag are told, so sub-objects added afterwards
		/// also track through SetSubObject.
		/// </summary>
		void IStateManager.TrackViewState()
		{
            this.isTrackingViewState = true;

			if (null != this.subObjects && this.subObjects.Count > 0)
			{
				foreach (IStateManager sm in this.subObjects.Values)
				{
					sm.TrackViewState();
				}
			}

			if (null != this.viewState)
				((IStateManager)this.viewState).TrackViewState();

		}

		/// <summary>
		/// Marks every stored key dirty so the whole bag is written on the next save, not just
		/// values changed after tracking began.
		/// </summary>
		internal void SetViewStateDirty()
		{
			ICollection keys = this.ViewState.Keys;
			foreach (string key in keys)
			{
				this.ViewState.SetItemDirty(key, true);
			}
		}
		#endregion
	}
	#endregion
}
