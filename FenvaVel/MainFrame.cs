using Microsoft.Win32;
using RVCLISharp;
using Properties = IXBERIO.Properties;

namespace FenvaVel
{
    /// <summary>
    /// The main window of a configuration tool: its names, its place in the registry
    /// and the RVCLI session that reaches the device.
    /// </summary>
    public class MainFrame : ACAE5Interface
    {
        #region Members
        protected string applicationName = "";
        protected string applicationShortName = "";
        protected string applicationFilter = "";
        protected string applicationExtension = "";
        /// <summary>
        /// QuickStart asks for a product key for every system type except MCAC5 and MCAC3.
        /// </summary>
        protected SystemType currentSystemType;
        /// <summary>
        /// When false, QuickStart accepts the first device reply without checking any key.
        /// </summary>
        protected bool doesProductKeyConfirmation;
        protected bool isRealTime;

        //primary interface
        protected RVCLI myCLI;
        #endregion

        #region Properties
        /// <summary>Gets the CLI session of this application.</summary>
        public RVCLI CLI
        {
            get { return myCLI; }
        }

        /// <summary>Gets the short name of the application.</summary>
        public string ApplicationShortName
        {
            get { return applicationShortName; }
        }

        /// <summary>Gets the extension of the application's project files.</summary>
        public string ApplicationExtension
        {
            get { return applicationExtension; }
        }

        /// <summary>Gets the file dialog filter of the application's project files.</summary>
        public string ApplicationFilter
        {
            get { return applicationFilter; }
        }

        /// <summary>Gets the registry key (under the current user) of the application.</summary>
        public string RegistryPath
        {
            // Every setting of the application lives under this key in HKEY_CURRENT_USER. The MRU
            // list is a subkey of it.
            get { return "SOFTWARE\\Russound\\" + applicationName; }
        }

        /// <summary>Gets the registry key holding the recently used files.</summary>
        public string MRURegKey
        {
            get { return RegistryPath + "\\" + Properties.Resources.MRU_REG_KEY; }
        }

        /// <summary>Gets or sets whether the application works on line with the device.</summary>
        public bool IsRealTime
        {
            get { return isRealTime; }
            set { isRealTime = value; }
        }

        /// <summary>Gets the kind of system of this application.</summary>
        public SystemType SystemType
        {
            get { return currentSystemType; }
        }

        /// <summary>Gets whether a product key must be confirmed before working on line.</summary>
        public bool DoesProductKeyConfirmation
        {
            get { return doesProductKeyConfirmation; }
        }

        /// <summary>Gets or sets the last connection made (address or port), kept in the registry.</summary>
        public string LastMadeConnection
        {
            get
            {
                // CreateSubKey opens the key or creates it, so even a read leaves the key in
                // place. A missing value reads as "", which callers take to mean no connection
                // yet. The cast requires a string value.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                    return (string)key.GetValue(Properties.Resources.CONNECTION_NAME, "");
            }
            set
            {
                // Callers store either an IP address or a serial port name here. QuickStart tells
                // them apart by whether the text contains "COM".
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                    key.SetValue(Properties.Resources.CONNECTION_NAME, value);
            }
        }
        #endregion
    }
}
