/*
 * Declares one callback that receives an IOResponse in order to show I/O progress.
 */
namespace IOManagerSpace
{
    public interface IParentIO
    {
        void ShowProgress(IOResponse status);
    }
}
