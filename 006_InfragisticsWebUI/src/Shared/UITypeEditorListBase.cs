using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// UITypeEditor that shows a list of values in a listbox.
	/// </summary>
	[ComVisible(false)]
	public abstract class UITypeEditorListBase: UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;

		/// <summary>
		/// Called from EditValue in order to obtain the items to be populated into the list
		/// box.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <param name="currentEntry"></param>
		/// <returns></returns>
		protected abstract object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry );

		/// <summary>
		/// Return the value of the selected item for the property.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <param name="selectedEntry"></param>
		/// <returns></returns>
		protected abstract object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry );

		/// <summary>
		/// Overriden. Displays a dropdown list of the items.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// Without a context instance or a service provider the editor cannot show a list, so
			// the value is returned unchanged.
			if ( context == null || context.Instance == null || provider == null )
				return value;

			// The editor service is kept in a field so the list click handler can close the
			// drop-down later.
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc != null)
			{
				object currentEntry = null;
				// GetListItems may set currentEntry to the item that should appear selected when
				// the list opens.
				object[] items = this.GetListItems( context, provider, value, ref currentEntry );

				// create a listbox to be shown in the dropdown
				ListBox listbox = CreateListBox( value, ref currentEntry, items );

				// Set the height of the listbox if the item count calulates to less than the listbox height.
				// 
				if ( listbox.PreferredHeight < listbox.Height )
					listbox.Height = listbox.PreferredHeight;
				
				// show the dropdown
				edSvc.DropDownControl(listbox);
				
				// if we got a valid selection from the dropdown, return it
				if ( listbox.SelectedItem != null )
				{
					object selectedEntry = listbox.SelectedItem;
					// The selected list item is handed to the derived class to turn into the
					// property value; closing with no selection keeps the old value.
					return this.ValidateEditItem( context, provider, value, selectedEntry );
				}
			}
			return value;
		}

		/// <summary>
		/// Indicates that the style is dropdown.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		private ListBox CreateListBox( object value, ref object currentEntry, object[] items )
		{
			ListBox listbox = null;

			listbox = new ListBox();

			listbox.Items.AddRange( items );
			listbox.SelectedItem = currentEntry;
			listbox.SelectionMode = SelectionMode.One;
			// A single click closes the drop-down, which returns control to EditValue after
			// DropDownControl.
			listbox.Click += new EventHandler( this.OnListClick );

			// Called last so a derived class can override any of the settings made above.
			this.InitializeListBox( listbox );

			return listbox;
		}

		/// <summary>
		/// To be overridden by derived classes in order to insert the code to initialize the listbox.
		/// </summary>
		/// <param name="listbox"></param>
		protected virtual void InitializeListBox( ListBox listbox )
		{
		}

		private void OnListClick( object sender, EventArgs e )
		{
			if (this.edSvc != null)
				edSvc.CloseDropDown();	
		}
	}
}
