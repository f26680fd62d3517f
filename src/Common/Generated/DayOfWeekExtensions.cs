/*
 * Converts DayOfWeekAlias to System.DayOfWeek by a direct cast.
 */
using System;

namespace GeneratedCommon.CommonTypes
{
	public static class DayOfWeekExtensions
	{
		public static DayOfWeek AsStandard(this DayOfWeekAlias dow)
		{
			return (DayOfWeek)dow;
		}
	}
}
