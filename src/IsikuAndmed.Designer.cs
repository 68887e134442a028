namespace Sugupuu
{
    partial class IsikuAndmed
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button savePersonBtn;
        private System.Windows.Forms.TextBox personNameTxt;
        private System.Windows.Forms.Label personNameL;
        private System.Windows.Forms.Label personBirthL;
        private System.Windows.Forms.TextBox personBirthTxt;
        private System.Windows.Forms.Label personDeathL;
        private System.Windows.Forms.TextBox personDeathTxt;
        private System.Windows.Forms.Label personControlTimeL;
        private System.Windows.Forms.TextBox personControlTimeTxt;
        private System.Windows.Forms.Label personMarriageL;
        private System.Windows.Forms.TextBox personMarriageTxt;
        private System.Windows.Forms.Label personMobileL;
        private System.Windows.Forms.TextBox personMobileTxt;
        private System.Windows.Forms.Label personPhoneL;
        private System.Windows.Forms.TextBox personPhoneTxt;
        private System.Windows.Forms.Label personAddressL;
        private System.Windows.Forms.Label editPersonDataL;
        private System.Windows.Forms.Button addPersonBtn;
        private System.Windows.Forms.Label personGenderL;
        private System.Windows.Forms.Button deletePersonBtn;
        public SuguPuuDataSet suguPuuDataSet;
        private System.Windows.Forms.BindingSource personBindingSource;
        private System.Windows.Forms.DataGridView personGV;
        private System.Windows.Forms.Label choosePersonL;
        private System.Windows.Forms.Label bindPersonL;
        private System.Windows.Forms.Button bindPersonChildBtn;
        private System.Windows.Forms.Button bindPersonParentBtn;
        private System.Windows.Forms.Button bindPersonStepParentBtn;
        private System.Windows.Forms.Button bindPersonStepChildBtn;
        private System.Windows.Forms.Button bindPersonPartnerBtn;
        private System.Windows.Forms.Button bindPersonExPartnerBtn;
        private System.Windows.Forms.Button clearRelationsBtn;
        private System.Windows.Forms.RichTextBox personAddressRtb;
        private System.Windows.Forms.Label personChildrenL;
        private System.Windows.Forms.Label personParentsL;
        private System.Windows.Forms.Label personPartnersL;
        private System.Windows.Forms.Label personSistersBrothersL;
        private System.Windows.Forms.ListBox personChildrenLbx;
        private System.Windows.Forms.ListBox personParentsLbx;
        private System.Windows.Forms.ListBox personPartnersLbx;
        private System.Windows.Forms.ListBox personSistersBrothersLbx;
        private System.Windows.Forms.Button personChildrenChoiceBtn;
        private System.Windows.Forms.Button personParentsChoiceBtn;
        private System.Windows.Forms.Button personPartnersChoiceBtn;
        private System.Windows.Forms.Button personSistersBrothersChoiceBtn;
        private System.Windows.Forms.Label relChoiceL;
        private System.Windows.Forms.ListBox relChoiceLbx;
        private System.Windows.Forms.ListBox personCustomLbx;
        private System.Windows.Forms.Button personCustomChoiceBtn;
        private System.Windows.Forms.Label bindPersonRelationL;
 
        private System.Windows.Forms.RichTextBox bindPersonRelationRtb;
        private System.Windows.Forms.Button saveToDiskBtn;
        private System.Windows.Forms.Button loadFromDiskBtn;
        private System.Windows.Forms.OpenFileDialog openFDialog1;
        private System.Windows.Forms.SaveFileDialog saveFDialog1;
        private System.Windows.Forms.Label rootPersonL;
        private System.Windows.Forms.TextBox personGenderTxt;
        private System.Windows.Forms.Label personEmailL;
        private System.Windows.Forms.TextBox personEmailTxt;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn GenderGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn BirthGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeathGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn RootRelationGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodeGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarriageGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn MobileGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhoneGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddressGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn EmailGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ControlDateGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn personIdGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelationsKeyGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameKeyGV;
        private System.Windows.Forms.Label findTxtL;
        private System.Windows.Forms.TextBox findTxtTbx;
        private System.Windows.Forms.Button findTxtBtn;
        private System.Windows.Forms.Button mergeBtn;
        private System.Windows.Forms.Button makeRootBtn;
        public System.Windows.Forms.Button filterBtn;
        public System.Windows.Forms.Button filterAddSelectedBtn;
        public System.Windows.Forms.Button filterRemoveSelectedBtn;
        public System.Windows.Forms.Button filterClearBtn;
        public System.Windows.Forms.Button filterDetailsBtn;
        public System.Windows.Forms.Button removeFinderBtn;
        public System.Windows.Forms.Button addFilterRelBtn;
        public System.Windows.Forms.Button removeFilterRelBtn;
        private System.Windows.Forms.Button restoreBackBtn;
        private System.Windows.Forms.Button restoreForwardBtn;
        private System.Windows.Forms.Label restoreLabel;
        public System.Windows.Forms.Button findFieldBtn;
        public System.Windows.Forms.Button findModeBtn;
        public System.Windows.Forms.Button intersectFilterRelBtn;
        public System.Windows.Forms.Button addFinderBtn;
        public System.Windows.Forms.Button intersectFinderBtn;
        private System.Windows.Forms.Label relatedPersonL;
        private System.Windows.Forms.Button relatedPersonChoiceBtn;
        private System.Windows.Forms.CheckBox mergeNewPrefCbx;
        private System.Windows.Forms.Label mergeNewPrefL;
        private System.Windows.Forms.Button newTreeBtn;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.savePersonBtn = new System.Windows.Forms.Button();
            this.personNameTxt = new System.Windows.Forms.TextBox();
            this.personNameL = new System.Windows.Forms.Label();
            this.personBirthL = new System.Windows.Forms.Label();
            this.personBirthTxt = new System.Windows.Forms.TextBox();
            this.personDeathL = new System.Windows.Forms.Label();
            this.personDeathTxt = new System.Windows.Forms.TextBox();
            this.personControlTimeL = new System.Windows.Forms.Label();
            this.personControlTimeTxt = new System.Windows.Forms.TextBox();
            this.personMarriageL = new System.Windows.Forms.Label();
            this.personMarriageTxt = new System.Windows.Forms.TextBox();
            this.personMobileL = new System.Windows.Forms.Label();
            this.personMobileTxt = new System.Windows.Forms.TextBox();
            this.personPhoneL = new System.Windows.Forms.Label();
            this.personPhoneTxt = new System.Windows.Forms.TextBox();
            this.personAddressL = new System.Windows.Forms.Label();
            this.editPersonDataL = new System.Windows.Forms.Label();
            this.addPersonBtn = new System.Windows.Forms.Button();
            this.personGenderL = new System.Windows.Forms.Label();
            this.deletePersonBtn = new System.Windows.Forms.Button();
            this.personGV = new System.Windows.Forms.DataGridView();
            this.NameGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GenderGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BirthGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeathGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RootRelationGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodeGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarriageGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MobileGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhoneGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EmailGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ControlDateGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.personIdGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelationsKeyGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameKeyGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.personBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.suguPuuDataSet = new Sugupuu.SuguPuuDataSet();
            this.choosePersonL = new System.Windows.Forms.Label();
            this.bindPersonL = new System.Windows.Forms.Label();
            this.bindPersonChildBtn = new System.Windows.Forms.Button();
            this.bindPersonParentBtn = new System.Windows.Forms.Button();
            this.bindPersonStepParentBtn = new System.Windows.Forms.Button();
            this.bindPersonStepChildBtn = new System.Windows.Forms.Button();
            this.bindPersonPartnerBtn = new System.Windows.Forms.Button();
            this.bindPersonExPartnerBtn = new System.Windows.Forms.Button();
            this.clearRelationsBtn = new System.Windows.Forms.Button();
            this.personAddressRtb = new System.Windows.Forms.RichTextBox();
            this.personChildrenL = new System.Windows.Forms.Label();
            this.personParentsL = new System.Windows.Forms.Label();
            this.personPartnersL = new System.Windows.Forms.Label();
            this.personSistersBrothersL = new System.Windows.Forms.Label();
            this.personChildrenLbx = new System.Windows.Forms.ListBox();
            this.personParentsLbx = new System.Windows.Forms.ListBox();
            this.personPartnersLbx = new System.Windows.Forms.ListBox();
            this.personSistersBrothersLbx = new System.Windows.Forms.ListBox();
            this.personChildrenChoiceBtn = new System.Windows.Forms.Button();
            this.personParentsChoiceBtn = new System.Windows.Forms.Button();
            this.personPartnersChoiceBtn = new System.Windows.Forms.Button();
            this.personSistersBrothersChoiceBtn = new System.Windows.Forms.Button();
            this.relChoiceL = new System.Windows.Forms.Label();
            this.relChoiceLbx = new System.Windows.Forms.ListBox();
            this.personCustomLbx = new System.Windows.Forms.ListBox();
            this.personCustomChoiceBtn = new System.Windows.Forms.Button();
            this.bindPersonRelationL = new System.Windows.Forms.Label();
            this.bindPersonRelationRtb = new System.Windows.Forms.RichTextBox();
            this.saveToDiskBtn = new System.Windows.Forms.Button();
            this.loadFromDiskBtn = new System.Windows.Forms.Button();
            this.openFDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.rootPersonL = new System.Windows.Forms.Label();
            this.personGenderTxt = new System.Windows.Forms.TextBox();
            this.personEmailL = new System.Windows.Forms.Label();
            this.personEmailTxt = new System.Windows.Forms.TextBox();
            this.findTxtL = new System.Windows.Forms.Label();
            this.findTxtTbx = new System.Windows.Forms.TextBox();
            this.findTxtBtn = new System.Windows.Forms.Button();
            this.mergeBtn = new System.Windows.Forms.Button();
            this.makeRootBtn = new System.Windows.Forms.Button();
            this.filterBtn = new System.Windows.Forms.Button();
            this.filterAddSelectedBtn = new System.Windows.Forms.Button();
            this.filterRemoveSelectedBtn = new System.Windows.Forms.Button();
            this.filterClearBtn = new System.Windows.Forms.Button();
            this.filterDetailsBtn = new System.Windows.Forms.Button();
            this.removeFinderBtn = new System.Windows.Forms.Button();
            this.addFilterRelBtn = new System.Windows.Forms.Button();
            this.removeFilterRelBtn = new System.Windows.Forms.Button();
            this.restoreBackBtn = new System.Windows.Forms.Button();
            this.restoreForwardBtn = new System.Windows.Forms.Button();
            this.restoreLabel = new System.Windows.Forms.Label();
            this.findFieldBtn = new System.Windows.Forms.Button();
            this.findModeBtn = new System.Windows.Forms.Button();
            this.intersectFilterRelBtn = new System.Windows.Forms.Button();
            this.addFinderBtn = new System.Windows.Forms.Button();
            this.intersectFinderBtn = new System.Windows.Forms.Button();
            this.relatedPersonL = new System.Windows.Forms.Label();
            this.relatedPersonChoiceBtn = new System.Windows.Forms.Button();
            this.mergeNewPrefCbx = new System.Windows.Forms.CheckBox();
            this.mergeNewPrefL = new System.Windows.Forms.Label();
            this.newTreeBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.personGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.personBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.suguPuuDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // savePersonBtn
            // 
            this.savePersonBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.savePersonBtn.Location = new System.Drawing.Point(8, 621);
            this.savePersonBtn.Name = "savePersonBtn";
            this.savePersonBtn.Size = new System.Drawing.Size(87, 35);
            this.savePersonBtn.TabIndex = 40;
            this.savePersonBtn.Text = "Kinnita kirje \r\nmuutused";
            this.savePersonBtn.UseVisualStyleBackColor = true;
            this.savePersonBtn.Click += new System.EventHandler(this.savePerson_Click);
            // 
            // personNameTxt
            // 
            this.personNameTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personNameTxt.Location = new System.Drawing.Point(50, 395);
            this.personNameTxt.Name = "personNameTxt";
            this.personNameTxt.Size = new System.Drawing.Size(231, 20);
            this.personNameTxt.TabIndex = 21;
            this.personNameTxt.Validating += new System.ComponentModel.CancelEventHandler(this.personNameTxt_Validating);
            // 
            // personNameL
            // 
            this.personNameL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personNameL.AutoSize = true;
            this.personNameL.Location = new System.Drawing.Point(16, 402);
            this.personNameL.Name = "personNameL";
            this.personNameL.Size = new System.Drawing.Size(27, 13);
            this.personNameL.TabIndex = 20;
            this.personNameL.Text = "Nimi";
            // 
            // personBirthL
            // 
            this.personBirthL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personBirthL.AutoSize = true;
            this.personBirthL.Location = new System.Drawing.Point(11, 480);
            this.personBirthL.Name = "personBirthL";
            this.personBirthL.Size = new System.Drawing.Size(32, 13);
            this.personBirthL.TabIndex = 24;
            this.personBirthL.Text = "Sünd";
            // 
            // personBirthTxt
            // 
            this.personBirthTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personBirthTxt.Location = new System.Drawing.Point(50, 473);
            this.personBirthTxt.Name = "personBirthTxt";
            this.personBirthTxt.Size = new System.Drawing.Size(88, 20);
            this.personBirthTxt.TabIndex = 25;
            this.personBirthTxt.Validating += new System.ComponentModel.CancelEventHandler(this.date_Validating);
            // 
            // personDeathL
            // 
            this.personDeathL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personDeathL.AutoSize = true;
            this.personDeathL.Location = new System.Drawing.Point(12, 519);
            this.personDeathL.Name = "personDeathL";
            this.personDeathL.Size = new System.Drawing.Size(31, 13);
            this.personDeathL.TabIndex = 26;
            this.personDeathL.Text = "Surm";
            // 
            // personDeathTxt
            // 
            this.personDeathTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personDeathTxt.Location = new System.Drawing.Point(50, 512);
            this.personDeathTxt.Name = "personDeathTxt";
            this.personDeathTxt.Size = new System.Drawing.Size(88, 20);
            this.personDeathTxt.TabIndex = 27;
            this.personDeathTxt.Validating += new System.ComponentModel.CancelEventHandler(this.date_Validating);
            // 
            // personControlTimeL
            // 
            this.personControlTimeL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personControlTimeL.AutoSize = true;
            this.personControlTimeL.Location = new System.Drawing.Point(10, 597);
            this.personControlTimeL.Name = "personControlTimeL";
            this.personControlTimeL.Size = new System.Drawing.Size(60, 13);
            this.personControlTimeL.TabIndex = 30;
            this.personControlTimeL.Text = "Kontrollaeg";
            // 
            // personControlTimeTxt
            // 
            this.personControlTimeTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personControlTimeTxt.Location = new System.Drawing.Point(73, 590);
            this.personControlTimeTxt.Name = "personControlTimeTxt";
            this.personControlTimeTxt.Size = new System.Drawing.Size(65, 20);
            this.personControlTimeTxt.TabIndex = 31;
            this.personControlTimeTxt.Validating += new System.ComponentModel.CancelEventHandler(this.date_Validating);
            // 
            // personMarriageL
            // 
            this.personMarriageL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personMarriageL.AutoSize = true;
            this.personMarriageL.Location = new System.Drawing.Point(7, 554);
            this.personMarriageL.Name = "personMarriageL";
            this.personMarriageL.Size = new System.Drawing.Size(36, 13);
            this.personMarriageL.TabIndex = 28;
            this.personMarriageL.Text = "Abielu";
            // 
            // personMarriageTxt
            // 
            this.personMarriageTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personMarriageTxt.Location = new System.Drawing.Point(50, 551);
            this.personMarriageTxt.Name = "personMarriageTxt";
            this.personMarriageTxt.Size = new System.Drawing.Size(88, 20);
            this.personMarriageTxt.TabIndex = 29;
            this.personMarriageTxt.Validating += new System.ComponentModel.CancelEventHandler(this.date_Validating);
            // 
            // personMobileL
            // 
            this.personMobileL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personMobileL.AutoSize = true;
            this.personMobileL.Location = new System.Drawing.Point(152, 441);
            this.personMobileL.Name = "personMobileL";
            this.personMobileL.Size = new System.Drawing.Size(34, 13);
            this.personMobileL.TabIndex = 32;
            this.personMobileL.Text = "Mobiil";
            // 
            // personMobileTxt
            // 
            this.personMobileTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personMobileTxt.Location = new System.Drawing.Point(192, 434);
            this.personMobileTxt.Name = "personMobileTxt";
            this.personMobileTxt.Size = new System.Drawing.Size(84, 20);
            this.personMobileTxt.TabIndex = 33;
            // 
            // personPhoneL
            // 
            this.personPhoneL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personPhoneL.AutoSize = true;
            this.personPhoneL.Location = new System.Drawing.Point(147, 480);
            this.personPhoneL.Name = "personPhoneL";
            this.personPhoneL.Size = new System.Drawing.Size(43, 13);
            this.personPhoneL.TabIndex = 34;
            this.personPhoneL.Text = "Telefon";
            // 
            // personPhoneTxt
            // 
            this.personPhoneTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personPhoneTxt.Location = new System.Drawing.Point(192, 473);
            this.personPhoneTxt.Name = "personPhoneTxt";
            this.personPhoneTxt.Size = new System.Drawing.Size(84, 20);
            this.personPhoneTxt.TabIndex = 35;
            // 
            // personAddressL
            // 
            this.personAddressL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personAddressL.AutoSize = true;
            this.personAddressL.Location = new System.Drawing.Point(152, 537);
            this.personAddressL.Name = "personAddressL";
            this.personAddressL.Size = new System.Drawing.Size(45, 13);
            this.personAddressL.TabIndex = 38;
            this.personAddressL.Text = "Aadress";
            // 
            // editPersonDataL
            // 
            this.editPersonDataL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editPersonDataL.AutoSize = true;
            this.editPersonDataL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.editPersonDataL.Location = new System.Drawing.Point(9, 343);
            this.editPersonDataL.Name = "editPersonDataL";
            this.editPersonDataL.Size = new System.Drawing.Size(82, 26);
            this.editPersonDataL.TabIndex = 16;
            this.editPersonDataL.Text = "Isikuandmete\r\n muutmine";
            // 
            // addPersonBtn
            // 
            this.addPersonBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addPersonBtn.Location = new System.Drawing.Point(98, 346);
            this.addPersonBtn.Name = "addPersonBtn";
            this.addPersonBtn.Size = new System.Drawing.Size(64, 23);
            this.addPersonBtn.TabIndex = 17;
            this.addPersonBtn.Text = "Lisa isik";
            this.addPersonBtn.UseVisualStyleBackColor = true;
            this.addPersonBtn.Click += new System.EventHandler(this.addPersonBtn_Click);
            // 
            // personGenderL
            // 
            this.personGenderL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personGenderL.AutoSize = true;
            this.personGenderL.Location = new System.Drawing.Point(11, 441);
            this.personGenderL.Name = "personGenderL";
            this.personGenderL.Size = new System.Drawing.Size(32, 13);
            this.personGenderL.TabIndex = 22;
            this.personGenderL.Text = "Sugu";
            // 
            // deletePersonBtn
            // 
            this.deletePersonBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.deletePersonBtn.Location = new System.Drawing.Point(169, 334);
            this.deletePersonBtn.Name = "deletePersonBtn";
            this.deletePersonBtn.Size = new System.Drawing.Size(79, 35);
            this.deletePersonBtn.TabIndex = 18;
            this.deletePersonBtn.Text = "Kustuta \r\nvalitud isikud";
            this.deletePersonBtn.UseVisualStyleBackColor = true;
            this.deletePersonBtn.Click += new System.EventHandler(this.deletePersonBtn_Click);
            // 
            // personGV
            // 
            this.personGV.AllowUserToAddRows = false;
            this.personGV.AllowUserToDeleteRows = false;
            this.personGV.AllowUserToOrderColumns = true;
            this.personGV.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.personGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.personGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameGV,
            this.GenderGV,
            this.BirthGV,
            this.DeathGV,
            this.RootRelationGV,
            this.CodeGV,
            this.MarriageGV,
            this.MobileGV,
            this.PhoneGV,
            this.AddressGV,
            this.EmailGV,
            this.ControlDateGV,
            this.personIdGV,
            this.RelationsKeyGV,
            this.NameKeyGV});
            this.personGV.Cursor = System.Windows.Forms.Cursors.Default;
            this.personGV.DataSource = this.personBindingSource;
            this.personGV.Location = new System.Drawing.Point(11, 57);
            this.personGV.Name = "personGV";
            this.personGV.ReadOnly = true;
            this.personGV.RowHeadersWidth = 30;
            this.personGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.personGV.Size = new System.Drawing.Size(1123, 273);
            this.personGV.TabIndex = 15;
            this.personGV.TabStop = false;
            this.personGV.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.personGV_ColumnHeaderMouseClick);
            // 
            // NameGV
            // 
            this.NameGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NameGV.DataPropertyName = "Name";
            this.NameGV.HeaderText = "Nimi";
            this.NameGV.Name = "NameGV";
            this.NameGV.ReadOnly = true;
            this.NameGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NameGV.Width = 56;
            // 
            // GenderGV
            // 
            this.GenderGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.GenderGV.DataPropertyName = "Gender";
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.GenderGV.DefaultCellStyle = dataGridViewCellStyle2;
            this.GenderGV.HeaderText = "S";
            this.GenderGV.Name = "GenderGV";
            this.GenderGV.ReadOnly = true;
            this.GenderGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.GenderGV.Width = 5;
            // 
            // BirthGV
            // 
            this.BirthGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.BirthGV.DataPropertyName = "Birth";
            this.BirthGV.HeaderText = "Sünd";
            this.BirthGV.Name = "BirthGV";
            this.BirthGV.ReadOnly = true;
            this.BirthGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.BirthGV.Width = 61;
            // 
            // DeathGV
            // 
            this.DeathGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DeathGV.DataPropertyName = "Death";
            this.DeathGV.HeaderText = "Surm";
            this.DeathGV.Name = "DeathGV";
            this.DeathGV.ReadOnly = true;
            this.DeathGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DeathGV.Width = 60;
            // 
            // RootRelationGV
            // 
            this.RootRelationGV.DataPropertyName = "RootRelation";
            this.RootRelationGV.HeaderText = "Seos juurisikuga";
            this.RootRelationGV.Name = "RootRelationGV";
            this.RootRelationGV.ReadOnly = true;
            this.RootRelationGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.RootRelationGV.Width = 250;
            // 
            // CodeGV
            // 
            this.CodeGV.DataPropertyName = "Code";
            this.CodeGV.HeaderText = "Kood";
            this.CodeGV.Name = "CodeGV";
            this.CodeGV.ReadOnly = true;
            this.CodeGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CodeGV.Width = 80;
            // 
            // MarriageGV
            // 
            this.MarriageGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MarriageGV.DataPropertyName = "Marriage";
            this.MarriageGV.HeaderText = "Abielu";
            this.MarriageGV.Name = "MarriageGV";
            this.MarriageGV.ReadOnly = true;
            this.MarriageGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MarriageGV.Width = 67;
            // 
            // MobileGV
            // 
            this.MobileGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MobileGV.DataPropertyName = "Mobile";
            this.MobileGV.HeaderText = "Mob";
            this.MobileGV.Name = "MobileGV";
            this.MobileGV.ReadOnly = true;
            this.MobileGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MobileGV.Width = 56;
            // 
            // PhoneGV
            // 
            this.PhoneGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.PhoneGV.DataPropertyName = "Phone";
            this.PhoneGV.HeaderText = "Tel";
            this.PhoneGV.Name = "PhoneGV";
            this.PhoneGV.ReadOnly = true;
            this.PhoneGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.PhoneGV.Width = 50;
            // 
            // AddressGV
            // 
            this.AddressGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AddressGV.DataPropertyName = "Address";
            this.AddressGV.HeaderText = "Aadress";
            this.AddressGV.Name = "AddressGV";
            this.AddressGV.ReadOnly = true;
            this.AddressGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.AddressGV.Width = 150;
            // 
            // EmailGV
            // 
            this.EmailGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.EmailGV.DataPropertyName = "Email";
            this.EmailGV.HeaderText = "E-mail";
            this.EmailGV.Name = "EmailGV";
            this.EmailGV.ReadOnly = true;
            this.EmailGV.Width = 80;
            // 
            // ControlDateGV
            // 
            this.ControlDateGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ControlDateGV.DataPropertyName = "ControlDate";
            this.ControlDateGV.HeaderText = "Kontroll";
            this.ControlDateGV.Name = "ControlDateGV";
            this.ControlDateGV.ReadOnly = true;
            this.ControlDateGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ControlDateGV.Width = 75;
            // 
            // personIdGV
            // 
            this.personIdGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.personIdGV.DataPropertyName = "PersonId";
            this.personIdGV.HeaderText = "Id";
            this.personIdGV.Name = "personIdGV";
            this.personIdGV.ReadOnly = true;
            this.personIdGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.personIdGV.Visible = false;
            this.personIdGV.Width = 20;
            // 
            // RelationsKeyGV
            // 
            this.RelationsKeyGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.RelationsKeyGV.DataPropertyName = "RelationsKey";
            this.RelationsKeyGV.HeaderText = "RelationsKey";
            this.RelationsKeyGV.Name = "RelationsKeyGV";
            this.RelationsKeyGV.ReadOnly = true;
            this.RelationsKeyGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.RelationsKeyGV.Visible = false;
            // 
            // NameKeyGV
            // 
            this.NameKeyGV.DataPropertyName = "NameKey";
            this.NameKeyGV.HeaderText = "NameKeyGV";
            this.NameKeyGV.Name = "NameKeyGV";
            this.NameKeyGV.ReadOnly = true;
            this.NameKeyGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NameKeyGV.Visible = false;
            this.NameKeyGV.Width = 93;
            // 
            // personBindingSource
            // 
            this.personBindingSource.DataMember = "Person";
            this.personBindingSource.DataSource = this.suguPuuDataSet;
            this.personBindingSource.Sort = "";
            this.personBindingSource.CurrentChanged += new System.EventHandler(this.personBindingSource_CurrentChanged);
            // 
            // suguPuuDataSet
            // 
            this.suguPuuDataSet.DataSetName = "SuguPuuDataSet";
            this.suguPuuDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // choosePersonL
            // 
            this.choosePersonL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.choosePersonL.AutoSize = true;
            this.choosePersonL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.choosePersonL.Location = new System.Drawing.Point(635, 334);
            this.choosePersonL.Name = "choosePersonL";
            this.choosePersonL.Size = new System.Drawing.Size(89, 26);
            this.choosePersonL.TabIndex = 61;
            this.choosePersonL.Text = "Seotav/\r\nvaadeldav isik";
            // 
            // bindPersonL
            // 
            this.bindPersonL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonL.AutoSize = true;
            this.bindPersonL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.bindPersonL.Location = new System.Drawing.Point(832, 501);
            this.bindPersonL.Name = "bindPersonL";
            this.bindPersonL.Size = new System.Drawing.Size(56, 26);
            this.bindPersonL.TabIndex = 68;
            this.bindPersonL.Text = "Seo isik \r\n    kui";
            // 
            // bindPersonChildBtn
            // 
            this.bindPersonChildBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonChildBtn.Location = new System.Drawing.Point(895, 496);
            this.bindPersonChildBtn.Name = "bindPersonChildBtn";
            this.bindPersonChildBtn.Size = new System.Drawing.Size(43, 23);
            this.bindPersonChildBtn.TabIndex = 69;
            this.bindPersonChildBtn.Text = "Laps";
            this.bindPersonChildBtn.UseVisualStyleBackColor = true;
            this.bindPersonChildBtn.Click += new System.EventHandler(this.bindPersonChildBtn_Click);
            // 
            // bindPersonParentBtn
            // 
            this.bindPersonParentBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonParentBtn.Location = new System.Drawing.Point(947, 496);
            this.bindPersonParentBtn.Name = "bindPersonParentBtn";
            this.bindPersonParentBtn.Size = new System.Drawing.Size(48, 23);
            this.bindPersonParentBtn.TabIndex = 70;
            this.bindPersonParentBtn.Text = "Vanem";
            this.bindPersonParentBtn.UseVisualStyleBackColor = true;
            this.bindPersonParentBtn.Click += new System.EventHandler(this.bindPersonParentBtn_Click);
            // 
            // bindPersonStepParentBtn
            // 
            this.bindPersonStepParentBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonStepParentBtn.Location = new System.Drawing.Point(1066, 496);
            this.bindPersonStepParentBtn.Name = "bindPersonStepParentBtn";
            this.bindPersonStepParentBtn.Size = new System.Drawing.Size(75, 23);
            this.bindPersonStepParentBtn.TabIndex = 72;
            this.bindPersonStepParentBtn.Text = "Kasuvanem";
            this.bindPersonStepParentBtn.UseVisualStyleBackColor = true;
            this.bindPersonStepParentBtn.Click += new System.EventHandler(this.bindPersonStepParentBtn_Click);
            // 
            // bindPersonStepChildBtn
            // 
            this.bindPersonStepChildBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonStepChildBtn.Location = new System.Drawing.Point(999, 496);
            this.bindPersonStepChildBtn.Name = "bindPersonStepChildBtn";
            this.bindPersonStepChildBtn.Size = new System.Drawing.Size(64, 23);
            this.bindPersonStepChildBtn.TabIndex = 71;
            this.bindPersonStepChildBtn.Text = "Kasulaps";
            this.bindPersonStepChildBtn.UseVisualStyleBackColor = true;
            this.bindPersonStepChildBtn.Click += new System.EventHandler(this.bindPersonStepChildBtn_Click);
            // 
            // bindPersonPartnerBtn
            // 
            this.bindPersonPartnerBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonPartnerBtn.Location = new System.Drawing.Point(895, 523);
            this.bindPersonPartnerBtn.Name = "bindPersonPartnerBtn";
            this.bindPersonPartnerBtn.Size = new System.Drawing.Size(64, 23);
            this.bindPersonPartnerBtn.TabIndex = 73;
            this.bindPersonPartnerBtn.Text = "Abikaasa";
            this.bindPersonPartnerBtn.UseVisualStyleBackColor = true;
            this.bindPersonPartnerBtn.Click += new System.EventHandler(this.bindPersonPartnerBtn_Click);
            // 
            // bindPersonExPartnerBtn
            // 
            this.bindPersonExPartnerBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonExPartnerBtn.Location = new System.Drawing.Point(969, 523);
            this.bindPersonExPartnerBtn.Name = "bindPersonExPartnerBtn";
            this.bindPersonExPartnerBtn.Size = new System.Drawing.Size(76, 23);
            this.bindPersonExPartnerBtn.TabIndex = 74;
            this.bindPersonExPartnerBtn.Text = "Eksabikaasa";
            this.bindPersonExPartnerBtn.UseVisualStyleBackColor = true;
            this.bindPersonExPartnerBtn.Click += new System.EventHandler(this.bindPersonExPartnerBtn_Click);
            // 
            // clearRelationsBtn
            // 
            this.clearRelationsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearRelationsBtn.Location = new System.Drawing.Point(1065, 523);
            this.clearRelationsBtn.Name = "clearRelationsBtn";
            this.clearRelationsBtn.Size = new System.Drawing.Size(76, 23);
            this.clearRelationsBtn.TabIndex = 75;
            this.clearRelationsBtn.Text = "Tühista seos";
            this.clearRelationsBtn.UseVisualStyleBackColor = true;
            this.clearRelationsBtn.Click += new System.EventHandler(this.clearRelationsBtn_Click);
            // 
            // personAddressRtb
            // 
            this.personAddressRtb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personAddressRtb.Location = new System.Drawing.Point(150, 558);
            this.personAddressRtb.Name = "personAddressRtb";
            this.personAddressRtb.Size = new System.Drawing.Size(147, 57);
            this.personAddressRtb.TabIndex = 39;
            this.personAddressRtb.Text = "";
            // 
            // personChildrenL
            // 
            this.personChildrenL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personChildrenL.AutoSize = true;
            this.personChildrenL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personChildrenL.Location = new System.Drawing.Point(357, 333);
            this.personChildrenL.Name = "personChildrenL";
            this.personChildrenL.Size = new System.Drawing.Size(48, 13);
            this.personChildrenL.TabIndex = 44;
            this.personChildrenL.Text = "Lapsed";
            // 
            // personParentsL
            // 
            this.personParentsL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personParentsL.AutoSize = true;
            this.personParentsL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personParentsL.Location = new System.Drawing.Point(346, 441);
            this.personParentsL.Name = "personParentsL";
            this.personParentsL.Size = new System.Drawing.Size(59, 13);
            this.personParentsL.TabIndex = 47;
            this.personParentsL.Text = "Vanemad";
            // 
            // personPartnersL
            // 
            this.personPartnersL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personPartnersL.AutoSize = true;
            this.personPartnersL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personPartnersL.Location = new System.Drawing.Point(331, 492);
            this.personPartnersL.Name = "personPartnersL";
            this.personPartnersL.Size = new System.Drawing.Size(74, 13);
            this.personPartnersL.TabIndex = 50;
            this.personPartnersL.Text = "Abikaasa(d)";
            // 
            // personSistersBrothersL
            // 
            this.personSistersBrothersL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personSistersBrothersL.AutoSize = true;
            this.personSistersBrothersL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personSistersBrothersL.Location = new System.Drawing.Point(329, 543);
            this.personSistersBrothersL.Name = "personSistersBrothersL";
            this.personSistersBrothersL.Size = new System.Drawing.Size(76, 13);
            this.personSistersBrothersL.TabIndex = 53;
            this.personSistersBrothersL.Text = "Õed-vennad";
            // 
            // personChildrenLbx
            // 
            this.personChildrenLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personChildrenLbx.FormattingEnabled = true;
            this.personChildrenLbx.Location = new System.Drawing.Point(409, 331);
            this.personChildrenLbx.Name = "personChildrenLbx";
            this.personChildrenLbx.Size = new System.Drawing.Size(214, 108);
            this.personChildrenLbx.TabIndex = 45;
            // 
            // personParentsLbx
            // 
            this.personParentsLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personParentsLbx.FormattingEnabled = true;
            this.personParentsLbx.Location = new System.Drawing.Point(409, 441);
            this.personParentsLbx.Name = "personParentsLbx";
            this.personParentsLbx.Size = new System.Drawing.Size(214, 43);
            this.personParentsLbx.TabIndex = 48;
            // 
            // personPartnersLbx
            // 
            this.personPartnersLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personPartnersLbx.FormattingEnabled = true;
            this.personPartnersLbx.Location = new System.Drawing.Point(409, 487);
            this.personPartnersLbx.Name = "personPartnersLbx";
            this.personPartnersLbx.Size = new System.Drawing.Size(214, 43);
            this.personPartnersLbx.TabIndex = 51;
            // 
            // personSistersBrothersLbx
            // 
            this.personSistersBrothersLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personSistersBrothersLbx.FormattingEnabled = true;
            this.personSistersBrothersLbx.Location = new System.Drawing.Point(409, 534);
            this.personSistersBrothersLbx.Name = "personSistersBrothersLbx";
            this.personSistersBrothersLbx.Size = new System.Drawing.Size(214, 121);
            this.personSistersBrothersLbx.TabIndex = 54;
            // 
            // personChildrenChoiceBtn
            // 
            this.personChildrenChoiceBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personChildrenChoiceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personChildrenChoiceBtn.Location = new System.Drawing.Point(628, 402);
            this.personChildrenChoiceBtn.Name = "personChildrenChoiceBtn";
            this.personChildrenChoiceBtn.Size = new System.Drawing.Size(21, 23);
            this.personChildrenChoiceBtn.TabIndex = 46;
            this.personChildrenChoiceBtn.Text = ">";
            this.personChildrenChoiceBtn.UseVisualStyleBackColor = true;
            this.personChildrenChoiceBtn.Click += new System.EventHandler(this.personChildrenChoiceBtn_Click);
            // 
            // personParentsChoiceBtn
            // 
            this.personParentsChoiceBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personParentsChoiceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personParentsChoiceBtn.Location = new System.Drawing.Point(628, 447);
            this.personParentsChoiceBtn.Name = "personParentsChoiceBtn";
            this.personParentsChoiceBtn.Size = new System.Drawing.Size(21, 23);
            this.personParentsChoiceBtn.TabIndex = 49;
            this.personParentsChoiceBtn.Text = ">";
            this.personParentsChoiceBtn.UseVisualStyleBackColor = true;
            this.personParentsChoiceBtn.Click += new System.EventHandler(this.personParentsChoiceBtn_Click);
            // 
            // personPartnersChoiceBtn
            // 
            this.personPartnersChoiceBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personPartnersChoiceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personPartnersChoiceBtn.Location = new System.Drawing.Point(628, 498);
            this.personPartnersChoiceBtn.Name = "personPartnersChoiceBtn";
            this.personPartnersChoiceBtn.Size = new System.Drawing.Size(21, 23);
            this.personPartnersChoiceBtn.TabIndex = 52;
            this.personPartnersChoiceBtn.Text = ">";
            this.personPartnersChoiceBtn.UseVisualStyleBackColor = true;
            this.personPartnersChoiceBtn.Click += new System.EventHandler(this.personPartnersChoiceBtn_Click);
            // 
            // personSistersBrothersChoiceBtn
            // 
            this.personSistersBrothersChoiceBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personSistersBrothersChoiceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personSistersBrothersChoiceBtn.Location = new System.Drawing.Point(628, 593);
            this.personSistersBrothersChoiceBtn.Name = "personSistersBrothersChoiceBtn";
            this.personSistersBrothersChoiceBtn.Size = new System.Drawing.Size(21, 23);
            this.personSistersBrothersChoiceBtn.TabIndex = 55;
            this.personSistersBrothersChoiceBtn.Text = ">";
            this.personSistersBrothersChoiceBtn.UseVisualStyleBackColor = true;
            this.personSistersBrothersChoiceBtn.Click += new System.EventHandler(this.personSistersBrothersChoiceBtn_Click);
            // 
            // relChoiceL
            // 
            this.relChoiceL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.relChoiceL.AutoSize = true;
            this.relChoiceL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.relChoiceL.Location = new System.Drawing.Point(749, 533);
            this.relChoiceL.Name = "relChoiceL";
            this.relChoiceL.Size = new System.Drawing.Size(102, 13);
            this.relChoiceL.TabIndex = 67;
            this.relChoiceL.Text = "Vali sugulussuhe";
            // 
            // relChoiceLbx
            // 
            this.relChoiceLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.relChoiceLbx.FormattingEnabled = true;
            this.relChoiceLbx.Location = new System.Drawing.Point(694, 552);
            this.relChoiceLbx.Name = "relChoiceLbx";
            this.relChoiceLbx.Size = new System.Drawing.Size(192, 134);
            this.relChoiceLbx.Sorted = true;
            this.relChoiceLbx.TabIndex = 66;
            this.relChoiceLbx.SelectedIndexChanged += new System.EventHandler(this.relChoiceLbx_SelectedIndexChanged);
            // 
            // personCustomLbx
            // 
            this.personCustomLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.personCustomLbx.FormattingEnabled = true;
            this.personCustomLbx.HorizontalScrollbar = true;
            this.personCustomLbx.Location = new System.Drawing.Point(890, 552);
            this.personCustomLbx.Name = "personCustomLbx";
            this.personCustomLbx.Size = new System.Drawing.Size(218, 134);
            this.personCustomLbx.TabIndex = 76;
            this.personCustomLbx.SelectedIndexChanged += new System.EventHandler(this.personCustomLbx_SelectedIndexChanged);
            // 
            // personCustomChoiceBtn
            // 
            this.personCustomChoiceBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.personCustomChoiceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.personCustomChoiceBtn.Location = new System.Drawing.Point(1112, 631);
            this.personCustomChoiceBtn.Name = "personCustomChoiceBtn";
            this.personCustomChoiceBtn.Size = new System.Drawing.Size(21, 23);
            this.personCustomChoiceBtn.TabIndex = 80;
            this.personCustomChoiceBtn.Text = ">";
            this.personCustomChoiceBtn.UseVisualStyleBackColor = true;
            this.personCustomChoiceBtn.Click += new System.EventHandler(this.personCustomChoiceBtn_Click);
            // 
            // bindPersonRelationL
            // 
            this.bindPersonRelationL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonRelationL.AutoSize = true;
            this.bindPersonRelationL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.bindPersonRelationL.Location = new System.Drawing.Point(826, 341);
            this.bindPersonRelationL.Name = "bindPersonRelationL";
            this.bindPersonRelationL.Size = new System.Drawing.Size(35, 13);
            this.bindPersonRelationL.TabIndex = 63;
            this.bindPersonRelationL.Text = "Seos";
            // 
            // bindPersonRelationRtb
            // 
            this.bindPersonRelationRtb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bindPersonRelationRtb.Location = new System.Drawing.Point(873, 335);
            this.bindPersonRelationRtb.Name = "bindPersonRelationRtb";
            this.bindPersonRelationRtb.ReadOnly = true;
            this.bindPersonRelationRtb.Size = new System.Drawing.Size(261, 101);
            this.bindPersonRelationRtb.TabIndex = 65;
            this.bindPersonRelationRtb.Text = "";
            // 
            // saveToDiskBtn
            // 
            this.saveToDiskBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveToDiskBtn.Location = new System.Drawing.Point(197, 658);
            this.saveToDiskBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveToDiskBtn.Name = "saveToDiskBtn";
            this.saveToDiskBtn.Size = new System.Drawing.Size(107, 35);
            this.saveToDiskBtn.TabIndex = 56;
            this.saveToDiskBtn.Text = "Salvesta sugupuu\r\nkettale";
            this.saveToDiskBtn.UseVisualStyleBackColor = true;
            this.saveToDiskBtn.Click += new System.EventHandler(this.saveToDiskBtn_Click);
            // 
            // loadFromDiskBtn
            // 
            this.loadFromDiskBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadFromDiskBtn.Location = new System.Drawing.Point(310, 658);
            this.loadFromDiskBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadFromDiskBtn.Name = "loadFromDiskBtn";
            this.loadFromDiskBtn.Size = new System.Drawing.Size(94, 35);
            this.loadFromDiskBtn.TabIndex = 57;
            this.loadFromDiskBtn.Text = "Võta sugupuu \r\nkettalt";
            this.loadFromDiskBtn.UseVisualStyleBackColor = true;
            this.loadFromDiskBtn.Click += new System.EventHandler(this.loadFromDiskBtn_Click);
            // 
            // openFDialog1
            // 
            this.openFDialog1.FileName = "*.xml";
            // 
            // rootPersonL
            // 
            this.rootPersonL.AutoSize = true;
            this.rootPersonL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.rootPersonL.Location = new System.Drawing.Point(394, 6);
            this.rootPersonL.Name = "rootPersonL";
            this.rootPersonL.Size = new System.Drawing.Size(64, 26);
            this.rootPersonL.TabIndex = 8;
            this.rootPersonL.Text = "JUURISIK\r\nN N";
            // 
            // personGenderTxt
            // 
            this.personGenderTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personGenderTxt.Location = new System.Drawing.Point(50, 434);
            this.personGenderTxt.Name = "personGenderTxt";
            this.personGenderTxt.Size = new System.Drawing.Size(49, 20);
            this.personGenderTxt.TabIndex = 23;
            this.personGenderTxt.Text = "M";
            this.personGenderTxt.Validating += new System.ComponentModel.CancelEventHandler(this.personGenderTxt_Validating);
            // 
            // personEmailL
            // 
            this.personEmailL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personEmailL.AutoSize = true;
            this.personEmailL.Location = new System.Drawing.Point(151, 516);
            this.personEmailL.Name = "personEmailL";
            this.personEmailL.Size = new System.Drawing.Size(35, 13);
            this.personEmailL.TabIndex = 36;
            this.personEmailL.Text = "E-mail";
            // 
            // personEmailTxt
            // 
            this.personEmailTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.personEmailTxt.Location = new System.Drawing.Point(192, 509);
            this.personEmailTxt.Name = "personEmailTxt";
            this.personEmailTxt.Size = new System.Drawing.Size(105, 20);
            this.personEmailTxt.TabIndex = 37;
            // 
            // findTxtL
            // 
            this.findTxtL.AutoSize = true;
            this.findTxtL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.findTxtL.Location = new System.Drawing.Point(7, 6);
            this.findTxtL.Name = "findTxtL";
            this.findTxtL.Size = new System.Drawing.Size(48, 15);
            this.findTxtL.TabIndex = 0;
            this.findTxtL.Text = "Otsing";
            // 
            // findTxtTbx
            // 
            this.findTxtTbx.Location = new System.Drawing.Point(11, 32);
            this.findTxtTbx.Name = "findTxtTbx";
            this.findTxtTbx.Size = new System.Drawing.Size(256, 20);
            this.findTxtTbx.TabIndex = 3;
            // 
            // findTxtBtn
            // 
            this.findTxtBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.findTxtBtn.Location = new System.Drawing.Point(270, 32);
            this.findTxtBtn.Name = "findTxtBtn";
            this.findTxtBtn.Size = new System.Drawing.Size(21, 20);
            this.findTxtBtn.TabIndex = 4;
            this.findTxtBtn.Text = ">";
            this.findTxtBtn.UseVisualStyleBackColor = true;
            this.findTxtBtn.Click += new System.EventHandler(this.findNameBtn_Click);
            // 
            // mergeBtn
            // 
            this.mergeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mergeBtn.Location = new System.Drawing.Point(410, 658);
            this.mergeBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mergeBtn.Name = "mergeBtn";
            this.mergeBtn.Size = new System.Drawing.Size(106, 35);
            this.mergeBtn.TabIndex = 58;
            this.mergeBtn.Text = "Liida teise \r\nsugupuu andmed\r\n\r\n";
            this.mergeBtn.UseVisualStyleBackColor = true;
            this.mergeBtn.Click += new System.EventHandler(this.mergeBtn_Click);
            // 
            // makeRootBtn
            // 
            this.makeRootBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.makeRootBtn.Location = new System.Drawing.Point(255, 334);
            this.makeRootBtn.Name = "makeRootBtn";
            this.makeRootBtn.Size = new System.Drawing.Size(79, 35);
            this.makeRootBtn.TabIndex = 19;
            this.makeRootBtn.Text = "Tee \r\njuurisikuks";
            this.makeRootBtn.UseVisualStyleBackColor = true;
            this.makeRootBtn.Click += new System.EventHandler(this.makeRootBtn_Click);
            // 
            // filterBtn
            // 
            this.filterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterBtn.AutoSize = true;
            this.filterBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.filterBtn.BackColor = System.Drawing.SystemColors.Control;
            this.filterBtn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterBtn.Location = new System.Drawing.Point(756, 8);
            this.filterBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new System.Drawing.Size(50, 27);
            this.filterBtn.TabIndex = 9;
            this.filterBtn.Text = "Filter";
            this.filterBtn.UseVisualStyleBackColor = false;
            this.filterBtn.Click += new System.EventHandler(this.filterBtn_Click);
            // 
            // filterAddSelectedBtn
            // 
            this.filterAddSelectedBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterAddSelectedBtn.BackColor = System.Drawing.SystemColors.Control;
            this.filterAddSelectedBtn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterAddSelectedBtn.Location = new System.Drawing.Point(844, 31);
            this.filterAddSelectedBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterAddSelectedBtn.Name = "filterAddSelectedBtn";
            this.filterAddSelectedBtn.Size = new System.Drawing.Size(91, 24);
            this.filterAddSelectedBtn.TabIndex = 11;
            this.filterAddSelectedBtn.Text = "Lisa valik";
            this.filterAddSelectedBtn.UseVisualStyleBackColor = false;
            this.filterAddSelectedBtn.Click += new System.EventHandler(this.filterAddSelectedBtn_Click);
            // 
            // filterRemoveSelectedBtn
            // 
            this.filterRemoveSelectedBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterRemoveSelectedBtn.BackColor = System.Drawing.SystemColors.Control;
            this.filterRemoveSelectedBtn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterRemoveSelectedBtn.Location = new System.Drawing.Point(942, 31);
            this.filterRemoveSelectedBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterRemoveSelectedBtn.Name = "filterRemoveSelectedBtn";
            this.filterRemoveSelectedBtn.Size = new System.Drawing.Size(102, 24);
            this.filterRemoveSelectedBtn.TabIndex = 12;
            this.filterRemoveSelectedBtn.Text = "Eemalda valik";
            this.filterRemoveSelectedBtn.UseVisualStyleBackColor = false;
            this.filterRemoveSelectedBtn.Click += new System.EventHandler(this.filterRemoveSelectedBtn_Click);
            // 
            // filterClearBtn
            // 
            this.filterClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterClearBtn.BackColor = System.Drawing.SystemColors.Control;
            this.filterClearBtn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterClearBtn.Location = new System.Drawing.Point(844, 6);
            this.filterClearBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterClearBtn.Name = "filterClearBtn";
            this.filterClearBtn.Size = new System.Drawing.Size(80, 24);
            this.filterClearBtn.TabIndex = 13;
            this.filterClearBtn.Text = "Nulli filter";
            this.filterClearBtn.UseVisualStyleBackColor = false;
            this.filterClearBtn.Click += new System.EventHandler(this.filterClearBtn_Click);
            // 
            // filterDetailsBtn
            // 
            this.filterDetailsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterDetailsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterDetailsBtn.Location = new System.Drawing.Point(812, 29);
            this.filterDetailsBtn.Name = "filterDetailsBtn";
            this.filterDetailsBtn.Size = new System.Drawing.Size(29, 23);
            this.filterDetailsBtn.TabIndex = 10;
            this.filterDetailsBtn.Text = ">>";
            this.filterDetailsBtn.UseVisualStyleBackColor = true;
            this.filterDetailsBtn.Click += new System.EventHandler(this.filterDetailsBtn_Click);
            // 
            // removeFinderBtn
            // 
            this.removeFinderBtn.BackColor = System.Drawing.SystemColors.Control;
            this.removeFinderBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.removeFinderBtn.Location = new System.Drawing.Point(328, 1);
            this.removeFinderBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.removeFinderBtn.Name = "removeFinderBtn";
            this.removeFinderBtn.Size = new System.Drawing.Size(30, 20);
            this.removeFinderBtn.TabIndex = 6;
            this.removeFinderBtn.Text = "-F";
            this.removeFinderBtn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.removeFinderBtn.UseVisualStyleBackColor = false;
            this.removeFinderBtn.Click += new System.EventHandler(this.removeFinderBtn_Click);
            // 
            // addFilterRelBtn
            // 
            this.addFilterRelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addFilterRelBtn.BackColor = System.Drawing.SystemColors.Control;
            this.addFilterRelBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.addFilterRelBtn.Location = new System.Drawing.Point(1111, 553);
            this.addFilterRelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.addFilterRelBtn.Name = "addFilterRelBtn";
            this.addFilterRelBtn.Size = new System.Drawing.Size(30, 20);
            this.addFilterRelBtn.TabIndex = 77;
            this.addFilterRelBtn.Text = "+F";
            this.addFilterRelBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.addFilterRelBtn.UseVisualStyleBackColor = false;
            this.addFilterRelBtn.Click += new System.EventHandler(this.addFilterRelBtn_Click);
            // 
            // removeFilterRelBtn
            // 
            this.removeFilterRelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeFilterRelBtn.BackColor = System.Drawing.SystemColors.Control;
            this.removeFilterRelBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.removeFilterRelBtn.Location = new System.Drawing.Point(1111, 574);
            this.removeFilterRelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.removeFilterRelBtn.Name = "removeFilterRelBtn";
            this.removeFilterRelBtn.Size = new System.Drawing.Size(30, 20);
            this.removeFilterRelBtn.TabIndex = 78;
            this.removeFilterRelBtn.Text = "-F";
            this.removeFilterRelBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.removeFilterRelBtn.UseVisualStyleBackColor = false;
            this.removeFilterRelBtn.Click += new System.EventHandler(this.removeFilterRelBtn_Click);
            // 
            // restoreBackBtn
            // 
            this.restoreBackBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.restoreBackBtn.Enabled = false;
            this.restoreBackBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.restoreBackBtn.Location = new System.Drawing.Point(69, 670);
            this.restoreBackBtn.Name = "restoreBackBtn";
            this.restoreBackBtn.Size = new System.Drawing.Size(26, 23);
            this.restoreBackBtn.TabIndex = 42;
            this.restoreBackBtn.Text = "<-";
            this.restoreBackBtn.UseVisualStyleBackColor = true;
            this.restoreBackBtn.Click += new System.EventHandler(this.restoreBackBtn_Click);
            // 
            // restoreForwardBtn
            // 
            this.restoreForwardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.restoreForwardBtn.Enabled = false;
            this.restoreForwardBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.restoreForwardBtn.Location = new System.Drawing.Point(101, 670);
            this.restoreForwardBtn.Name = "restoreForwardBtn";
            this.restoreForwardBtn.Size = new System.Drawing.Size(48, 23);
            this.restoreForwardBtn.TabIndex = 43;
            this.restoreForwardBtn.Text = "->";
            this.restoreForwardBtn.UseVisualStyleBackColor = true;
            this.restoreForwardBtn.Click += new System.EventHandler(this.restoreForwardBtn_Click);
            // 
            // restoreLabel
            // 
            this.restoreLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.restoreLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.restoreLabel.Location = new System.Drawing.Point(8, 673);
            this.restoreLabel.Name = "restoreLabel";
            this.restoreLabel.Size = new System.Drawing.Size(57, 20);
            this.restoreLabel.TabIndex = 41;
            this.restoreLabel.Text = "Taasta";
            // 
            // findFieldBtn
            // 
            this.findFieldBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.findFieldBtn.BackColor = System.Drawing.SystemColors.Control;
            this.findFieldBtn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.findFieldBtn.Location = new System.Drawing.Point(64, 1);
            this.findFieldBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.findFieldBtn.Name = "findFieldBtn";
            this.findFieldBtn.Size = new System.Drawing.Size(103, 27);
            this.findFieldBtn.TabIndex = 1;
            this.findFieldBtn.Text = "Nimi";
            this.findFieldBtn.UseVisualStyleBackColor = false;
            this.findFieldBtn.Click += new System.EventHandler(this.findFieldBtn_Click);
            // 
            // findModeBtn
            // 
            this.findModeBtn.BackColor = System.Drawing.SystemColors.Control;
            this.findModeBtn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.findModeBtn.Location = new System.Drawing.Point(180, -1);
            this.findModeBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.findModeBtn.Name = "findModeBtn";
            this.findModeBtn.Size = new System.Drawing.Size(111, 31);
            this.findModeBtn.TabIndex = 2;
            this.findModeBtn.Text = "Vastavusotsing";
            this.findModeBtn.UseVisualStyleBackColor = false;
            this.findModeBtn.Click += new System.EventHandler(this.findModeBtn_Click);
            // 
            // intersectFilterRelBtn
            // 
            this.intersectFilterRelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.intersectFilterRelBtn.BackColor = System.Drawing.SystemColors.Control;
            this.intersectFilterRelBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.intersectFilterRelBtn.Location = new System.Drawing.Point(1111, 595);
            this.intersectFilterRelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.intersectFilterRelBtn.Name = "intersectFilterRelBtn";
            this.intersectFilterRelBtn.Size = new System.Drawing.Size(30, 20);
            this.intersectFilterRelBtn.TabIndex = 79;
            this.intersectFilterRelBtn.Text = "*F";
            this.intersectFilterRelBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.intersectFilterRelBtn.UseVisualStyleBackColor = false;
            this.intersectFilterRelBtn.Click += new System.EventHandler(this.intersectFilterRelBtn_Click);
            // 
            // addFinderBtn
            // 
            this.addFinderBtn.BackColor = System.Drawing.SystemColors.Control;
            this.addFinderBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.addFinderBtn.Location = new System.Drawing.Point(297, 1);
            this.addFinderBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.addFinderBtn.Name = "addFinderBtn";
            this.addFinderBtn.Size = new System.Drawing.Size(30, 20);
            this.addFinderBtn.TabIndex = 5;
            this.addFinderBtn.Text = "+F";
            this.addFinderBtn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.addFinderBtn.UseVisualStyleBackColor = false;
            this.addFinderBtn.Click += new System.EventHandler(this.addFinderBtn_Click);
            // 
            // intersectFinderBtn
            // 
            this.intersectFinderBtn.BackColor = System.Drawing.SystemColors.Control;
            this.intersectFinderBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.intersectFinderBtn.Location = new System.Drawing.Point(360, 1);
            this.intersectFinderBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.intersectFinderBtn.Name = "intersectFinderBtn";
            this.intersectFinderBtn.Size = new System.Drawing.Size(30, 20);
            this.intersectFinderBtn.TabIndex = 7;
            this.intersectFinderBtn.Text = "*F";
            this.intersectFinderBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.intersectFinderBtn.UseVisualStyleBackColor = false;
            this.intersectFinderBtn.Click += new System.EventHandler(this.intersectFinderBtn_Click);
            // 
            // relatedPersonL
            // 
            this.relatedPersonL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.relatedPersonL.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.relatedPersonL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.relatedPersonL.Location = new System.Drawing.Point(631, 367);
            this.relatedPersonL.Name = "relatedPersonL";
            this.relatedPersonL.Size = new System.Drawing.Size(193, 31);
            this.relatedPersonL.TabIndex = 62;
            this.relatedPersonL.Text = "Eesnimi Perenimi";
            // 
            // relatedPersonChoiceBtn
            // 
            this.relatedPersonChoiceBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.relatedPersonChoiceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.relatedPersonChoiceBtn.Location = new System.Drawing.Point(829, 375);
            this.relatedPersonChoiceBtn.Name = "relatedPersonChoiceBtn";
            this.relatedPersonChoiceBtn.Size = new System.Drawing.Size(35, 23);
            this.relatedPersonChoiceBtn.TabIndex = 64;
            this.relatedPersonChoiceBtn.Text = ">>";
            this.relatedPersonChoiceBtn.UseVisualStyleBackColor = true;
            this.relatedPersonChoiceBtn.Click += new System.EventHandler(this.relatedPersonChoiceBtn_Click);
            // 
            // mergeNewPrefCbx
            // 
            this.mergeNewPrefCbx.AutoSize = true;
            this.mergeNewPrefCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.mergeNewPrefCbx.Location = new System.Drawing.Point(628, 670);
            this.mergeNewPrefCbx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mergeNewPrefCbx.Name = "mergeNewPrefCbx";
            this.mergeNewPrefCbx.Size = new System.Drawing.Size(15, 14);
            this.mergeNewPrefCbx.TabIndex = 60;
            this.mergeNewPrefCbx.UseVisualStyleBackColor = true;
            // 
            // mergeNewPrefL
            // 
            this.mergeNewPrefL.AutoSize = true;
            this.mergeNewPrefL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.mergeNewPrefL.Location = new System.Drawing.Point(522, 663);
            this.mergeNewPrefL.Name = "mergeNewPrefL";
            this.mergeNewPrefL.Size = new System.Drawing.Size(99, 30);
            this.mergeNewPrefL.TabIndex = 59;
            this.mergeNewPrefL.Text = "Liitmisel eelistan\r\nuusi andmeid";
            // 
            // newTreeBtn
            // 
            this.newTreeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.newTreeBtn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.newTreeBtn.Location = new System.Drawing.Point(1066, 4);
            this.newTreeBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.newTreeBtn.Name = "newTreeBtn";
            this.newTreeBtn.Size = new System.Drawing.Size(68, 46);
            this.newTreeBtn.TabIndex = 14;
            this.newTreeBtn.Text = "UUS\r\nSUGUPUU";
            this.newTreeBtn.UseVisualStyleBackColor = true;
            this.newTreeBtn.Click += new System.EventHandler(this.newTreeBtn_Click);
            // 
            // IsikuAndmed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1143, 697);
            this.Controls.Add(this.newTreeBtn);
            this.Controls.Add(this.mergeNewPrefL);
            this.Controls.Add(this.mergeNewPrefCbx);
            this.Controls.Add(this.relatedPersonChoiceBtn);
            this.Controls.Add(this.relatedPersonL);
            this.Controls.Add(this.intersectFinderBtn);
            this.Controls.Add(this.addFinderBtn);
            this.Controls.Add(this.intersectFilterRelBtn);
            this.Controls.Add(this.findModeBtn);
            this.Controls.Add(this.findFieldBtn);
            this.Controls.Add(this.restoreBackBtn);
            this.Controls.Add(this.restoreForwardBtn);
            this.Controls.Add(this.restoreLabel);
            this.Controls.Add(this.removeFilterRelBtn);
            this.Controls.Add(this.addFilterRelBtn);
            this.Controls.Add(this.removeFinderBtn);
            this.Controls.Add(this.filterDetailsBtn);
            this.Controls.Add(this.filterClearBtn);
            this.Controls.Add(this.filterRemoveSelectedBtn);
            this.Controls.Add(this.filterAddSelectedBtn);
            this.Controls.Add(this.filterBtn);
            this.Controls.Add(this.makeRootBtn);
            this.Controls.Add(this.mergeBtn);
            this.Controls.Add(this.findTxtBtn);
            this.Controls.Add(this.findTxtTbx);
            this.Controls.Add(this.findTxtL);
            this.Controls.Add(this.personEmailL);
            this.Controls.Add(this.personEmailTxt);
            this.Controls.Add(this.personGenderTxt);
            this.Controls.Add(this.rootPersonL);
            this.Controls.Add(this.saveToDiskBtn);
            this.Controls.Add(this.loadFromDiskBtn);
            this.Controls.Add(this.bindPersonRelationRtb);
            this.Controls.Add(this.bindPersonRelationL);
            this.Controls.Add(this.personCustomChoiceBtn);
            this.Controls.Add(this.personCustomLbx);
            this.Controls.Add(this.relChoiceLbx);
            this.Controls.Add(this.relChoiceL);
            this.Controls.Add(this.personSistersBrothersChoiceBtn);
            this.Controls.Add(this.personPartnersChoiceBtn);
            this.Controls.Add(this.personParentsChoiceBtn);
            this.Controls.Add(this.personChildrenChoiceBtn);
            this.Controls.Add(this.personSistersBrothersLbx);
            this.Controls.Add(this.personPartnersLbx);
            this.Controls.Add(this.personParentsLbx);
            this.Controls.Add(this.personChildrenLbx);
            this.Controls.Add(this.personSistersBrothersL);
            this.Controls.Add(this.personPartnersL);
            this.Controls.Add(this.personParentsL);
            this.Controls.Add(this.personChildrenL);
            this.Controls.Add(this.personAddressRtb);
            this.Controls.Add(this.clearRelationsBtn);
            this.Controls.Add(this.bindPersonExPartnerBtn);
            this.Controls.Add(this.bindPersonPartnerBtn);
            this.Controls.Add(this.bindPersonStepParentBtn);
            this.Controls.Add(this.bindPersonStepChildBtn);
            this.Controls.Add(this.bindPersonParentBtn);
            this.Controls.Add(this.bindPersonChildBtn);
            this.Controls.Add(this.bindPersonL);
            this.Controls.Add(this.choosePersonL);
            this.Controls.Add(this.personGV);
            this.Controls.Add(this.deletePersonBtn);
            this.Controls.Add(this.personGenderL);
            this.Controls.Add(this.addPersonBtn);
            this.Controls.Add(this.editPersonDataL);
            this.Controls.Add(this.personAddressL);
            this.Controls.Add(this.personPhoneL);
            this.Controls.Add(this.personPhoneTxt);
            this.Controls.Add(this.personMobileL);
            this.Controls.Add(this.personMobileTxt);
            this.Controls.Add(this.personMarriageL);
            this.Controls.Add(this.personMarriageTxt);
            this.Controls.Add(this.personControlTimeL);
            this.Controls.Add(this.personControlTimeTxt);
            this.Controls.Add(this.personDeathL);
            this.Controls.Add(this.personDeathTxt);
            this.Controls.Add(this.personBirthL);
            this.Controls.Add(this.personBirthTxt);
            this.Controls.Add(this.personNameL);
            this.Controls.Add(this.personNameTxt);
            this.Controls.Add(this.savePersonBtn);
            this.Name = "IsikuAndmed";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IsikuAndmed_FormClosing);
            this.Load += new System.EventHandler(this.IsikuAndmed_Load);
            ((System.ComponentModel.ISupportInitialize)(this.personGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.personBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.suguPuuDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
