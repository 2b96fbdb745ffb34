/*
 * Base form that implements IOInterface with empty, overridable handlers for completed and
 * in-progress IO responses.
 */
using System.Windows.Forms;
using IOManagerSpace;

namespace IOManagerSpace
{
    public class IOBase : Form, IOInterface
    {
        public virtual void HandleIOComplete(IOResponse response)
        {

        }

        public virtual void HandleInProgress(IOResponse response)
        {
            
        }
    }
}
