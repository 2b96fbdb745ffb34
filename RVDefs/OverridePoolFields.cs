/*
 * Override pool field names, numbered zero through four in declared order.
 */
namespace RVDefs
{
	public enum OverridePoolFields
	{
		Name,
		Zone,
		Source,
		Key,
		Command
	};
}
