namespace BRIRARIA.HardwareManager {
    partial class FrmExportDatabase {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportDatabase));
            this.panelTop = new System.Windows.Forms.Panel();
            this.hardwareGroups = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.chkDatabaseTableSetting = new System.Windows.Forms.CheckBox();
            this.isEnable = new System.Windows.Forms.CheckBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.fieldProps = new System.Windows.Forms.TabControl();
            this.inOutTimeTab = new System.Windows.Forms.TabPage();
            this.useColon = new System.Windows.Forms.CheckBox();
            this.timeFormat = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.inOutDateTab = new System.Windows.Forms.TabPage();
            this.dateType = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.customDateFormat = new System.Windows.Forms.TextBox();
            this.customDateFormatLabel = new System.Windows.Forms.Label();
            this.useSlash = new System.Windows.Forms.CheckBox();
            this.dateFormat = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.inOutTypeTab = new System.Windows.Forms.TabPage();
            this.vacationValue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.missionValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.normalInOutValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.inOutStateTab = new System.Windows.Forms.TabPage();
            this.exitValue = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.entranceValue = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cardNumberTab = new System.Windows.Forms.TabPage();
            this.cardNumberLength = new BRIRARIA.Components.NumericTextBox();
            this.cardNumberFillChar = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.clockNumberTab = new System.Windows.Forms.TabPage();
            this.clockNumberLength = new BRIRARIA.Components.NumericTextBox();
            this.clockNumberFillChar = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.constantStringTab = new System.Windows.Forms.TabPage();
            this.constantString = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.specialDataTab = new System.Windows.Forms.TabPage();
            this.DeviceCodeFillWith = new System.Windows.Forms.TextBox();
            this.lblDeviceCodeFillWith = new System.Windows.Forms.Label();
            this.lblDeviceCodeLenght = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.specialDataType = new System.Windows.Forms.ComboBox();
            this.DeviceCodeLenght = new BRIRARIA.Components.NumericTextBox();
            this.HardwareSerialTab = new System.Windows.Forms.TabPage();
            this.HardwareSerialFillChar = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.HardwareSerialLength = new BRIRARIA.Components.NumericTextBox();
            this.IPAddressTab = new System.Windows.Forms.TabPage();
            this.DbScriptTab = new System.Windows.Forms.TabPage();
            this.txtDbScriptSqlScript = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.grpDbScript_Cnn = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.numDbScriptCnnTimeout = new System.Windows.Forms.NumericUpDown();
            this.chkDbScriptIsactive = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.rbDbScriptOracle = new System.Windows.Forms.RadioButton();
            this.rbDbScriptAccess = new System.Windows.Forms.RadioButton();
            this.rbDbScriptMysql = new System.Windows.Forms.RadioButton();
            this.rbDbScriptSQLServer = new System.Windows.Forms.RadioButton();
            this.btnDbScriptCnn = new System.Windows.Forms.Button();
            this.txtDbScriptConnectionstring = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnDbScriptTestCnn = new BRIRARIA.Components.GlassButton();
            this.btnDbScriptCreateScript = new BRIRARIA.Components.GlassButton();
            this.btnMoveDownField = new BRIRARIA.Components.GlassButton();
            this.btnMoveUpField = new BRIRARIA.Components.GlassButton();
            this.btnDeleteField = new BRIRARIA.Components.GlassButton();
            this.btnNewField = new BRIRARIA.Components.GlassButton();
            this.fieldTypes = new System.Windows.Forms.ComboBox();
            this.fieldTypesLabel = new System.Windows.Forms.Label();
            this.fields = new System.Windows.Forms.ListBox();
            this.fieldsLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.existingTables = new System.Windows.Forms.ComboBox();
            this.existingTableNameLabel = new System.Windows.Forms.Label();
            this.newTableName = new System.Windows.Forms.TextBox();
            this.newTableNameLabel = new System.Windows.Forms.Label();
            this.existingTable = new System.Windows.Forms.RadioButton();
            this.newTable = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDelimitedType = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.rbWebservice = new System.Windows.Forms.RadioButton();
            this.fileExport = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.connectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.oracle = new System.Windows.Forms.RadioButton();
            this.rbAccessDB = new System.Windows.Forms.RadioButton();
            this.rbMySql = new System.Windows.Forms.RadioButton();
            this.otherDatabases = new System.Windows.Forms.RadioButton();
            this.msSQLServer = new System.Windows.Forms.RadioButton();
            this.BtnCreateTableDumpingFields = new BRIRARIA.Components.GlassButton();
            this.BtnTestConnection = new BRIRARIA.Components.GlassButton();
            this.BtnCreateConnectionString = new System.Windows.Forms.Button();
            this.connectionString = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.fieldProps.SuspendLayout();
            this.inOutTimeTab.SuspendLayout();
            this.inOutDateTab.SuspendLayout();
            this.inOutTypeTab.SuspendLayout();
            this.inOutStateTab.SuspendLayout();
            this.cardNumberTab.SuspendLayout();
            this.clockNumberTab.SuspendLayout();
            this.constantStringTab.SuspendLayout();
            this.specialDataTab.SuspendLayout();
            this.HardwareSerialTab.SuspendLayout();
            this.DbScriptTab.SuspendLayout();
            this.grpDbScript_Cnn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDbScriptCnnTimeout)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.Controls.Add(this.hardwareGroups);
            this.panelTop.Controls.Add(this.label16);
            this.panelTop.Controls.Add(this.chkDatabaseTableSetting);
            this.panelTop.Controls.Add(this.isEnable);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // hardwareGroups
            // 
            this.hardwareGroups.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.hardwareGroups.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.hardwareGroups.FormattingEnabled = true;
            resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
            this.hardwareGroups.Name = "hardwareGroups";
            this.hardwareGroups.SelectedIndexChanged += new System.EventHandler(this.hardwareGroups_SelectedIndexChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // chkDatabaseTableSetting
            // 
            resources.ApplyResources(this.chkDatabaseTableSetting, "chkDatabaseTableSetting");
            this.chkDatabaseTableSetting.Name = "chkDatabaseTableSetting";
            this.chkDatabaseTableSetting.UseVisualStyleBackColor = true;
            this.chkDatabaseTableSetting.CheckedChanged += new System.EventHandler(this.chkDatabaseTableSetting_CheckedChanged);
            // 
            // isEnable
            // 
            resources.ApplyResources(this.isEnable, "isEnable");
            this.isEnable.Name = "isEnable";
            this.isEnable.UseVisualStyleBackColor = true;
            this.isEnable.CheckedChanged += new System.EventHandler(this.IsEnableCheckedChanged);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.fieldProps);
            this.panelMain.Controls.Add(this.btnMoveDownField);
            this.panelMain.Controls.Add(this.btnMoveUpField);
            this.panelMain.Controls.Add(this.btnDeleteField);
            this.panelMain.Controls.Add(this.btnNewField);
            this.panelMain.Controls.Add(this.fieldTypes);
            this.panelMain.Controls.Add(this.fieldTypesLabel);
            this.panelMain.Controls.Add(this.fields);
            this.panelMain.Controls.Add(this.fieldsLabel);
            this.panelMain.Controls.Add(this.groupBox2);
            this.panelMain.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // fieldProps
            // 
            resources.ApplyResources(this.fieldProps, "fieldProps");
            this.fieldProps.Controls.Add(this.inOutTimeTab);
            this.fieldProps.Controls.Add(this.inOutDateTab);
            this.fieldProps.Controls.Add(this.inOutTypeTab);
            this.fieldProps.Controls.Add(this.inOutStateTab);
            this.fieldProps.Controls.Add(this.cardNumberTab);
            this.fieldProps.Controls.Add(this.clockNumberTab);
            this.fieldProps.Controls.Add(this.constantStringTab);
            this.fieldProps.Controls.Add(this.specialDataTab);
            this.fieldProps.Controls.Add(this.HardwareSerialTab);
            this.fieldProps.Controls.Add(this.IPAddressTab);
            this.fieldProps.Controls.Add(this.DbScriptTab);
            this.fieldProps.Name = "fieldProps";
            this.fieldProps.SelectedIndex = 0;
            // 
            // inOutTimeTab
            // 
            this.inOutTimeTab.Controls.Add(this.useColon);
            this.inOutTimeTab.Controls.Add(this.timeFormat);
            this.inOutTimeTab.Controls.Add(this.label2);
            resources.ApplyResources(this.inOutTimeTab, "inOutTimeTab");
            this.inOutTimeTab.Name = "inOutTimeTab";
            this.inOutTimeTab.UseVisualStyleBackColor = true;
            // 
            // useColon
            // 
            resources.ApplyResources(this.useColon, "useColon");
            this.useColon.Name = "useColon";
            this.useColon.UseVisualStyleBackColor = true;
            this.useColon.CheckedChanged += new System.EventHandler(this.useColon_CheckedChanged);
            // 
            // timeFormat
            // 
            this.timeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeFormat.FormattingEnabled = true;
            resources.ApplyResources(this.timeFormat, "timeFormat");
            this.timeFormat.Name = "timeFormat";
            this.timeFormat.SelectedIndexChanged += new System.EventHandler(this.timeFormat_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // inOutDateTab
            // 
            this.inOutDateTab.Controls.Add(this.dateType);
            this.inOutDateTab.Controls.Add(this.label14);
            this.inOutDateTab.Controls.Add(this.customDateFormat);
            this.inOutDateTab.Controls.Add(this.customDateFormatLabel);
            this.inOutDateTab.Controls.Add(this.useSlash);
            this.inOutDateTab.Controls.Add(this.dateFormat);
            this.inOutDateTab.Controls.Add(this.label3);
            resources.ApplyResources(this.inOutDateTab, "inOutDateTab");
            this.inOutDateTab.Name = "inOutDateTab";
            this.inOutDateTab.UseVisualStyleBackColor = true;
            // 
            // dateType
            // 
            this.dateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateType.FormattingEnabled = true;
            resources.ApplyResources(this.dateType, "dateType");
            this.dateType.Name = "dateType";
            this.dateType.SelectedIndexChanged += new System.EventHandler(this.dateType_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // customDateFormat
            // 
            resources.ApplyResources(this.customDateFormat, "customDateFormat");
            this.customDateFormat.Name = "customDateFormat";
            this.customDateFormat.TextChanged += new System.EventHandler(this.customDateFormat_TextChanged);
            // 
            // customDateFormatLabel
            // 
            resources.ApplyResources(this.customDateFormatLabel, "customDateFormatLabel");
            this.customDateFormatLabel.Name = "customDateFormatLabel";
            // 
            // useSlash
            // 
            resources.ApplyResources(this.useSlash, "useSlash");
            this.useSlash.Name = "useSlash";
            this.useSlash.UseVisualStyleBackColor = true;
            this.useSlash.CheckedChanged += new System.EventHandler(this.useSlash_CheckedChanged);
            // 
            // dateFormat
            // 
            this.dateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateFormat.FormattingEnabled = true;
            resources.ApplyResources(this.dateFormat, "dateFormat");
            this.dateFormat.Name = "dateFormat";
            this.dateFormat.SelectedIndexChanged += new System.EventHandler(this.dateFormat_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // inOutTypeTab
            // 
            this.inOutTypeTab.Controls.Add(this.vacationValue);
            this.inOutTypeTab.Controls.Add(this.label6);
            this.inOutTypeTab.Controls.Add(this.missionValue);
            this.inOutTypeTab.Controls.Add(this.label5);
            this.inOutTypeTab.Controls.Add(this.normalInOutValue);
            this.inOutTypeTab.Controls.Add(this.label4);
            resources.ApplyResources(this.inOutTypeTab, "inOutTypeTab");
            this.inOutTypeTab.Name = "inOutTypeTab";
            this.inOutTypeTab.UseVisualStyleBackColor = true;
            // 
            // vacationValue
            // 
            resources.ApplyResources(this.vacationValue, "vacationValue");
            this.vacationValue.Name = "vacationValue";
            this.vacationValue.TextChanged += new System.EventHandler(this.vacation_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // missionValue
            // 
            resources.ApplyResources(this.missionValue, "missionValue");
            this.missionValue.Name = "missionValue";
            this.missionValue.TextChanged += new System.EventHandler(this.mission_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // normalInOutValue
            // 
            resources.ApplyResources(this.normalInOutValue, "normalInOutValue");
            this.normalInOutValue.Name = "normalInOutValue";
            this.normalInOutValue.TextChanged += new System.EventHandler(this.normalInOut_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // inOutStateTab
            // 
            this.inOutStateTab.Controls.Add(this.exitValue);
            this.inOutStateTab.Controls.Add(this.label7);
            this.inOutStateTab.Controls.Add(this.entranceValue);
            this.inOutStateTab.Controls.Add(this.label8);
            resources.ApplyResources(this.inOutStateTab, "inOutStateTab");
            this.inOutStateTab.Name = "inOutStateTab";
            this.inOutStateTab.UseVisualStyleBackColor = true;
            // 
            // exitValue
            // 
            resources.ApplyResources(this.exitValue, "exitValue");
            this.exitValue.Name = "exitValue";
            this.exitValue.TextChanged += new System.EventHandler(this.exitValue_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // entranceValue
            // 
            resources.ApplyResources(this.entranceValue, "entranceValue");
            this.entranceValue.Name = "entranceValue";
            this.entranceValue.TextChanged += new System.EventHandler(this.entranceValue_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cardNumberTab
            // 
            this.cardNumberTab.Controls.Add(this.cardNumberLength);
            this.cardNumberTab.Controls.Add(this.cardNumberFillChar);
            this.cardNumberTab.Controls.Add(this.label10);
            this.cardNumberTab.Controls.Add(this.label9);
            resources.ApplyResources(this.cardNumberTab, "cardNumberTab");
            this.cardNumberTab.Name = "cardNumberTab";
            this.cardNumberTab.UseVisualStyleBackColor = true;
            // 
            // cardNumberLength
            // 
            resources.ApplyResources(this.cardNumberLength, "cardNumberLength");
            this.cardNumberLength.Name = "cardNumberLength";
            this.cardNumberLength.TextChanged += new System.EventHandler(this.cardNumberLength_TextChanged);
            // 
            // cardNumberFillChar
            // 
            resources.ApplyResources(this.cardNumberFillChar, "cardNumberFillChar");
            this.cardNumberFillChar.Name = "cardNumberFillChar";
            this.cardNumberFillChar.TextChanged += new System.EventHandler(this.cardNumberFillChar_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // clockNumberTab
            // 
            this.clockNumberTab.Controls.Add(this.clockNumberLength);
            this.clockNumberTab.Controls.Add(this.clockNumberFillChar);
            this.clockNumberTab.Controls.Add(this.label11);
            this.clockNumberTab.Controls.Add(this.label12);
            resources.ApplyResources(this.clockNumberTab, "clockNumberTab");
            this.clockNumberTab.Name = "clockNumberTab";
            this.clockNumberTab.UseVisualStyleBackColor = true;
            // 
            // clockNumberLength
            // 
            resources.ApplyResources(this.clockNumberLength, "clockNumberLength");
            this.clockNumberLength.Name = "clockNumberLength";
            this.clockNumberLength.TextChanged += new System.EventHandler(this.clockNumberLength_TextChanged);
            // 
            // clockNumberFillChar
            // 
            resources.ApplyResources(this.clockNumberFillChar, "clockNumberFillChar");
            this.clockNumberFillChar.Name = "clockNumberFillChar";
            this.clockNumberFillChar.TextChanged += new System.EventHandler(this.clockNumberFillChar_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // constantStringTab
            // 
            this.constantStringTab.Controls.Add(this.constantString);
            this.constantStringTab.Controls.Add(this.label13);
            resources.ApplyResources(this.constantStringTab, "constantStringTab");
            this.constantStringTab.Name = "constantStringTab";
            this.constantStringTab.UseVisualStyleBackColor = true;
            // 
            // constantString
            // 
            resources.ApplyResources(this.constantString, "constantString");
            this.constantString.Name = "constantString";
            this.constantString.TextChanged += new System.EventHandler(this.constantString_TextChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // specialDataTab
            // 
            this.specialDataTab.Controls.Add(this.DeviceCodeFillWith);
            this.specialDataTab.Controls.Add(this.lblDeviceCodeFillWith);
            this.specialDataTab.Controls.Add(this.lblDeviceCodeLenght);
            this.specialDataTab.Controls.Add(this.label15);
            this.specialDataTab.Controls.Add(this.specialDataType);
            this.specialDataTab.Controls.Add(this.DeviceCodeLenght);
            resources.ApplyResources(this.specialDataTab, "specialDataTab");
            this.specialDataTab.Name = "specialDataTab";
            this.specialDataTab.UseVisualStyleBackColor = true;
            // 
            // DeviceCodeFillWith
            // 
            resources.ApplyResources(this.DeviceCodeFillWith, "DeviceCodeFillWith");
            this.DeviceCodeFillWith.Name = "DeviceCodeFillWith";
            // 
            // lblDeviceCodeFillWith
            // 
            resources.ApplyResources(this.lblDeviceCodeFillWith, "lblDeviceCodeFillWith");
            this.lblDeviceCodeFillWith.Name = "lblDeviceCodeFillWith";
            // 
            // lblDeviceCodeLenght
            // 
            resources.ApplyResources(this.lblDeviceCodeLenght, "lblDeviceCodeLenght");
            this.lblDeviceCodeLenght.Name = "lblDeviceCodeLenght";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // specialDataType
            // 
            this.specialDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.specialDataType.FormattingEnabled = true;
            resources.ApplyResources(this.specialDataType, "specialDataType");
            this.specialDataType.Name = "specialDataType";
            this.specialDataType.SelectedIndexChanged += new System.EventHandler(this.specialDataType_SelectedIndexChanged);
            // 
            // DeviceCodeLenght
            // 
            resources.ApplyResources(this.DeviceCodeLenght, "DeviceCodeLenght");
            this.DeviceCodeLenght.Name = "DeviceCodeLenght";
            // 
            // HardwareSerialTab
            // 
            this.HardwareSerialTab.Controls.Add(this.HardwareSerialFillChar);
            this.HardwareSerialTab.Controls.Add(this.label20);
            this.HardwareSerialTab.Controls.Add(this.label21);
            this.HardwareSerialTab.Controls.Add(this.HardwareSerialLength);
            resources.ApplyResources(this.HardwareSerialTab, "HardwareSerialTab");
            this.HardwareSerialTab.Name = "HardwareSerialTab";
            this.HardwareSerialTab.UseVisualStyleBackColor = true;
            // 
            // HardwareSerialFillChar
            // 
            resources.ApplyResources(this.HardwareSerialFillChar, "HardwareSerialFillChar");
            this.HardwareSerialFillChar.Name = "HardwareSerialFillChar";
            this.HardwareSerialFillChar.TextChanged += new System.EventHandler(this.HardwareSerialFillChar_TextChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // HardwareSerialLength
            // 
            resources.ApplyResources(this.HardwareSerialLength, "HardwareSerialLength");
            this.HardwareSerialLength.Name = "HardwareSerialLength";
            this.HardwareSerialLength.TextChanged += new System.EventHandler(this.HardwareSerialLength_TextChanged);
            // 
            // IPAddressTab
            // 
            resources.ApplyResources(this.IPAddressTab, "IPAddressTab");
            this.IPAddressTab.Name = "IPAddressTab";
            this.IPAddressTab.UseVisualStyleBackColor = true;
            // 
            // DbScriptTab
            // 
            this.DbScriptTab.Controls.Add(this.txtDbScriptSqlScript);
            this.DbScriptTab.Controls.Add(this.label22);
            this.DbScriptTab.Controls.Add(this.grpDbScript_Cnn);
            this.DbScriptTab.Controls.Add(this.btnDbScriptCreateScript);
            resources.ApplyResources(this.DbScriptTab, "DbScriptTab");
            this.DbScriptTab.Name = "DbScriptTab";
            this.DbScriptTab.UseVisualStyleBackColor = true;
            // 
            // txtDbScriptSqlScript
            // 
            resources.ApplyResources(this.txtDbScriptSqlScript, "txtDbScriptSqlScript");
            this.txtDbScriptSqlScript.Name = "txtDbScriptSqlScript";
            this.txtDbScriptSqlScript.ReadOnly = true;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // grpDbScript_Cnn
            // 
            this.grpDbScript_Cnn.BackColor = System.Drawing.Color.Transparent;
            this.grpDbScript_Cnn.Controls.Add(this.label23);
            this.grpDbScript_Cnn.Controls.Add(this.numDbScriptCnnTimeout);
            this.grpDbScript_Cnn.Controls.Add(this.chkDbScriptIsactive);
            this.grpDbScript_Cnn.Controls.Add(this.label24);
            this.grpDbScript_Cnn.Controls.Add(this.rbDbScriptOracle);
            this.grpDbScript_Cnn.Controls.Add(this.rbDbScriptAccess);
            this.grpDbScript_Cnn.Controls.Add(this.rbDbScriptMysql);
            this.grpDbScript_Cnn.Controls.Add(this.rbDbScriptSQLServer);
            this.grpDbScript_Cnn.Controls.Add(this.btnDbScriptCnn);
            this.grpDbScript_Cnn.Controls.Add(this.txtDbScriptConnectionstring);
            this.grpDbScript_Cnn.Controls.Add(this.label25);
            this.grpDbScript_Cnn.Controls.Add(this.btnDbScriptTestCnn);
            resources.ApplyResources(this.grpDbScript_Cnn, "grpDbScript_Cnn");
            this.grpDbScript_Cnn.Name = "grpDbScript_Cnn";
            this.grpDbScript_Cnn.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // numDbScriptCnnTimeout
            // 
            resources.ApplyResources(this.numDbScriptCnnTimeout, "numDbScriptCnnTimeout");
            this.numDbScriptCnnTimeout.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numDbScriptCnnTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDbScriptCnnTimeout.Name = "numDbScriptCnnTimeout";
            this.numDbScriptCnnTimeout.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numDbScriptCnnTimeout.ValueChanged += new System.EventHandler(this.numDbScriptCnnTimeout_ValueChanged);
            // 
            // chkDbScriptIsactive
            // 
            resources.ApplyResources(this.chkDbScriptIsactive, "chkDbScriptIsactive");
            this.chkDbScriptIsactive.Name = "chkDbScriptIsactive";
            this.chkDbScriptIsactive.UseVisualStyleBackColor = true;
            this.chkDbScriptIsactive.CheckedChanged += new System.EventHandler(this.chkDbScriptIsactive_CheckedChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // rbDbScriptOracle
            // 
            resources.ApplyResources(this.rbDbScriptOracle, "rbDbScriptOracle");
            this.rbDbScriptOracle.Name = "rbDbScriptOracle";
            this.rbDbScriptOracle.TabStop = true;
            this.rbDbScriptOracle.UseVisualStyleBackColor = true;
            this.rbDbScriptOracle.CheckedChanged += new System.EventHandler(this.rbDbScriptSQLServer_CheckedChanged);
            // 
            // rbDbScriptAccess
            // 
            resources.ApplyResources(this.rbDbScriptAccess, "rbDbScriptAccess");
            this.rbDbScriptAccess.Name = "rbDbScriptAccess";
            this.rbDbScriptAccess.UseVisualStyleBackColor = true;
            this.rbDbScriptAccess.CheckedChanged += new System.EventHandler(this.rbDbScriptSQLServer_CheckedChanged);
            // 
            // rbDbScriptMysql
            // 
            resources.ApplyResources(this.rbDbScriptMysql, "rbDbScriptMysql");
            this.rbDbScriptMysql.Name = "rbDbScriptMysql";
            this.rbDbScriptMysql.UseVisualStyleBackColor = true;
            this.rbDbScriptMysql.CheckedChanged += new System.EventHandler(this.rbDbScriptSQLServer_CheckedChanged);
            // 
            // rbDbScriptSQLServer
            // 
            resources.ApplyResources(this.rbDbScriptSQLServer, "rbDbScriptSQLServer");
            this.rbDbScriptSQLServer.Checked = true;
            this.rbDbScriptSQLServer.Name = "rbDbScriptSQLServer";
            this.rbDbScriptSQLServer.TabStop = true;
            this.rbDbScriptSQLServer.UseVisualStyleBackColor = true;
            this.rbDbScriptSQLServer.CheckedChanged += new System.EventHandler(this.rbDbScriptSQLServer_CheckedChanged);
            // 
            // btnDbScriptCnn
            // 
            resources.ApplyResources(this.btnDbScriptCnn, "btnDbScriptCnn");
            this.btnDbScriptCnn.Name = "btnDbScriptCnn";
            this.toolTip1.SetToolTip(this.btnDbScriptCnn, resources.GetString("btnDbScriptCnn.ToolTip"));
            this.btnDbScriptCnn.UseVisualStyleBackColor = true;
            this.btnDbScriptCnn.Click += new System.EventHandler(this.BtnCreateConnectionStringClick);
            // 
            // txtDbScriptConnectionstring
            // 
            resources.ApplyResources(this.txtDbScriptConnectionstring, "txtDbScriptConnectionstring");
            this.txtDbScriptConnectionstring.Name = "txtDbScriptConnectionstring";
            this.txtDbScriptConnectionstring.ReadOnly = true;
            this.txtDbScriptConnectionstring.TextChanged += new System.EventHandler(this.txtDbScriptConnectionstring_TextChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // btnDbScriptTestCnn
            // 
            resources.ApplyResources(this.btnDbScriptTestCnn, "btnDbScriptTestCnn");
            this.btnDbScriptTestCnn.Name = "btnDbScriptTestCnn";
            this.toolTip1.SetToolTip(this.btnDbScriptTestCnn, resources.GetString("btnDbScriptTestCnn.ToolTip"));
            this.btnDbScriptTestCnn.Click += new System.EventHandler(this.BtnTestConnectionClick);
            // 
            // btnDbScriptCreateScript
            // 
            resources.ApplyResources(this.btnDbScriptCreateScript, "btnDbScriptCreateScript");
            this.btnDbScriptCreateScript.Name = "btnDbScriptCreateScript";
            this.btnDbScriptCreateScript.Click += new System.EventHandler(this.btnDbScriptCreateScript_Click);
            // 
            // btnMoveDownField
            // 
            this.btnMoveDownField.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Down;
            resources.ApplyResources(this.btnMoveDownField, "btnMoveDownField");
            this.btnMoveDownField.Name = "btnMoveDownField";
            this.toolTip1.SetToolTip(this.btnMoveDownField, resources.GetString("btnMoveDownField.ToolTip"));
            this.btnMoveDownField.Click += new System.EventHandler(this.btnMoveDownField_Click);
            // 
            // btnMoveUpField
            // 
            this.btnMoveUpField.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Up;
            resources.ApplyResources(this.btnMoveUpField, "btnMoveUpField");
            this.btnMoveUpField.Name = "btnMoveUpField";
            this.toolTip1.SetToolTip(this.btnMoveUpField, resources.GetString("btnMoveUpField.ToolTip"));
            this.btnMoveUpField.Click += new System.EventHandler(this.btnMoveUpField_Click);
            // 
            // btnDeleteField
            // 
            this.btnDeleteField.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Delete2;
            resources.ApplyResources(this.btnDeleteField, "btnDeleteField");
            this.btnDeleteField.Name = "btnDeleteField";
            this.toolTip1.SetToolTip(this.btnDeleteField, resources.GetString("btnDeleteField.ToolTip"));
            this.btnDeleteField.Click += new System.EventHandler(this.btnDeleteField_Click);
            // 
            // btnNewField
            // 
            this.btnNewField.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Add;
            resources.ApplyResources(this.btnNewField, "btnNewField");
            this.btnNewField.Name = "btnNewField";
            this.toolTip1.SetToolTip(this.btnNewField, resources.GetString("btnNewField.ToolTip"));
            this.btnNewField.Click += new System.EventHandler(this.btnNewField_Click);
            // 
            // fieldTypes
            // 
            this.fieldTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.fieldTypes, "fieldTypes");
            this.fieldTypes.FormattingEnabled = true;
            this.fieldTypes.Name = "fieldTypes";
            this.fieldTypes.SelectedIndexChanged += new System.EventHandler(this.fieldTypes_SelectedIndexChanged);
            // 
            // fieldTypesLabel
            // 
            resources.ApplyResources(this.fieldTypesLabel, "fieldTypesLabel");
            this.fieldTypesLabel.Name = "fieldTypesLabel";
            // 
            // fields
            // 
            this.fields.FormattingEnabled = true;
            resources.ApplyResources(this.fields, "fields");
            this.fields.Name = "fields";
            this.fields.SelectedIndexChanged += new System.EventHandler(this.fields_SelectedIndexChanged);
            // 
            // fieldsLabel
            // 
            resources.ApplyResources(this.fieldsLabel, "fieldsLabel");
            this.fieldsLabel.Name = "fieldsLabel";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.existingTables);
            this.groupBox2.Controls.Add(this.existingTableNameLabel);
            this.groupBox2.Controls.Add(this.newTableName);
            this.groupBox2.Controls.Add(this.newTableNameLabel);
            this.groupBox2.Controls.Add(this.existingTable);
            this.groupBox2.Controls.Add(this.newTable);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // existingTables
            // 
            this.existingTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.existingTables, "existingTables");
            this.existingTables.FormattingEnabled = true;
            this.existingTables.Name = "existingTables";
            this.existingTables.DropDown += new System.EventHandler(this.existingTables_DropDown);
            this.existingTables.SelectedIndexChanged += new System.EventHandler(this.existingTables_SelectedIndexChanged);
            // 
            // existingTableNameLabel
            // 
            resources.ApplyResources(this.existingTableNameLabel, "existingTableNameLabel");
            this.existingTableNameLabel.Name = "existingTableNameLabel";
            // 
            // newTableName
            // 
            resources.ApplyResources(this.newTableName, "newTableName");
            this.newTableName.Name = "newTableName";
            this.newTableName.TextChanged += new System.EventHandler(this.NewTableNameTextChanged);
            // 
            // newTableNameLabel
            // 
            resources.ApplyResources(this.newTableNameLabel, "newTableNameLabel");
            this.newTableNameLabel.Name = "newTableNameLabel";
            // 
            // existingTable
            // 
            resources.ApplyResources(this.existingTable, "existingTable");
            this.existingTable.Name = "existingTable";
            this.existingTable.UseVisualStyleBackColor = true;
            this.existingTable.CheckedChanged += new System.EventHandler(this.ExistingTableCheckedChanged);
            // 
            // newTable
            // 
            resources.ApplyResources(this.newTable, "newTable");
            this.newTable.Name = "newTable";
            this.newTable.UseVisualStyleBackColor = true;
            this.newTable.CheckedChanged += new System.EventHandler(this.NewTableCheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txtDelimitedType);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.rbWebservice);
            this.groupBox1.Controls.Add(this.fileExport);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.connectionTimeout);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.oracle);
            this.groupBox1.Controls.Add(this.rbAccessDB);
            this.groupBox1.Controls.Add(this.rbMySql);
            this.groupBox1.Controls.Add(this.otherDatabases);
            this.groupBox1.Controls.Add(this.msSQLServer);
            this.groupBox1.Controls.Add(this.BtnCreateTableDumpingFields);
            this.groupBox1.Controls.Add(this.BtnTestConnection);
            this.groupBox1.Controls.Add(this.BtnCreateConnectionString);
            this.groupBox1.Controls.Add(this.connectionString);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtDelimitedType
            // 
            resources.ApplyResources(this.txtDelimitedType, "txtDelimitedType");
            this.txtDelimitedType.Name = "txtDelimitedType";
            this.txtDelimitedType.TextChanged += new System.EventHandler(this.txtDelimitedType_TextChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // rbWebservice
            // 
            resources.ApplyResources(this.rbWebservice, "rbWebservice");
            this.rbWebservice.Name = "rbWebservice";
            this.rbWebservice.UseVisualStyleBackColor = true;
            this.rbWebservice.CheckedChanged += new System.EventHandler(this.rbWebservice_CheckedChanged);
            // 
            // fileExport
            // 
            resources.ApplyResources(this.fileExport, "fileExport");
            this.fileExport.Name = "fileExport";
            this.fileExport.UseVisualStyleBackColor = true;
            this.fileExport.CheckedChanged += new System.EventHandler(this.fileExport_CheckedChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // connectionTimeout
            // 
            resources.ApplyResources(this.connectionTimeout, "connectionTimeout");
            this.connectionTimeout.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.connectionTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.connectionTimeout.Name = "connectionTimeout";
            this.connectionTimeout.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.connectionTimeout.ValueChanged += new System.EventHandler(this.connectionTimeout_ValueChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // oracle
            // 
            resources.ApplyResources(this.oracle, "oracle");
            this.oracle.Name = "oracle";
            this.oracle.TabStop = true;
            this.oracle.UseVisualStyleBackColor = true;
            this.oracle.CheckedChanged += new System.EventHandler(this.msSQLServer_CheckedChanged);
            // 
            // rbAccessDB
            // 
            resources.ApplyResources(this.rbAccessDB, "rbAccessDB");
            this.rbAccessDB.Name = "rbAccessDB";
            this.rbAccessDB.UseVisualStyleBackColor = true;
            this.rbAccessDB.CheckedChanged += new System.EventHandler(this.msSQLServer_CheckedChanged);
            // 
            // rbMySql
            // 
            resources.ApplyResources(this.rbMySql, "rbMySql");
            this.rbMySql.Name = "rbMySql";
            this.rbMySql.UseVisualStyleBackColor = true;
            this.rbMySql.CheckedChanged += new System.EventHandler(this.msSQLServer_CheckedChanged);
            // 
            // otherDatabases
            // 
            resources.ApplyResources(this.otherDatabases, "otherDatabases");
            this.otherDatabases.Name = "otherDatabases";
            this.otherDatabases.UseVisualStyleBackColor = true;
            this.otherDatabases.CheckedChanged += new System.EventHandler(this.msSQLServer_CheckedChanged);
            // 
            // msSQLServer
            // 
            resources.ApplyResources(this.msSQLServer, "msSQLServer");
            this.msSQLServer.Checked = true;
            this.msSQLServer.Name = "msSQLServer";
            this.msSQLServer.TabStop = true;
            this.msSQLServer.UseVisualStyleBackColor = true;
            this.msSQLServer.CheckedChanged += new System.EventHandler(this.msSQLServer_CheckedChanged);
            // 
            // BtnCreateTableDumpingFields
            // 
            resources.ApplyResources(this.BtnCreateTableDumpingFields, "BtnCreateTableDumpingFields");
            this.BtnCreateTableDumpingFields.Name = "BtnCreateTableDumpingFields";
            this.BtnCreateTableDumpingFields.Click += new System.EventHandler(this.BtnCreateTableDumpingFields_Click);
            // 
            // BtnTestConnection
            // 
            resources.ApplyResources(this.BtnTestConnection, "BtnTestConnection");
            this.BtnTestConnection.Name = "BtnTestConnection";
            this.BtnTestConnection.Click += new System.EventHandler(this.BtnTestConnectionClick);
            // 
            // BtnCreateConnectionString
            // 
            resources.ApplyResources(this.BtnCreateConnectionString, "BtnCreateConnectionString");
            this.BtnCreateConnectionString.Name = "BtnCreateConnectionString";
            this.toolTip1.SetToolTip(this.BtnCreateConnectionString, resources.GetString("BtnCreateConnectionString.ToolTip"));
            this.BtnCreateConnectionString.UseVisualStyleBackColor = true;
            this.BtnCreateConnectionString.Click += new System.EventHandler(this.BtnCreateConnectionStringClick);
            // 
            // connectionString
            // 
            resources.ApplyResources(this.connectionString, "connectionString");
            this.connectionString.Name = "connectionString";
            this.connectionString.ReadOnly = true;
            this.connectionString.TextChanged += new System.EventHandler(this.ConnectionStringTextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmExportDatabase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.Name = "FrmExportDatabase";
            this.Load += new System.EventHandler(this.FrmExportDatabaseLoad);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.fieldProps.ResumeLayout(false);
            this.inOutTimeTab.ResumeLayout(false);
            this.inOutTimeTab.PerformLayout();
            this.inOutDateTab.ResumeLayout(false);
            this.inOutDateTab.PerformLayout();
            this.inOutTypeTab.ResumeLayout(false);
            this.inOutTypeTab.PerformLayout();
            this.inOutStateTab.ResumeLayout(false);
            this.inOutStateTab.PerformLayout();
            this.cardNumberTab.ResumeLayout(false);
            this.cardNumberTab.PerformLayout();
            this.clockNumberTab.ResumeLayout(false);
            this.clockNumberTab.PerformLayout();
            this.constantStringTab.ResumeLayout(false);
            this.constantStringTab.PerformLayout();
            this.specialDataTab.ResumeLayout(false);
            this.specialDataTab.PerformLayout();
            this.HardwareSerialTab.ResumeLayout(false);
            this.HardwareSerialTab.PerformLayout();
            this.DbScriptTab.ResumeLayout(false);
            this.DbScriptTab.PerformLayout();
            this.grpDbScript_Cnn.ResumeLayout(false);
            this.grpDbScript_Cnn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDbScriptCnnTimeout)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionTimeout)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.CheckBox isEnable;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button BtnCreateConnectionString;
        private System.Windows.Forms.TextBox connectionString;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton existingTable;
        private System.Windows.Forms.RadioButton newTable;
        private System.Windows.Forms.TextBox newTableName;
        private System.Windows.Forms.Label newTableNameLabel;
        private System.Windows.Forms.Label existingTableNameLabel;
        private System.Windows.Forms.ComboBox existingTables;
        private System.Windows.Forms.Label fieldsLabel;
        private System.Windows.Forms.TabControl fieldProps;
        private System.Windows.Forms.TabPage inOutTimeTab;
        private System.Windows.Forms.TabPage inOutDateTab;
        private System.Windows.Forms.TabPage inOutTypeTab;
        private System.Windows.Forms.TabPage inOutStateTab;
        private System.Windows.Forms.TabPage cardNumberTab;
        private System.Windows.Forms.TabPage clockNumberTab;
        private System.Windows.Forms.TabPage constantStringTab;
        private System.Windows.Forms.ListBox fields;
        private System.Windows.Forms.ComboBox fieldTypes;
        private System.Windows.Forms.Label fieldTypesLabel;
        private System.Windows.Forms.CheckBox useColon;
        private System.Windows.Forms.ComboBox timeFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox useSlash;
        private System.Windows.Forms.ComboBox dateFormat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox customDateFormat;
        private System.Windows.Forms.Label customDateFormatLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox vacationValue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox missionValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox normalInOutValue;
        private System.Windows.Forms.TextBox exitValue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox entranceValue;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox cardNumberFillChar;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox clockNumberFillChar;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox constantString;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox dateType;
        private System.Windows.Forms.Label label14;
        private BRIRARIA.Components.GlassButton BtnTestConnection;
        private BRIRARIA.Components.GlassButton btnNewField;
        private BRIRARIA.Components.GlassButton btnDeleteField;
        private BRIRARIA.Components.GlassButton btnMoveDownField;
        private BRIRARIA.Components.GlassButton btnMoveUpField;
        private System.Windows.Forms.TabPage specialDataTab;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox specialDataType;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton otherDatabases;
        private System.Windows.Forms.RadioButton msSQLServer;
        private System.Windows.Forms.RadioButton oracle;
        private System.Windows.Forms.ComboBox hardwareGroups;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown connectionTimeout;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton fileExport;
        private System.Windows.Forms.TextBox txtDelimitedType;
        private System.Windows.Forms.Label label19;
        private BRIRARIA.Components.NumericTextBox DeviceCodeLenght;
        private System.Windows.Forms.TextBox DeviceCodeFillWith;
        private System.Windows.Forms.Label lblDeviceCodeFillWith;
        private System.Windows.Forms.Label lblDeviceCodeLenght;
        private System.Windows.Forms.RadioButton rbMySql;
        private BRIRARIA.Components.NumericTextBox clockNumberLength;
        private BRIRARIA.Components.NumericTextBox cardNumberLength;
        private System.Windows.Forms.RadioButton rbWebservice;
        private System.Windows.Forms.TabPage HardwareSerialTab;
        private BRIRARIA.Components.NumericTextBox HardwareSerialLength;
        private System.Windows.Forms.TextBox HardwareSerialFillChar;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage IPAddressTab;
        private System.Windows.Forms.CheckBox chkDatabaseTableSetting;
        private System.Windows.Forms.RadioButton rbAccessDB;
        private System.Windows.Forms.TabPage DbScriptTab;
        private System.Windows.Forms.GroupBox grpDbScript_Cnn;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numDbScriptCnnTimeout;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.RadioButton rbDbScriptOracle;
        private System.Windows.Forms.RadioButton rbDbScriptAccess;
        private System.Windows.Forms.RadioButton rbDbScriptMysql;
        private System.Windows.Forms.RadioButton rbDbScriptSQLServer;
        private BRIRARIA.Components.GlassButton btnDbScriptTestCnn;
        private System.Windows.Forms.Button btnDbScriptCnn;
        private System.Windows.Forms.TextBox txtDbScriptConnectionstring;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox chkDbScriptIsactive;
        private System.Windows.Forms.TextBox txtDbScriptSqlScript;
        private System.Windows.Forms.Label label22;
        private BRIRARIA.Components.GlassButton btnDbScriptCreateScript;
        private BRIRARIA.Components.GlassButton BtnCreateTableDumpingFields;
    }
}
