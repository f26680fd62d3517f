/*
 * Names the days of the week with Sunday as 0.
 */
namespace GeneratedCommon.CommonTypes
{
  public enum DayOfWeekAlias
  {
    Sunday = 0,
    Monday = 1,
    Tuesday = 2,
    Wednesday = 3,
    Thursday = 4,
    Friday = 5,
    Saturday = 6
  }
}
