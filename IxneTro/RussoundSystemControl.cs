/*
 * Declares two enums whose members take default integer values from zero.
 */
using IxneTro;

namespace IxneTro
{
	public enum FirmwareDataRequest {Versions, MCAFirmware, ACAFirmware, KLKFirmware, ZXPFirmware}
	/// <summary>
	/// Unknown is 3; MCAC3 comes after it at 4.
	/// </summary>
	public enum ControllerType {ACAE5, ZXPE5, MCAC5, Unknown, MCAC3}
}
