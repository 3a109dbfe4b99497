namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;

	/// <summary>
	/// Status bar at the bottom of the popups: a title and a text. The markup shows TitleText and
	/// ContentText.
	/// </summary>
	public class StatusBar : ControlBase
	{
		/// <summary>
		/// Names used as ViewState keys, so the values survive postbacks.
		/// </summary>
		private enum ViewStateEnum
		{
			TitleText,
			ContentText
		}

		public string TitleText
		{
			get
			{
				string text = (string)this.ViewState[ViewStateEnum.TitleText.ToString()];
				return (null == text) ? string.Empty : text;
			}
			set
			{
				this.ViewState[ViewStateEnum.TitleText.ToString()] = value;
			}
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
