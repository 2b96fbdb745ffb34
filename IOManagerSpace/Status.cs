/*
 * Result codes for an I/O operation; IOResponse.IsSuccess is true only for SUCCESS.
 */
namespace IOManagerSpace
{
    public enum Status
    {
        SUCCESS, FAILED, CANCELLED
    }
}
