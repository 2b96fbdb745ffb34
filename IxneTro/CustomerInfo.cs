using FenvaVel;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xml = System.Xml;
using System.Drawing.Drawing2D;
using Properties = IXBERIO.Properties;

namespace IxneTro
{
    /// <summary>
    /// Project info css screen
    /// </summary>
    public partial class CustomerInfo : ConfigToolScreen
    {
        #region Control name constants
        /// <summary>
        /// These must equal the Name of the matching designer controls. The change and leave
        /// handlers pick the field by switching on the control's name.
        /// </summary>
        private const string CONTROL_NAME_PROJECT_NAME_TEXT = "projectName";
        private const string CONTROL_NAME_FIRST_NAME_TEXT = "firstName";
        private const string CONTROL_NAME_LAST_NAME_TEXT = "lastName";
        private const string CONTROL_NAME_ADDRESS_TEXT = "address";
        private const string CONTROL_NAME_CITY_TEXT = "city";
        private const string CONTROL_NAME_STATE_TEXT = "state";
        private const string CONTROL_NAME_ZIPCODE_TEXT = "zipCode";
        private const string CONTROL_NAME_PHONE1_TEXT = "phoneNumber1";
        private const string CONTROL_NAME_PHONE2_TEXT = "phoneNumber2";
        private const string CONTROL_NAME_EMAIL_TEXT = "email";
        private const string CONTROL_NAME_COMMENTS_TEXT = "comments";
        private const string CONTROL_NAME_DEALER_NAME_TEXT = "dealerName";
        private const string CONTROL_NAME_DEALER_ADDRESS_TEXT = "dealerAddress";
        private const string CONTROL_NAME_DEALER_CITY_TEXT = "dealerCity";
        private const string CONTROL_NAME_DEALER_STATE_TEXT = "dealerState";
        private const string CONTROL_NAME_DEALER_ZIPCODE_TEXT = "dealerZipcode";
        private const string CONTROL_NAME_DEALER_EMAIL_TEXT = "dealerEmail";
        private const string CONTROL_NAME_DEALER_PHONE1_TEXT = "dealerPhone1";
        private const string CONTROL_NAME_DEALER_PHONE2_TEXT = "dealerPhone2";
        private const string CONTROL_NAME_DEALER_URL_TEXT = "dealerURL";
        private const string CONTROL_NAME_DEALER_CERT_TEXT = "dealerCertification";
        private const string CONTROL_NAME_INSTALLER_CERT_TEXT = "installerCertification";
        private const string CONTROL_NAME_INSTALLER_NAME_TEXT = "installerName";
        private const string CONTROL_NAME_SERIAL_NUMBER_TEXT = "serialNumber";
        #endregion

        protected ControllerProject myParent;
        /// <summary>
        /// This is true while the screen fills its controls from the project. The change handlers
        /// check it so the fill does not write the values back, or store partial text, while the
        /// controls are being set.
        /// </summary>
        protected bool IsDrawing;

        /// <summary>
        /// Creates a new <see cref="CustomerInfo"/>.
        /// </summary>
        public CustomerInfo(ControllerProject parent)
        {
            myParent = parent;

            // The controls are created here, so the combo lists can only be filled after this
            // call.
            InitializeComponent();

            // populate the phone type(s) from the registry settings
            myParent.InitPhoneTypeList(phone1Type.Items);
            // All four combo boxes get the same three phone types, and the FindString calls later
            // search these items.
            myParent.InitPhoneTypeList(phone2Type.Items);

            // populate the dealer phone type(s)
            myParent.InitDealerPhoneTypeList(dealerPhone1Type.Items);
            myParent.InitDealerPhoneTypeList(dealerPhone2Type.Items);

            // load the dealer info from the registry
            RestoreDealerInfoFromRegistry();
        }

        // this function gets the dealer info from
        // the registry cache and setups the screen
        // the default dealer info (if the cache
        // doesn't exist)
        protected void RestoreDealerInfoFromRegistry()
        {
            // This ends by setting IsDrawing to false, even when called from GetScreenContents.
            // The caller's guard therefore ends here, and anything the caller does afterwards runs
            // unguarded.
            IsDrawing = true;

            // GetDealerInfo reads the project's value first, then the registry, then the default
            // text.
            dealerName.Text = myParent.GetDealerInfo(DealerInfoFields.Name);
            dealerCertification.Text = myParent.GetDealerInfo(DealerInfoFields.Certification);
            installerCertification.Text = myParent.GetDealerInfo(DealerInfoFields.InstallerCertification);
            installerName.Text = myParent.GetDealerInfo(DealerInfoFields.InstallerName);
            dealerAddress.Text = myParent.GetDealerInfo(DealerInfoFields.Address);
            dealerCity.Text = myParent.GetDealerInfo(DealerInfoFields.City);
            dealerState.Text = myParent.GetDealerInfo(DealerInfoFields.State);
            dealerZipcode.Text = myParent.GetDealerInfo(DealerInfoFields.ZipCode);
            dealerEmail.Text = myParent.GetDealerInfo(DealerInfoFields.Email);

            // set the dealer phone 1 type
            dealerPhone1.Text = myParent.GetDealerInfo(DealerInfoFields.Phone1);
            // FindString matches a prefix, ignoring case, and gives -1 when no item matches. A
            // SelectedIndex of -1 leaves the combo box with no selection.
            dealerPhone1Type.SelectedIndex = dealerPhone1Type.FindString(myParent.GetDealerInfo(DealerInfoFields.Phone1Type));

            dealerPhone2.Text = myParent.GetDealerInfo(DealerInfoFields.Phone2);
            // set the dealer phone 2 type
            dealerPhone2Type.SelectedIndex = dealerPhone2Type.FindString(myParent.GetDealerInfo(DealerInfoFields.Phone2Type));

            IsDrawing = false;
        }

        // this function sets the entire contents of the text 
        // box selected. I used this so I don't have to click
        // on the text box and then page down
        private void controlSelected(object sender, EventArgs e)
        {
            // This handler must only be wired to text boxes, because any other sender makes this
            // cast throw.
            TextBox control = (TextBox)sender;
            control.SelectAll();
        }

        // this function updates the internal controller project
        // customer info as the textbox(s) change
        // This allows me to do any validations and add "error"
        // handling as necessary
        /// <summary>
        /// Update the customer info textboxes (non-combobox)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customerInfoChanged(object sender, EventArgs e)
        {
            // if we are currently drawing the screen contents
            // do NOT attempt to update the customer info
            // data -- we will only overwrite that with
            // what we pull FROM the data
            if (IsDrawing)
                return;

            // the sender will tell us who is calling me and since I have
            // one event handler for all of these text boxes I am
            // going to have to look at the name of the text box
            // to know which field to set
            TextBox control = (TextBox)sender;

            // A name that matches no case is ignored. The serial and dealer cases read their text
            // box by field rather than through sender, which gives the same text as long as the
            // names match.
            switch (control.Name)
            {
                case CONTROL_NAME_PROJECT_NAME_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.ProjectName, control.Text);
                    break;
                case CONTROL_NAME_SERIAL_NUMBER_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.SerialNumber, serialNumber.Text);
                    break;
                case CONTROL_NAME_FIRST_NAME_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.FirstName, control.Text);
                    break;
                case CONTROL_NAME_LAST_NAME_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.LastName, control.Text);
                    break;
                case CONTROL_NAME_ADDRESS_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.Address, control.Text);
                    break;
                case CONTROL_NAME_CITY_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.City, control.Text);
                    break;
                case CONTROL_NAME_STATE_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.State, control.Text);
                    break;
                case CONTROL_NAME_ZIPCODE_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.ZipCode, control.Text);
                    break;
                case CONTROL_NAME_PHONE1_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.Phone1, control.Text);
                    break;
                case CONTROL_NAME_PHONE2_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.Phone2, control.Text);
                    break;
                case CONTROL_NAME_EMAIL_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.Email, control.Text);
                    break;
                case CONTROL_NAME_COMMENTS_TEXT:
                    myParent.SetCustomerInfo(CustomerInfoFields.Comments, control.Text);
                    break;
                case CONTROL_NAME_DEALER_NAME_TEXT:
                    // Each dealer change is also written to the registry through SetDealerInfo,
                    // except the URL.
                    myParent.SetDealerInfo(DealerInfoFields.Name, dealerName.Text);
                    break;
                case CONTROL_NAME_DEALER_CERT_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.Certification, dealerCertification.Text);
                    break;
                case CONTROL_NAME_INSTALLER_CERT_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.InstallerCertification, installerCertification.Text);
                    break;
                case CONTROL_NAME_INSTALLER_NAME_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.InstallerName, installerName.Text);
                    break;
                case CONTROL_NAME_DEALER_ADDRESS_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.Address, dealerAddress.Text);
                    break;
                case CONTROL_NAME_DEALER_CITY_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.City, dealerCity.Text);
                    break;
                case CONTROL_NAME_DEALER_STATE_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.State, dealerState.Text);
                    break;
                case CONTROL_NAME_DEALER_ZIPCODE_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.ZipCode, dealerZipcode.Text);
                    break;
                case CONTROL_NAME_DEALER_EMAIL_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.Email, dealerEmail.Text);
                    break;
                case CONTROL_NAME_DEALER_PHONE1_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.Phone1, dealerPhone1.Text);
                    break;
                case CONTROL_NAME_DEALER_PHONE2_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.Phone2, dealerPhone2.Text);
                    break;
                case CONTROL_NAME_DEALER_URL_TEXT:
                    myParent.SetDealerInfo(DealerInfoFields.URL, dealerURL.Text);
                    break;
            }
        }

        // the this is the handler for the leave event
        // this should handle 'clearing' the field as needed
        // for required fields user will need to enter 
        // something or set them back to default (if empty)
        /// <summary>
        /// Update the customer info textbox (non-combobox) if empty and leaving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customerInfoLeave(object sender, EventArgs e)
        {
            if (IsDrawing)
                return;

            // A sender that is not a text box is ignored here rather than throwing.
            TextBox control;
            try
            {
                control = (TextBox)sender;
            }
            catch (Exception)
            {
                return;
            }

            switch (control.Name)
            {
                case CONTROL_NAME_PROJECT_NAME_TEXT:
                    // An emptied field gets its default text back, the same text GetCustomerInfo
                    // gives for a field that was never set.
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_PROJECT_NAME;
                    break;
                case CONTROL_NAME_SERIAL_NUMBER_TEXT:

                    // The default serial depends on the system type, as in GetCustomerInfo: the
                    // MCA one for the two MCA system types, the ACA one for any other.
                    if (control.Text == "")
                        if (myParent.SystemType == SystemType.Mca66v1 || myParent.SystemType == SystemType.MCA66v2)
                            control.Text = Properties.Resources.DEFAULT_MCA_SERIAL_NUM;
                        else
                            control.Text = Properties.Resources.DEFAULT_ACA_SERIAL_NUM;
                    break;
                case CONTROL_NAME_FIRST_NAME_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_FIRST_NAME;
                    break;
                case CONTROL_NAME_LAST_NAME_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_LAST_NAME;
                    break;
                case CONTROL_NAME_ADDRESS_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_ADDRESS;
                    break;
                case CONTROL_NAME_CITY_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_CITY;
                    break;
                case CONTROL_NAME_STATE_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_STATE;
                    break;
                case CONTROL_NAME_ZIPCODE_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_ZIP_CODE;
                    break;
                case CONTROL_NAME_PHONE1_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_PHONE;
                    break;
                case CONTROL_NAME_PHONE2_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_PHONE;
                    break;
                case CONTROL_NAME_EMAIL_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_EMAIL;
                    break;
                case CONTROL_NAME_COMMENTS_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_COMMENTS;
                    break;
                // The dealer defaults match the ones in GetDealerInfo. The dealer address, city,
                // state, zip code, email and phone defaults share the customer's default texts.
                case CONTROL_NAME_DEALER_NAME_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_DEALER_NAME;
                    break;
                case CONTROL_NAME_DEALER_CERT_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_DEALER_CERT;
                    break;
                case CONTROL_NAME_INSTALLER_CERT_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_INSTALL_CERT;
                    break;
                case CONTROL_NAME_INSTALLER_NAME_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_INSTALLER_NAME;
                    break;
                case CONTROL_NAME_DEALER_ADDRESS_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_ADDRESS;
                    break;
                case CONTROL_NAME_DEALER_CITY_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_CITY;
                    break;
                case CONTROL_NAME_DEALER_STATE_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_STATE;
                    break;
                case CONTROL_NAME_DEALER_ZIPCODE_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_ZIP_CODE;
                    break;
                case CONTROL_NAME_DEALER_EMAIL_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_EMAIL;
                    break;
                case CONTROL_NAME_DEALER_PHONE1_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_PHONE;
                    break;
                case CONTROL_NAME_DEALER_PHONE2_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_PHONE;
                    break;
                case CONTROL_NAME_DEALER_URL_TEXT:
                    if (control.Text == "")
                        control.Text = Properties.Resources.DEFAULT_URL;
                    break;
            }
        }

        // this function gets called whenever the user clicks 
        // on this tab which is the actual "screen"
        // this function is were we would want to load
        // the screen with all of the appropriate (default?)
        // values
        public override void SelectScreen()
        {
            IsDrawing = true;

            // GetScreenContents sets and clears IsDrawing itself. Setting it here as well keeps
            // the fill guarded even if that ever changes.
            GetScreenContents();

            IsDrawing = false;

            // The base call runs only after the guard is off, so changes made from there are
            // stored.
            base.SelectScreen();
        }

        // setup the css screen by updating the
        // contents of the screen
        protected void GetScreenContents()
        {
            // This sets its own guard so it is also safe to call from somewhere other than
            // SelectScreen.
            IsDrawing = true;

            // get the project name
            projectName.Text = myParent.GetCustomerInfo(CustomerInfoFields.ProjectName);

            // get the contact information
            firstName.Text = myParent.GetCustomerInfo(CustomerInfoFields.FirstName);
            lastName.Text = myParent.GetCustomerInfo(CustomerInfoFields.LastName);
            address.Text = myParent.GetCustomerInfo(CustomerInfoFields.Address);
            city.Text = myParent.GetCustomerInfo(CustomerInfoFields.City);
            state.Text = myParent.GetCustomerInfo(CustomerInfoFields.State);
            zipCode.Text = myParent.GetCustomerInfo(CustomerInfoFields.ZipCode);
            phoneNumber1.Text = myParent.GetCustomerInfo(CustomerInfoFields.Phone1);
            // The phone type is selected by its text, so a stored type that no item starts with
            // leaves no selection.
            phone1Type.SelectedIndex = phone1Type.FindString(myParent.GetCustomerInfo(CustomerInfoFields.Phone1Type));
            phoneNumber2.Text = myParent.GetCustomerInfo(CustomerInfoFields.Phone2);
            phone2Type.SelectedIndex = phone2Type.FindString(myParent.GetCustomerInfo(CustomerInfoFields.Phone2Type));
            email.Text = myParent.GetCustomerInfo(CustomerInfoFields.Email);
            comments.Text = myParent.GetCustomerInfo(CustomerInfoFields.Comments);

            // serial number
            serialNumber.Text = myParent.GetCustomerInfo(CustomerInfoFields.SerialNumber);

            // dealer info
            dealerURL.Text = myParent.GetDealerInfo(DealerInfoFields.URL);

            // This fills the remaining dealer fields after the customer fields, from the project's
            // value where one is set and from the registry otherwise.
            RestoreDealerInfoFromRegistry();

            // The certification boxes are only hidden here and never shown again, so they stay
            // hidden for the life of this screen once an MCA system type has been seen.
            if (myParent.SystemType == SystemType.Mca66v1 || myParent.SystemType == SystemType.MCA66v2) {
                installerCertification.Visible = false;
                dealerCertification.Visible = false;
            }

            IsDrawing = false;
        }

        // handler for the get map button 
        private void getMap_Click(object sender, EventArgs e)
        {
            // get the link from google maps
            string linkBack = Properties.Resources.GOOGLE_MAPS;

            // build the actual link using the customer info
            // by encoding it for the link
            linkBack = linkBack + Properties.Resources.START_ADDRESS + Uri.EscapeDataString(address.Text) +
                Properties.Resources.HTML_COMMA;

            linkBack = linkBack + Uri.EscapeDataString(city.Text) +
                Properties.Resources.HTML_COMMA;

            linkBack = linkBack + Uri.EscapeDataString(state.Text);

            ProcessStartInfo info = new ProcessStartInfo();
            info.Verb = Properties.Resources.OPEN;
            // Shell execute is needed so that a link given as the file name opens in the default
            // handler instead of being run as a program.
            info.UseShellExecute = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.FileName = linkBack;

            // try to open a browser
            try
            {
                // Any failure to start the handler is ignored, and no message is shown.
                Process.Start(info);
            }
            catch (Exception)
            {
                // we don't need to report this error
                // the app will still get the map link
                // and if we opened it here the csower
                // would get TWO maps which is less
                // than NOT optimal
            }
        }

        // Fix a bug where the phone information was not being saved when the drop down list
        // values were being changed.
        private void phone1Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsDrawing)
                return;

            // The combo box's Text is stored, so a later FindString on the same text selects the
            // same item again.
            myParent.SetCustomerInfo(CustomerInfoFields.Phone1Type, phone1Type.Text);
        }

        private void phone2Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsDrawing)
                return;

            myParent.SetCustomerInfo(CustomerInfoFields.Phone2Type, phone2Type.Text);
        }

        private void dealerPhone1Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsDrawing)
                return;

            // Like the text fields, a dealer phone type is also written to the registry for later
            // projects.
            myParent.SetDealerInfo(DealerInfoFields.Phone1Type, dealerPhone1Type.Text);
        }

        private void dealerPhone2Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsDrawing)
                return;

            myParent.SetDealerInfo(DealerInfoFields.Phone2Type, dealerPhone2Type.Text);
        }
    }
}
