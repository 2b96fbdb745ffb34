/*
 * Holds a project's customer and dealer fields in two dictionaries that contain only the values
 * set or loaded, so a missing key makes the getter supply a fallback. Customer fields fall back to
 * built-in default texts. Dealer fields fall back first to values saved under the current user's
 * registry key, then to default texts. GetProjectXml and LoadProjectXml map each field to an xml
 * element by its enum number through the node-name arrays, so the enums, the arrays and the
 * default tables must all keep the same order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using FenvaVel;
using Microsoft.Win32;
using Properties = IXBERIO.Properties;

namespace IxneTro
{
    /// <summary>The customer fields of a project.</summary>
    public enum CustomerInfoFields
    {
        ProjectName, SerialNumber, FirstName, LastName, Address, City, State, ZipCode,
        Phone1, Phone1Type, Phone2, Phone2Type, Email, Comments
    }

    /// <summary>The dealer fields of a project.</summary>
    public enum DealerInfoFields
    {
        Name, Certification, InstallerCertification, InstallerName, Address, City, State, ZipCode,
        Email, Phone1, Phone1Type, Phone2, Phone2Type, URL
    }

    /// <summary>
    /// The data of a controller project: customer and dealer information.  The dealer
    /// information is also kept in the registry, so that the next project starts with it.
    /// </summary>
    public class ControllerProject : MainFrame
    {
        #region Members
        /// <summary>
        /// Registry value names are this prefix followed by the enum name, so DealerInfoFields.City
        /// is kept as "DealerCity".
        /// </summary>
        private const string DEALER_VALUE_PREFIX = "Dealer";

        protected Dictionary<CustomerInfoFields, string> customerInfo = new Dictionary<CustomerInfoFields, string>();
        protected Dictionary<DealerInfoFields, string> dealerInfo = new Dictionary<DealerInfoFields, string>();

        // xml node names, in the order of the fields
        private static readonly string[] customerNodes =
        {
            Properties.Resources.NODE_NAME_PROJECT_NAME, Properties.Resources.NODE_NAME_SERIAL,
            Properties.Resources.NODE_NAME_FIRST_NAME, Properties.Resources.NODE_NAME_LAST_NAME,
            Properties.Resources.NODE_NAME_ADDRESS, Properties.Resources.NODE_NAME_CITY,
            Properties.Resources.NODE_NAME_STATE, Properties.Resources.NODE_NAME_ZIP,
            Properties.Resources.NODE_NAME_PHONE1, Properties.Resources.NODE_NAME_PHONE1_TYPE,
            Properties.Resources.NODE_NAME_PHONE2, Properties.Resources.NODE_NAME_PHONE2_TYPE,
            Properties.Resources.NODE_NAME_EMAIL, Properties.Resources.NODE_NAME_COMMENTS
        };
        /// <summary>
        /// Each array has 14 entries, one per enum member, because GetProjectXml and LoadProjectXml
        /// cast the array index to the enum.
        /// </summary>
        private static readonly string[] dealerNodes =
        {
            Properties.Resources.NODE_NAME_DEALER_NAME, Properties.Resources.NODE_NAME_DEALER_CERT,
            Properties.Resources.NODE_NAME_INSTALLER_CERT, Properties.Resources.NODE_NAME_INSTALLER_NAME,
            Properties.Resources.NODE_NAME_DEALER_ADDRESS, Properties.Resources.NODE_NAME_DEALER_CITY,
            Properties.Resources.NODE_NAME_DEALER_STATE, Properties.Resources.NODE_NAME_DEALER_ZIPCODE,
            Properties.Resources.NODE_NAME_DEALER_EMAIL, Properties.Resources.NODE_NAME_DEALER_PHONE1,
            Properties.Resources.NODE_NAME_DEALER_PHONE1_TYPE, Properties.Resources.NODE_NAME_DEALER_PHONE2,
            Properties.Resources.NODE_NAME_DEALER_PHONE2_TYPE, Properties.Resources.NODE_NAME_DEALER_URL
        };
        #endregion

        #region Customer and dealer information
        /// <summary>Gets a customer field; its default text when it was never set.</summary>
        public string GetCustomerInfo(CustomerInfoFields field)
        {
            string value;
            if (customerInfo.TryGetValue(field, out value))
                return value;

            // Mca66v1 and MCA66v2 get the MCA default serial, and every other system type gets the
            // ACA one. Defaults are never stored, so this text follows SystemType until the field
            // is set.
            string serial = (SystemType == SystemType.Mca66v1 || SystemType == SystemType.MCA66v2) ?
                Properties.Resources.DEFAULT_MCA_SERIAL_NUM : Properties.Resources.DEFAULT_ACA_SERIAL_NUM;
            string[] defaults =
            {
                Properties.Resources.DEFAULT_PROJECT_NAME, serial, Properties.Resources.DEFAULT_FIRST_NAME,
                Properties.Resources.DEFAULT_LAST_NAME, Properties.Resources.DEFAULT_ADDRESS,
                Properties.Resources.DEFAULT_CITY, Properties.Resources.DEFAULT_STATE,
                Properties.Resources.DEFAULT_ZIP_CODE, Properties.Resources.DEFAULT_PHONE,
                Properties.Resources.HOME_PHONE, Properties.Resources.DEFAULT_PHONE,
                Properties.Resources.WORK_PHONE, Properties.Resources.DEFAULT_EMAIL,
                Properties.Resources.DEFAULT_COMMENTS
            };
            // The index is the enum value: Phone1Type (9) gives HOME_PHONE and Phone2Type (11)
            // gives WORK_PHONE, both entries of InitPhoneTypeList.
            return defaults[(int)field];
        }

        /// <summary>Sets a customer field.</summary>
        public void SetCustomerInfo(CustomerInfoFields field, string value)
        {
            // Setting replaces any earlier value; an empty string is kept as is and no longer
            // falls back to the default.
            customerInfo[field] = value;
        }

        /// <summary>
        /// Gets a dealer field: the project's value, else the one kept in the registry, else the default text.
        /// </summary>
        public string GetDealerInfo(DealerInfoFields field)
        {
            string value;
            if (dealerInfo.TryGetValue(field, out value))
                return value;

            string[] defaults =
            {
                Properties.Resources.DEFAULT_DEALER_NAME, Properties.Resources.DEFAULT_DEALER_CERT,
                Properties.Resources.DEFAULT_INSTALL_CERT, Properties.Resources.DEFAULT_INSTALLER_NAME,
                Properties.Resources.DEFAULT_ADDRESS, Properties.Resources.DEFAULT_CITY,
                Properties.Resources.DEFAULT_STATE, Properties.Resources.DEFAULT_ZIP_CODE,
                Properties.Resources.DEFAULT_EMAIL, Properties.Resources.DEFAULT_PHONE,
                Properties.Resources.WORK_PHONE, Properties.Resources.DEFAULT_PHONE,
                Properties.Resources.MOBILE_PHONE, Properties.Resources.DEFAULT_URL
            };
            // The URL is never read from or written to the registry, so every new project starts
            // with the default URL.
            if (field == DealerInfoFields.URL)
                return defaults[(int)field];

            // CreateSubKey opens the key, creating it when needed, and GetValue returns the
            // default-table entry when the value was never saved.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                return (string)key.GetValue(DEALER_VALUE_PREFIX + field, defaults[(int)field]);
        }

        /// <summary>Sets a dealer field, and keeps it in the registry for the next project.</summary>
        public void SetDealerInfo(DealerInfoFields field, string value)
        {
            // Every field except URL is also written to the registry at once, so after NewProject
            // the next project still gets it through GetDealerInfo.
            dealerInfo[field] = value;
            if (field == DealerInfoFields.URL)
                return;

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                key.SetValue(DEALER_VALUE_PREFIX + field, value);
        }

        /// <summary>Fills a list with the phone types.</summary>
        public void InitPhoneTypeList(ComboBox.ObjectCollection items)
        {
            items.Clear();
            items.Add(Properties.Resources.HOME_PHONE);
            items.Add(Properties.Resources.WORK_PHONE);
            items.Add(Properties.Resources.MOBILE_PHONE);
        }

        /// <summary>Fills a list with the dealer's phone types.</summary>
        public void InitDealerPhoneTypeList(ComboBox.ObjectCollection items)
        {
            InitPhoneTypeList(items);
        }

        /// <summary>Starts a new project: default customer texts, the remembered dealer.</summary>
        public void NewProject()
        {
            // Clearing is all a reset needs: every field then comes from the default texts, and
            // dealer fields come from the registry first.
            customerInfo.Clear();
            dealerInfo.Clear();
        }
        #endregion

        #region Project xml
        /// <summary>Writes the project as xml.</summary>
        public XmlDocument GetProjectXml()
        {
            XmlDocument doc = new XmlDocument();
            // The layout is a project root with one customer-info element holding all 28 customer
            // and dealer elements; there is no separate dealer node.
            XmlNode project = doc.AppendChild(doc.CreateElement(Properties.Resources.NODE_NAME_PROJECT));
            XmlNode info = project.AppendChild(doc.CreateElement(Properties.Resources.NODE_NAME_CUSTOMER_INFO));

            // The getters supply every value, so defaults and registry-kept dealer values are
            // written into the file too.
            for (int i = 0; i < customerNodes.Length; i++)
                info.AppendChild(doc.CreateElement(customerNodes[i])).InnerText = GetCustomerInfo((CustomerInfoFields)i);
            for (int i = 0; i < dealerNodes.Length; i++)
                info.AppendChild(doc.CreateElement(dealerNodes[i])).InnerText = GetDealerInfo((DealerInfoFields)i);

            return doc;
        }

        /// <summary>Reads the project from xml written by GetProjectXml.</summary>
        public void LoadProjectXml(XmlDocument doc)
        {
            // The path is relative to the document, so the root element must be the project node;
            // anything else raises XmlException, which OpenProjectFile catches.
            XmlNode info = doc.SelectSingleNode(Properties.Resources.NODE_NAME_PROJECT + "/" + Properties.Resources.NODE_NAME_CUSTOMER_INFO);
            if (info == null)
                throw new XmlException("Not a project file.");

            // The project is reset before reading, so fields missing from the file fall back
            // instead of keeping values from the previous project.
            NewProject();
            for (int i = 0; i < customerNodes.Length; i++)
            {
                // The indexer returns the first child element with that name, or null when there
                // is none, which leaves the field unset.
                XmlNode node = info[customerNodes[i]];
                if (node != null)
                    customerInfo[(CustomerInfoFields)i] = node.InnerText;
            }
            for (int i = 0; i < dealerNodes.Length; i++)
            {
                // Loaded dealer values go only into the dictionary; unlike SetDealerInfo, loading
                // does not write them to the registry.
                XmlNode node = info[dealerNodes[i]];
                if (node != null)
                    dealerInfo[(DealerInfoFields)i] = node.InnerText;
            }
        }
        #endregion
    }
}
