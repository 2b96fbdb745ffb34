/*
 * Alarm setting field names, numbered zero through eight in declared order.
 */
namespace RVDefs
{
	public enum AlarmFields
	{
		Enable, Minute, Days, SourceType, SourceParam, RampEnable,
		SnoozeEnable, Volume, SnoozeTime
	};

}
