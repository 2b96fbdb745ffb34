using System.Windows.Forms;

namespace FenvaVel
{
    /// <summary>
    /// A feature screen of the configuration tool, shown beside the feature tree.
    /// </summary>
    public class ConfigToolScreen : UserControl
    {
        /// <summary>
        /// Called when the user selects this screen; shows it.
        /// </summary>
        public virtual void SelectScreen()
        {
            // An override that skips this base call leaves the screen hidden.
            Show();
        }
    }
}
