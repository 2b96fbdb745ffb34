/*
 * Enumerates connection kinds; None is first, so it is the default value.
 */
namespace IOManagerSpace
{
    public enum ConnectionType
    { None, Tcp, Serial, Internet }
}
