/*
 * UI indicator field names, numbered zero through six in declared order.
 */
namespace RVDefs
{
	public enum UIIndicatorFields
	{
		Bargraph,
		DNDIcon,
		SharedIcon,
		SysOnIcon,
		PartyIcon,
		MasterIcon,
		BackgroundColor
	}
}
