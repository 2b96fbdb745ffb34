/*
 * Declares callbacks that receive an IOResponse, and the states an I/O operation can report.
 */
namespace IOManagerSpace
{
    public interface IOInterface
    {
        void HandleIOComplete( IOResponse response );
        void HandleInProgress(IOResponse response);
    }

    public enum IOState
    {
        /// <summary>
        /// WAITING is first, so it is the default state.
        /// </summary>
        WAITING, CONNECTING, INPROGRESS, IO_COMPLETE, EXITING
    }
}
