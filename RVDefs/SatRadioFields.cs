/*
 * Sat radio field names, numbered zero through five in declared order.
 */
namespace RVDefs
{
	public enum SatRadioFields
	{
		RadioId, 
		AntennaStatus, 
		SignalStrength,
		ChanLockStatus,
		ChanLockCode, 
		DiagnosticControl
	};
}
