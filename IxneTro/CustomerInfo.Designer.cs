namespace IxneTro {
    /// <summary>
    /// Project info css screen
    /// </summary>
    public partial class CustomerInfo : FenvaVel.ConfigToolScreen {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // For the winforms designer only.
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.label2 = new System.Windows.Forms.Label();
            this.projectName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.email = new System.Windows.Forms.TextBox();
            this.phone2Type = new System.Windows.Forms.ComboBox();
            this.phone1Type = new System.Windows.Forms.ComboBox();
            this.phoneNumber2 = new System.Windows.Forms.TextBox();
            this.phoneNumber1 = new System.Windows.Forms.TextBox();
            this.getMap = new System.Windows.Forms.Button();
            this.zipCode = new System.Windows.Forms.TextBox();
            this.state = new System.Windows.Forms.TextBox();
            this.city = new System.Windows.Forms.TextBox();
            this.address = new System.Windows.Forms.TextBox();
            this.lastName = new System.Windows.Forms.TextBox();
            this.firstName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comments = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dealerURL = new System.Windows.Forms.TextBox();
            this.dealerEmail = new System.Windows.Forms.TextBox();
            this.dealerPhone2Type = new System.Windows.Forms.ComboBox();
            this.dealerZipcode = new System.Windows.Forms.TextBox();
            this.installerName = new System.Windows.Forms.TextBox();
            this.dealerState = new System.Windows.Forms.TextBox();
            this.dealerPhone1Type = new System.Windows.Forms.ComboBox();
            this.dealerCity = new System.Windows.Forms.TextBox();
            this.installerCertification = new System.Windows.Forms.TextBox();
            this.dealerAddress = new System.Windows.Forms.TextBox();
            this.dealerPhone2 = new System.Windows.Forms.TextBox();
            this.dealerCertification = new System.Windows.Forms.TextBox();
            this.dealerPhone1 = new System.Windows.Forms.TextBox();
            this.dealerName = new System.Windows.Forms.TextBox();
            this.serialNumber = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "Project Info";
            // 
            // projectName
            // 
            this.projectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectName.Location = new System.Drawing.Point(10, 58);
            this.projectName.MaxLength = 20;
            this.projectName.Name = CONTROL_NAME_PROJECT_NAME_TEXT;
            this.projectName.Size = new System.Drawing.Size(306, 20);
            this.projectName.TabIndex = 0;
            this.projectName.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.projectName.Click += new System.EventHandler(this.controlSelected);
            this.projectName.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.email);
            this.groupBox1.Controls.Add(this.phone2Type);
            this.groupBox1.Controls.Add(this.phone1Type);
            this.groupBox1.Controls.Add(this.phoneNumber2);
            this.groupBox1.Controls.Add(this.phoneNumber1);
            this.groupBox1.Controls.Add(this.getMap);
            this.groupBox1.Controls.Add(this.zipCode);
            this.groupBox1.Controls.Add(this.state);
            this.groupBox1.Controls.Add(this.city);
            this.groupBox1.Controls.Add(this.address);
            this.groupBox1.Controls.Add(this.lastName);
            this.groupBox1.Controls.Add(this.firstName);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 95);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(753, 180);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Customer Contact Information";
            // 
            // email
            // 
            this.email.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.email.Location = new System.Drawing.Point(149, 144);
            this.email.MaxLength = 40;
            this.email.Name = CONTROL_NAME_EMAIL_TEXT;
            this.email.Size = new System.Drawing.Size(231, 21);
            this.email.TabIndex = 10;
            this.email.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.email.Click += new System.EventHandler(this.controlSelected);
            this.email.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // phone2Type
            // 
            this.phone2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.phone2Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.phone2Type.FormattingEnabled = true;
            this.phone2Type.Location = new System.Drawing.Point(578, 104);
            this.phone2Type.Name = "phone2Type";
            this.phone2Type.Size = new System.Drawing.Size(143, 23);
            this.phone2Type.TabIndex = 8;
            this.phone2Type.SelectedIndexChanged += new System.EventHandler(this.phone2Type_SelectedIndexChanged);
            // 
            // phone1Type
            // 
            this.phone1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.phone1Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.phone1Type.FormattingEnabled = true;
            this.phone1Type.Location = new System.Drawing.Point(578, 66);
            this.phone1Type.Name = "phone1Type";
            this.phone1Type.Size = new System.Drawing.Size(143, 23);
            this.phone1Type.TabIndex = 4;
            this.phone1Type.SelectedIndexChanged += new System.EventHandler(this.phone1Type_SelectedIndexChanged);
            // 
            // phoneNumber2
            // 
            this.phoneNumber2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.phoneNumber2.Location = new System.Drawing.Point(394, 105);
            this.phoneNumber2.MaxLength = 15;
            this.phoneNumber2.Name = CONTROL_NAME_PHONE2_TEXT;
            this.phoneNumber2.Size = new System.Drawing.Size(164, 21);
            this.phoneNumber2.TabIndex = 7;
            this.phoneNumber2.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.phoneNumber2.Click += new System.EventHandler(this.controlSelected);
            this.phoneNumber2.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // phoneNumber1
            // 
            this.phoneNumber1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.phoneNumber1.Location = new System.Drawing.Point(394, 66);
            this.phoneNumber1.MaxLength = 15;
            this.phoneNumber1.Name = CONTROL_NAME_PHONE1_TEXT;
            this.phoneNumber1.Size = new System.Drawing.Size(164, 21);
            this.phoneNumber1.TabIndex = 3;
            this.phoneNumber1.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.phoneNumber1.Click += new System.EventHandler(this.controlSelected);
            this.phoneNumber1.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // getMap
            // 
            this.getMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.getMap.Location = new System.Drawing.Point(578, 143);
            this.getMap.Name = "getMap";
            this.getMap.Size = new System.Drawing.Size(133, 23);
            this.getMap.TabIndex = 11;
            this.getMap.Text = "Get a Map";
            this.getMap.UseVisualStyleBackColor = true;
            this.getMap.Click += new System.EventHandler(this.getMap_Click);
            // 
            // zipCode
            // 
            this.zipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zipCode.Location = new System.Drawing.Point(8, 144);
            this.zipCode.MaxLength = 10;
            this.zipCode.Name = CONTROL_NAME_ZIPCODE_TEXT;
            this.zipCode.Size = new System.Drawing.Size(121, 21);
            this.zipCode.TabIndex = 9;
            this.zipCode.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.zipCode.Click += new System.EventHandler(this.controlSelected);
            this.zipCode.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // state
            // 
            this.state.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.state.Location = new System.Drawing.Point(247, 105);
            this.state.MaxLength = 2;
            this.state.Name = CONTROL_NAME_STATE_TEXT;
            this.state.Size = new System.Drawing.Size(133, 21);
            this.state.TabIndex = 6;
            this.state.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.state.Click += new System.EventHandler(this.controlSelected);
            this.state.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // city
            // 
            this.city.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.city.Location = new System.Drawing.Point(8, 105);
            this.city.MaxLength = 15;
            this.city.Name = CONTROL_NAME_CITY_TEXT;
            this.city.Size = new System.Drawing.Size(219, 21);
            this.city.TabIndex = 5;
            this.city.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.city.Click += new System.EventHandler(this.controlSelected);
            this.city.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // address
            // 
            this.address.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.address.Location = new System.Drawing.Point(8, 66);
            this.address.MaxLength = 35;
            this.address.Name = CONTROL_NAME_ADDRESS_TEXT;
            this.address.Size = new System.Drawing.Size(372, 21);
            this.address.TabIndex = 2;
            this.address.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.address.Click += new System.EventHandler(this.controlSelected);
            this.address.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // lastName
            // 
            this.lastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lastName.Location = new System.Drawing.Point(350, 27);
            this.lastName.MaxLength = 15;
            this.lastName.Name = CONTROL_NAME_LAST_NAME_TEXT;
            this.lastName.Size = new System.Drawing.Size(372, 21);
            this.lastName.TabIndex = 1;
            this.lastName.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.lastName.Click += new System.EventHandler(this.controlSelected);
            this.lastName.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // firstName
            // 
            this.firstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firstName.Location = new System.Drawing.Point(8, 27);
            this.firstName.MaxLength = 15;
            this.firstName.Name = CONTROL_NAME_FIRST_NAME_TEXT;
            this.firstName.Size = new System.Drawing.Size(302, 21);
            this.firstName.TabIndex = 0;
            this.firstName.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.firstName.Click += new System.EventHandler(this.controlSelected);
            this.firstName.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comments);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 527);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(753, 165);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Comments:";
            // 
            // comments
            // 
            this.comments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comments.Location = new System.Drawing.Point(8, 21);
            this.comments.Multiline = true;
            this.comments.Name = CONTROL_NAME_COMMENTS_TEXT;
            this.comments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.comments.Size = new System.Drawing.Size(727, 128);
            this.comments.TabIndex = 0;
            this.comments.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.comments.Click += new System.EventHandler(this.controlSelected);
            this.comments.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dealerURL);
            this.groupBox3.Controls.Add(this.dealerEmail);
            this.groupBox3.Controls.Add(this.dealerPhone2Type);
            this.groupBox3.Controls.Add(this.dealerZipcode);
            this.groupBox3.Controls.Add(this.installerName);
            this.groupBox3.Controls.Add(this.dealerState);
            this.groupBox3.Controls.Add(this.dealerPhone1Type);
            this.groupBox3.Controls.Add(this.dealerCity);
            this.groupBox3.Controls.Add(this.installerCertification);
            this.groupBox3.Controls.Add(this.dealerAddress);
            this.groupBox3.Controls.Add(this.dealerPhone2);
            this.groupBox3.Controls.Add(this.dealerCertification);
            this.groupBox3.Controls.Add(this.dealerPhone1);
            this.groupBox3.Controls.Add(this.dealerName);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(6, 286);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(753, 231);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dealer Information";
            // 
            // dealerURL
            // 
            this.dealerURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerURL.Location = new System.Drawing.Point(394, 184);
            this.dealerURL.MaxLength = 40;
            this.dealerURL.Name = CONTROL_NAME_DEALER_URL_TEXT;
            this.dealerURL.Size = new System.Drawing.Size(328, 20);
            this.dealerURL.TabIndex = 13;
            this.dealerURL.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerURL.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerEmail
            // 
            this.dealerEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerEmail.Location = new System.Drawing.Point(150, 184);
            this.dealerEmail.MaxLength = 40;
            this.dealerEmail.Name = CONTROL_NAME_DEALER_EMAIL_TEXT;
            this.dealerEmail.Size = new System.Drawing.Size(231, 20);
            this.dealerEmail.TabIndex = 12;
            this.dealerEmail.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerEmail.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerPhone2Type
            // 
            this.dealerPhone2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dealerPhone2Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerPhone2Type.FormattingEnabled = true;
            this.dealerPhone2Type.Location = new System.Drawing.Point(578, 138);
            this.dealerPhone2Type.Name = "dealerPhone2Type";
            this.dealerPhone2Type.Size = new System.Drawing.Size(143, 21);
            this.dealerPhone2Type.TabIndex = 10;
            this.dealerPhone2Type.SelectedIndexChanged += new System.EventHandler(this.dealerPhone2Type_SelectedIndexChanged);
            // 
            // dealerZipcode
            // 
            this.dealerZipcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerZipcode.Location = new System.Drawing.Point(9, 184);
            this.dealerZipcode.MaxLength = 10;
            this.dealerZipcode.Name = CONTROL_NAME_DEALER_ZIPCODE_TEXT;
            this.dealerZipcode.Size = new System.Drawing.Size(121, 20);
            this.dealerZipcode.TabIndex = 11;
            this.dealerZipcode.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerZipcode.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // installerName
            // 
            this.installerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.installerName.Location = new System.Drawing.Point(9, 24);
            this.installerName.MaxLength = 30;
            this.installerName.Name = CONTROL_NAME_INSTALLER_NAME_TEXT;
            this.installerName.Size = new System.Drawing.Size(371, 20);
            this.installerName.TabIndex = 0;
            this.installerName.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.installerName.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerState
            // 
            this.dealerState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerState.Location = new System.Drawing.Point(248, 139);
            this.dealerState.MaxLength = 2;
            this.dealerState.Name = CONTROL_NAME_DEALER_STATE_TEXT;
            this.dealerState.Size = new System.Drawing.Size(133, 20);
            this.dealerState.TabIndex = 8;
            this.dealerState.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerState.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerPhone1Type
            // 
            this.dealerPhone1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dealerPhone1Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerPhone1Type.FormattingEnabled = true;
            this.dealerPhone1Type.Location = new System.Drawing.Point(578, 100);
            this.dealerPhone1Type.Name = "dealerPhone1Type";
            this.dealerPhone1Type.Size = new System.Drawing.Size(143, 21);
            this.dealerPhone1Type.TabIndex = 6;
            this.dealerPhone1Type.SelectedIndexChanged += new System.EventHandler(this.dealerPhone1Type_SelectedIndexChanged);
            // 
            // dealerCity
            // 
            this.dealerCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerCity.Location = new System.Drawing.Point(9, 139);
            this.dealerCity.MaxLength = 15;
            this.dealerCity.Name = CONTROL_NAME_DEALER_CITY_TEXT;
            this.dealerCity.Size = new System.Drawing.Size(219, 20);
            this.dealerCity.TabIndex = 7;
            this.dealerCity.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerCity.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // installerCertification
            // 
            this.installerCertification.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.installerCertification.Location = new System.Drawing.Point(394, 24);
            this.installerCertification.MaxLength = 25;
            this.installerCertification.Name = CONTROL_NAME_INSTALLER_CERT_TEXT;
            this.installerCertification.Size = new System.Drawing.Size(328, 20);
            this.installerCertification.TabIndex = 1;
            this.installerCertification.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.installerCertification.Click += new System.EventHandler(this.controlSelected);
            this.installerCertification.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerAddress
            // 
            this.dealerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerAddress.Location = new System.Drawing.Point(9, 100);
            this.dealerAddress.MaxLength = 40;
            this.dealerAddress.Name = CONTROL_NAME_DEALER_ADDRESS_TEXT;
            this.dealerAddress.Size = new System.Drawing.Size(372, 20);
            this.dealerAddress.TabIndex = 4;
            this.dealerAddress.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerAddress.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerPhone2
            // 
            this.dealerPhone2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerPhone2.Location = new System.Drawing.Point(394, 139);
            this.dealerPhone2.MaxLength = 12;
            this.dealerPhone2.Name = CONTROL_NAME_DEALER_PHONE2_TEXT;
            this.dealerPhone2.Size = new System.Drawing.Size(164, 20);
            this.dealerPhone2.TabIndex = 9;
            this.dealerPhone2.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerPhone2.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerCertification
            // 
            this.dealerCertification.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerCertification.Location = new System.Drawing.Point(394, 61);
            this.dealerCertification.MaxLength = 25;
            this.dealerCertification.Name = CONTROL_NAME_DEALER_CERT_TEXT;
            this.dealerCertification.Size = new System.Drawing.Size(328, 20);
            this.dealerCertification.TabIndex = 3;
            this.dealerCertification.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerCertification.Click += new System.EventHandler(this.controlSelected);
            this.dealerCertification.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerPhone1
            // 
            this.dealerPhone1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerPhone1.Location = new System.Drawing.Point(394, 100);
            this.dealerPhone1.MaxLength = 12;
            this.dealerPhone1.Name = CONTROL_NAME_DEALER_PHONE1_TEXT;
            this.dealerPhone1.Size = new System.Drawing.Size(164, 20);
            this.dealerPhone1.TabIndex = 5;
            this.dealerPhone1.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerPhone1.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // dealerName
            // 
            this.dealerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealerName.Location = new System.Drawing.Point(9, 61);
            this.dealerName.MaxLength = 30;
            this.dealerName.Name = CONTROL_NAME_DEALER_NAME_TEXT;
            this.dealerName.Size = new System.Drawing.Size(371, 20);
            this.dealerName.TabIndex = 2;
            this.dealerName.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.dealerName.Click += new System.EventHandler(this.controlSelected);
            this.dealerName.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // serialNumber
            // 
            this.serialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumber.Location = new System.Drawing.Point(400, 58);
            this.serialNumber.MaxLength = 25;
            this.serialNumber.Name = CONTROL_NAME_SERIAL_NUMBER_TEXT;
            this.serialNumber.Size = new System.Drawing.Size(324, 20);
            this.serialNumber.TabIndex = 1;
            this.serialNumber.TextChanged += new System.EventHandler(this.customerInfoChanged);
            this.serialNumber.Click += new System.EventHandler(this.controlSelected);
            this.serialNumber.Leave += new System.EventHandler(this.customerInfoLeave);
            // 
            // CustomerInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.serialNumber);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.projectName);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CustomerInfo";
            this.Size = new System.Drawing.Size(785, 813);
            this.Leave += new System.EventHandler(this.customerInfoLeave);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // winforms inputs
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox projectName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox firstName;
        private System.Windows.Forms.TextBox lastName;
        private System.Windows.Forms.TextBox phoneNumber1;
        private System.Windows.Forms.Button getMap;
        private System.Windows.Forms.TextBox zipCode;
        private System.Windows.Forms.TextBox state;
        private System.Windows.Forms.TextBox city;
        private System.Windows.Forms.TextBox address;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.ComboBox phone2Type;
        private System.Windows.Forms.ComboBox phone1Type;
        private System.Windows.Forms.TextBox phoneNumber2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox comments;
        private System.Windows.Forms.TextBox serialNumber;

        // Dealer information winforms
        private System.Windows.Forms.TextBox installerCertification;
        private System.Windows.Forms.TextBox dealerCertification;
        private System.Windows.Forms.TextBox dealerName;
        private System.Windows.Forms.TextBox installerName;
        private System.Windows.Forms.ComboBox dealerPhone2Type;
        private System.Windows.Forms.ComboBox dealerPhone1Type;
        private System.Windows.Forms.TextBox dealerPhone2;
        private System.Windows.Forms.TextBox dealerPhone1;
        private System.Windows.Forms.TextBox dealerEmail;
        private System.Windows.Forms.TextBox dealerZipcode;
        private System.Windows.Forms.TextBox dealerState;
        private System.Windows.Forms.TextBox dealerCity;
        private System.Windows.Forms.TextBox dealerAddress;
        private System.Windows.Forms.TextBox dealerURL;
        // End dealer information winforms
    }
}
