using System;
using System.Collections;

namespace JaltaZo
{
	/// <summary>
	/// An ordered set of disjoint time intervals (see TimeInterval). Intervals that overlap or
	/// touch are merged, so GetInterval(0) is the earliest and GetInterval(IntervalCount - 1)
	/// the latest.
	/// </summary>
	public class TimeIntervalSet
	{
		/// <summary>
		/// How far ahead the weekly working time is laid out when a working duration is given.
		/// </summary>
		private const int MaxDaysToLayOut = 3660;

		private ArrayList _intervals = new ArrayList();

		/// <summary>
		/// Builds the set from a list of TimeInterval objects, in any order.
		/// </summary>
		public TimeIntervalSet(ArrayList intervals)
		{
			foreach (TimeInterval interval in intervals)
			{
				Add(interval.Start, interval.End);
			}
		}

		/// <summary>
		/// Builds the working time between start and end. The weekly lists have 7 slots, Monday
		/// first; each slot holds the start (or end) time of that day's working hours as a
		/// DateTime whose time of day is used, or null for a day without working hours.
		/// </summary>
		public TimeIntervalSet(DateTime start, DateTime end, ArrayList weeklyStartTime, ArrayList weeklyEndTime)
		{
			for (DateTime day = start.Date; day <= end.Date; day = day.AddDays(1))
			{
				TimeInterval working = GetWorkingInterval(day, weeklyStartTime, weeklyEndTime);
				if (null != working)
				{
					Add(Max(working.Start, start), Min(working.End, end));
				}
			}
		}

		/// <summary>
		/// Lays the given working duration over the weekly working hours from start on; the end
		/// of the last interval is the moment the duration is used up.
		/// </summary>
		public TimeIntervalSet(DateTime start, TimeSpan workingDuration, ArrayList weeklyStartTime, ArrayList weeklyEndTime)
		{
			TimeSpan remaining = workingDuration;
			DateTime day = start.Date;
			for (int i = 0; i < MaxDaysToLayOut && remaining > TimeSpan.Zero; i++, day = day.AddDays(1))
			{
				TimeInterval working = GetWorkingInterval(day, weeklyStartTime, weeklyEndTime);
				if (null == working || working.End <= start)
				{
					continue;
				}
				DateTime from = Max(working.Start, start);
				TimeSpan length = working.End - from;
				if (length > remaining)
				{
					length = remaining;
				}
				Add(from, from + length);
				remaining -= length;
			}
		}

		private TimeIntervalSet()
		{
		}

		/// <summary>
		/// Total length of all intervals.
		/// </summary>
		public TimeSpan Duration
		{
			get
			{
				TimeSpan duration = TimeSpan.Zero;
				foreach (TimeInterval interval in _intervals)
				{
					duration += interval.End - interval.Start;
				}
				return duration;
			}
		}

		public int IntervalCount
		{
			get { return _intervals.Count; }
		}

		public TimeInterval GetInterval(int index)
		{
			return (TimeInterval)_intervals[index];
		}

		/// <summary>
		/// Replaces the set by its complement between DateTime.MinValue and DateTime.MaxValue.
		/// </summary>
		public void Invert()
		{
			ArrayList inverted = new ArrayList();
			DateTime from = DateTime.MinValue;
			foreach (TimeInterval interval in _intervals)
			{
				if (interval.Start > from)
				{
					inverted.Add(new TimeInterval(from, interval.Start));
				}
				from = interval.End;
			}
			if (from < DateTime.MaxValue)
			{
				inverted.Add(new TimeInterval(from, DateTime.MaxValue));
			}
			_intervals = inverted;
		}

		/// <summary>
		/// Returns the time that lies in both sets.
		/// </summary>
		public static TimeIntervalSet Intersect(TimeIntervalSet first, TimeIntervalSet second)
		{
			TimeIntervalSet result = new TimeIntervalSet();
			int i = 0;
			int j = 0;
			while (i < first.IntervalCount && j < second.IntervalCount)
			{
				TimeInterval a = first.GetInterval(i);
				TimeInterval b = second.GetInterval(j);
				DateTime start = Max(a.Start, b.Start);
				DateTime end = Min(a.End, b.End);
				if (start < end)
				{
					result._intervals.Add(new TimeInterval(start, end));
				}
				if (a.End < b.End)
				{
					i++;
				}
				else
				{
					j++;
				}
			}
			return result;
		}

		/// <summary>
		/// Adds [start, end] and merges it with the intervals it overlaps or touches. Empty
		/// intervals are ignored.
		/// </summary>
		private void Add(DateTime start, DateTime end)
		{
			if (end <= start)
			{
				return;
			}
			int index = 0;
			while (index < _intervals.Count && ((TimeInterval)_intervals[index]).End < start)
			{
				index++;
			}
			while (index < _intervals.Count && ((TimeInterval)_intervals[index]).Start <= end)
			{
				TimeInterval overlapping = (TimeInterval)_intervals[index];
				start = Min(start, overlapping.Start);
				end = Max(end, overlapping.End);
				_intervals.RemoveAt(index);
			}
			_intervals.Insert(index, new TimeInterval(start, end));
		}

		/// <summary>
		/// The working hours of the given day, or null when the day has none.
		/// </summary>
		private static TimeInterval GetWorkingInterval(DateTime day, ArrayList weeklyStartTime, ArrayList weeklyEndTime)
		{
			// Monday is slot 0 and Sunday slot 6; DayOfWeek counts from Sunday.
			int slot = ((int)day.DayOfWeek + 6) % 7;
			if (null == weeklyStartTime[slot] || null == weeklyEndTime[slot])
			{
				return null;
			}
			DateTime start = day + ((DateTime)weeklyStartTime[slot]).TimeOfDay;
			DateTime end = day + ((DateTime)weeklyEndTime[slot]).TimeOfDay;
			if (end <= start)
			{
				return null;
			}
			return new TimeInterval(start, end);
		}

		private static DateTime Min(DateTime first, DateTime second)
		{
			return (first < second) ? first : second;
		}

		private static DateTime Max(DateTime first, DateTime second)
		{
			return (first > second) ? first : second;
		}
	}
}
