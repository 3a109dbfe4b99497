namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;

	/// <summary>
	/// Text at the right of the top menu of the desktops and popups (the logged user, the edit
	/// mode). The markup shows ContentText.
	/// </summary>
	public class TopMenuRight : ControlBase
	{
		/// <summary>
		/// Names used as ViewState keys, so the values survive postbacks.
		/// </summary>
		private enum ViewStateEnum
		{
			ContentText
		}

		public string ContentText
		{
			get
			{
				string text = (string)this.ViewState[ViewStateEnum.ContentText.ToString()];
				return (null == text) ? string.Empty : text;
			}
			set
			{
				this.ViewState[ViewStateEnum.ContentText.ToString()] = value;
			}
		}
	}
}
