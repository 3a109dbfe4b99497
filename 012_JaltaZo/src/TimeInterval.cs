/*
 * Holds a fixed start and end time and orders intervals, treating any overlap as equal.
 */
using System;

namespace JaltaZo
{		
	/// <summary>
	/// Summary description for TimeInterval.
	/// </summary>
	public class TimeInterval
	{		
		private DateTime _start;
		private DateTime _end;

		public TimeInterval(DateTime start, DateTime end)
		{
			_start = start;
			_end = end;
		}

		public DateTime Start
		{
			get { return _start; }
		}

		public DateTime End
		{
			get { return _end; }
		}

		/// <summary>
		/// Returns -1 only if first ends strictly before second starts; sharing an endpoint, such
		/// as 10:00–11:00 against 11:00–12:00, counts as overlap and gives 0.
		/// </summary>
		public static int CompareIntervals(TimeInterval first, TimeInterval second)
		{			
			if (first.End < second.Start)
			{
				return -1;
			}
			
			if (first.Start > second.End)
			{
				return 1;
			}

			return 0;
		}
		
	} //end of TimeInterval

}
