namespace TellaLin.Studio {
  partial class MainForm {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.cmdClose = new System.Windows.Forms.Button();
      this.cmdStart = new System.Windows.Forms.Button();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.txtTitleText = new System.Windows.Forms.TextBox();
      this.lblTitleText = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lblPassword = new System.Windows.Forms.Label();
      this.txtReType = new System.Windows.Forms.TextBox();
      this.txtPassword = new System.Windows.Forms.TextBox();
      this.chkPasswordProtection = new System.Windows.Forms.CheckBox();
      this.chkAnonymize = new System.Windows.Forms.CheckBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.panel1 = new System.Windows.Forms.Panel();
      this.button1 = new System.Windows.Forms.Button();
      this.boxText = new System.Windows.Forms.RichTextBox();
      this.lblTextFont = new System.Windows.Forms.Label();
      this.cmdInfoFont = new System.Windows.Forms.Button();
      this.boxInfo = new System.Windows.Forms.RichTextBox();
      this.lblInfoFont = new System.Windows.Forms.Label();
      this.cmdSubTitleFont = new System.Windows.Forms.Button();
      this.boxSubTitle = new System.Windows.Forms.RichTextBox();
      this.lblSubtitle = new System.Windows.Forms.Label();
      this.cmdTitleFont = new System.Windows.Forms.Button();
      this.boxTitle = new System.Windows.Forms.RichTextBox();
      this.lblTitle = new System.Windows.Forms.Label();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblStudioHeight = new System.Windows.Forms.Label();
      this.txtStudioHeight = new System.Windows.Forms.TextBox();
      this.lblStudioWidth = new System.Windows.Forms.Label();
      this.txtStudioWidth = new System.Windows.Forms.TextBox();
      this.chkStudioFixed = new System.Windows.Forms.CheckBox();
      this.chkStudioFullscreen = new System.Windows.Forms.CheckBox();
      this.picStudioBackground = new System.Windows.Forms.PictureBox();
      this.cmdChangeStudioBackground = new System.Windows.Forms.Button();
      this.lblStudioBackground = new System.Windows.Forms.Label();
      this.txtStudioBackground = new System.Windows.Forms.TextBox();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.panel3 = new System.Windows.Forms.Panel();
      this.lblProjectHeight = new System.Windows.Forms.Label();
      this.txtProjectHeight = new System.Windows.Forms.TextBox();
      this.lblProjectWidth = new System.Windows.Forms.Label();
      this.txtProjectWidth = new System.Windows.Forms.TextBox();
      this.chkProjectFixed = new System.Windows.Forms.CheckBox();
      this.picProjectBackground = new System.Windows.Forms.PictureBox();
      this.cmdChangeProjectBackground = new System.Windows.Forms.Button();
      this.lblProjectBackground = new System.Windows.Forms.Label();
      this.txtProjectBackground = new System.Windows.Forms.TextBox();
      this.cmdSaveSettings = new System.Windows.Forms.Button();
      this.fontDialog = new System.Windows.Forms.FontDialog();
      this.fileDialog = new System.Windows.Forms.OpenFileDialog();
      this.controlState = new CtrlState.ControlStateExtender();
      this.tableLayoutPanel1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStudioBackground)).BeginInit();
      this.tabPage4.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picProjectBackground)).BeginInit();
      this.SuspendLayout();
      // 
      // cmdClose
      // 
      this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.controlState.SetControlKey(this.cmdClose, "cmdClose");
      this.cmdClose.Location = new System.Drawing.Point(352, 307);
      this.cmdClose.Margin = new System.Windows.Forms.Padding(3, 15, 15, 15);
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.Size = new System.Drawing.Size(127, 37);
      this.cmdClose.TabIndex = 0;
      this.cmdClose.Text = "&Close Application";
      this.cmdClose.UseVisualStyleBackColor = true;
      this.cmdClose.Click += new System.EventHandler(this.OnClose);
      // 
      // cmdStart
      // 
      this.cmdStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.controlState.SetControlKey(this.cmdStart, "cmdStart");
      this.cmdStart.Location = new System.Drawing.Point(15, 307);
      this.cmdStart.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
      this.cmdStart.Name = "cmdStart";
      this.cmdStart.Size = new System.Drawing.Size(127, 37);
      this.cmdStart.TabIndex = 1;
      this.cmdStart.Text = "&Open Studio";
      this.cmdStart.UseVisualStyleBackColor = true;
      this.cmdStart.Click += new System.EventHandler(this.OnOpenStudio);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.controlState.SetControlKey(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.cmdStart, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.cmdClose, 2, 1);
      this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.cmdSaveSettings, 1, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(494, 359);
      this.tableLayoutPanel1.TabIndex = 2;
      // 
      // tabControl1
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 3);
      this.controlState.SetControlKey(this.tabControl1, "tabControl1");
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(15, 15);
      this.tabControl1.Margin = new System.Windows.Forms.Padding(15, 15, 15, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(464, 277);
      this.tabControl1.TabIndex = 2;
      // 
      // tabPage1
      // 
      this.controlState.SetControlKey(this.tabPage1, "tabPage1");
      this.tabPage1.Controls.Add(this.txtTitleText);
      this.tabPage1.Controls.Add(this.lblTitleText);
      this.tabPage1.Controls.Add(this.label1);
      this.tabPage1.Controls.Add(this.lblPassword);
      this.tabPage1.Controls.Add(this.txtReType);
      this.tabPage1.Controls.Add(this.txtPassword);
      this.tabPage1.Controls.Add(this.chkPasswordProtection);
      this.tabPage1.Controls.Add(this.chkAnonymize);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(456, 251);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Common Settings";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // txtTitleText
      // 
      this.controlState.SetControlKey(this.txtTitleText, "txtTitleText");
      this.txtTitleText.Location = new System.Drawing.Point(95, 22);
      this.txtTitleText.Name = "txtTitleText";
      this.txtTitleText.Size = new System.Drawing.Size(302, 20);
      this.txtTitleText.TabIndex = 4;
      this.txtTitleText.Leave += new System.EventHandler(this.OnLeaveTextBox);
      // 
      // lblTitleText
      // 
      this.lblTitleText.AutoSize = true;
      this.controlState.SetControlKey(this.lblTitleText, "lblTitleText");
      this.lblTitleText.Location = new System.Drawing.Point(24, 25);
      this.lblTitleText.Name = "lblTitleText";
      this.lblTitleText.Size = new System.Drawing.Size(27, 13);
      this.lblTitleText.TabIndex = 3;
      this.lblTitleText.Text = "Title";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.controlState.SetControlKey(this.label1, "label1");
      this.label1.Location = new System.Drawing.Point(92, 130);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Re-Type";
      // 
      // lblPassword
      // 
      this.lblPassword.AutoSize = true;
      this.controlState.SetControlKey(this.lblPassword, "lblPassword");
      this.lblPassword.Location = new System.Drawing.Point(92, 104);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size(53, 13);
      this.lblPassword.TabIndex = 2;
      this.lblPassword.Text = "Password";
      // 
      // txtReType
      // 
      this.controlState.SetControlKey(this.txtReType, "txtReType");
      this.txtReType.Location = new System.Drawing.Point(180, 127);
      this.txtReType.Name = "txtReType";
      this.txtReType.PasswordChar = '*';
      this.txtReType.Size = new System.Drawing.Size(217, 20);
      this.txtReType.TabIndex = 1;
      // 
      // txtPassword
      // 
      this.controlState.SetControlKey(this.txtPassword, "txtPassword");
      this.txtPassword.Location = new System.Drawing.Point(180, 101);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(217, 20);
      this.txtPassword.TabIndex = 1;
      this.txtPassword.Leave += new System.EventHandler(this.OnLeaveTextBox);
      // 
      // chkPasswordProtection
      // 
      this.chkPasswordProtection.AutoSize = true;
      this.controlState.SetControlKey(this.chkPasswordProtection, "chkPasswordProtection");
      this.chkPasswordProtection.Location = new System.Drawing.Point(27, 78);
      this.chkPasswordProtection.Name = "chkPasswordProtection";
      this.chkPasswordProtection.Size = new System.Drawing.Size(246, 17);
      this.chkPasswordProtection.TabIndex = 0;
      this.chkPasswordProtection.Text = "Password protect closing of TellaLin Studio";
      this.chkPasswordProtection.UseVisualStyleBackColor = true;
      this.chkPasswordProtection.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
      // 
      // chkAnonymize
      // 
      this.chkAnonymize.AutoSize = true;
      this.controlState.SetControlKey(this.chkAnonymize, "chkAnonymize");
      this.chkAnonymize.Location = new System.Drawing.Point(27, 55);
      this.chkAnonymize.Name = "chkAnonymize";
      this.chkAnonymize.Size = new System.Drawing.Size(263, 17);
      this.chkAnonymize.TabIndex = 0;
      this.chkAnonymize.Text = "Anonymize User Informations in TellaLin Studio";
      this.chkAnonymize.UseVisualStyleBackColor = true;
      this.chkAnonymize.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
      // 
      // tabPage2
      // 
      this.tabPage2.AutoScroll = true;
      this.controlState.SetControlKey(this.tabPage2, "tabPage2");
      this.tabPage2.Controls.Add(this.panel1);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(456, 251);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Font Settings";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // panel1
      // 
      this.controlState.SetControlKey(this.panel1, "panel1");
      this.panel1.Controls.Add(this.button1);
      this.panel1.Controls.Add(this.boxText);
      this.panel1.Controls.Add(this.lblTextFont);
      this.panel1.Controls.Add(this.cmdInfoFont);
      this.panel1.Controls.Add(this.boxInfo);
      this.panel1.Controls.Add(this.lblInfoFont);
      this.panel1.Controls.Add(this.cmdSubTitleFont);
      this.panel1.Controls.Add(this.boxSubTitle);
      this.panel1.Controls.Add(this.lblSubtitle);
      this.panel1.Controls.Add(this.cmdTitleFont);
      this.panel1.Controls.Add(this.boxTitle);
      this.panel1.Controls.Add(this.lblTitle);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(3, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(450, 239);
      this.panel1.TabIndex = 0;
      // 
      // button1
      // 
      this.controlState.SetControlKey(this.button1, "button1");
      this.button1.Location = new System.Drawing.Point(351, 188);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(25, 23);
      this.button1.TabIndex = 11;
      this.button1.Text = "...";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.OnTextFontChanged);
      // 
      // boxText
      // 
      this.controlState.SetControlKey(this.boxText, "boxText");
      this.boxText.Location = new System.Drawing.Point(105, 178);
      this.boxText.Name = "boxText";
      this.boxText.Size = new System.Drawing.Size(240, 47);
      this.boxText.TabIndex = 10;
      this.boxText.Text = "Text Font";
      // 
      // lblTextFont
      // 
      this.lblTextFont.AutoSize = true;
      this.controlState.SetControlKey(this.lblTextFont, "lblTextFont");
      this.lblTextFont.Location = new System.Drawing.Point(24, 193);
      this.lblTextFont.Name = "lblTextFont";
      this.lblTextFont.Size = new System.Drawing.Size(52, 13);
      this.lblTextFont.TabIndex = 9;
      this.lblTextFont.Text = "Text Font";
      // 
      // cmdInfoFont
      // 
      this.controlState.SetControlKey(this.cmdInfoFont, "cmdInfoFont");
      this.cmdInfoFont.Location = new System.Drawing.Point(351, 135);
      this.cmdInfoFont.Name = "cmdInfoFont";
      this.cmdInfoFont.Size = new System.Drawing.Size(25, 23);
      this.cmdInfoFont.TabIndex = 8;
      this.cmdInfoFont.Text = "...";
      this.cmdInfoFont.UseVisualStyleBackColor = true;
      this.cmdInfoFont.Click += new System.EventHandler(this.OnChangeInfoFont);
      // 
      // boxInfo
      // 
      this.controlState.SetControlKey(this.boxInfo, "boxInfo");
      this.boxInfo.Location = new System.Drawing.Point(105, 125);
      this.boxInfo.Name = "boxInfo";
      this.boxInfo.Size = new System.Drawing.Size(240, 47);
      this.boxInfo.TabIndex = 7;
      this.boxInfo.Text = "Info Font";
      // 
      // lblInfoFont
      // 
      this.lblInfoFont.AutoSize = true;
      this.controlState.SetControlKey(this.lblInfoFont, "lblInfoFont");
      this.lblInfoFont.Location = new System.Drawing.Point(24, 140);
      this.lblInfoFont.Name = "lblInfoFont";
      this.lblInfoFont.Size = new System.Drawing.Size(49, 13);
      this.lblInfoFont.TabIndex = 6;
      this.lblInfoFont.Text = "Info Font";
      // 
      // cmdSubTitleFont
      // 
      this.controlState.SetControlKey(this.cmdSubTitleFont, "cmdSubTitleFont");
      this.cmdSubTitleFont.Location = new System.Drawing.Point(351, 82);
      this.cmdSubTitleFont.Name = "cmdSubTitleFont";
      this.cmdSubTitleFont.Size = new System.Drawing.Size(25, 23);
      this.cmdSubTitleFont.TabIndex = 5;
      this.cmdSubTitleFont.Text = "...";
      this.cmdSubTitleFont.UseVisualStyleBackColor = true;
      this.cmdSubTitleFont.Click += new System.EventHandler(this.OnChangeSubTitleFont);
      // 
      // boxSubTitle
      // 
      this.controlState.SetControlKey(this.boxSubTitle, "boxSubTitle");
      this.boxSubTitle.Location = new System.Drawing.Point(105, 72);
      this.boxSubTitle.Name = "boxSubTitle";
      this.boxSubTitle.Size = new System.Drawing.Size(240, 47);
      this.boxSubTitle.TabIndex = 4;
      this.boxSubTitle.Text = "Sub Title Font";
      // 
      // lblSubtitle
      // 
      this.lblSubtitle.AutoSize = true;
      this.controlState.SetControlKey(this.lblSubtitle, "lblSubtitle");
      this.lblSubtitle.Location = new System.Drawing.Point(24, 87);
      this.lblSubtitle.Name = "lblSubtitle";
      this.lblSubtitle.Size = new System.Drawing.Size(66, 13);
      this.lblSubtitle.TabIndex = 3;
      this.lblSubtitle.Text = "Subtitle Font";
      // 
      // cmdTitleFont
      // 
      this.controlState.SetControlKey(this.cmdTitleFont, "cmdTitleFont");
      this.cmdTitleFont.Location = new System.Drawing.Point(351, 32);
      this.cmdTitleFont.Name = "cmdTitleFont";
      this.cmdTitleFont.Size = new System.Drawing.Size(25, 23);
      this.cmdTitleFont.TabIndex = 2;
      this.cmdTitleFont.Text = "...";
      this.cmdTitleFont.UseVisualStyleBackColor = true;
      this.cmdTitleFont.Click += new System.EventHandler(this.OnChangeTitleFont);
      // 
      // boxTitle
      // 
      this.controlState.SetControlKey(this.boxTitle, "boxTitle");
      this.boxTitle.Location = new System.Drawing.Point(105, 19);
      this.boxTitle.Name = "boxTitle";
      this.boxTitle.Size = new System.Drawing.Size(240, 47);
      this.boxTitle.TabIndex = 1;
      this.boxTitle.Text = "Title Font";
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.controlState.SetControlKey(this.lblTitle, "lblTitle");
      this.lblTitle.Location = new System.Drawing.Point(24, 37);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(51, 13);
      this.lblTitle.TabIndex = 0;
      this.lblTitle.Text = "Title Font";
      // 
      // tabPage3
      // 
      this.tabPage3.AutoScroll = true;
      this.controlState.SetControlKey(this.tabPage3, "tabPage3");
      this.tabPage3.Controls.Add(this.panel2);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(456, 251);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "TpStudio Window";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // panel2
      // 
      this.controlState.SetControlKey(this.panel2, "panel2");
      this.panel2.Controls.Add(this.lblStudioHeight);
      this.panel2.Controls.Add(this.txtStudioHeight);
      this.panel2.Controls.Add(this.lblStudioWidth);
      this.panel2.Controls.Add(this.txtStudioWidth);
      this.panel2.Controls.Add(this.chkStudioFixed);
      this.panel2.Controls.Add(this.chkStudioFullscreen);
      this.panel2.Controls.Add(this.picStudioBackground);
      this.panel2.Controls.Add(this.cmdChangeStudioBackground);
      this.panel2.Controls.Add(this.lblStudioBackground);
      this.panel2.Controls.Add(this.txtStudioBackground);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(456, 236);
      this.panel2.TabIndex = 0;
      // 
      // lblStudioHeight
      // 
      this.lblStudioHeight.AutoSize = true;
      this.controlState.SetControlKey(this.lblStudioHeight, "lblStudioHeight");
      this.lblStudioHeight.Location = new System.Drawing.Point(195, 200);
      this.lblStudioHeight.Name = "lblStudioHeight";
      this.lblStudioHeight.Size = new System.Drawing.Size(18, 13);
      this.lblStudioHeight.TabIndex = 24;
      this.lblStudioHeight.Text = "px";
      // 
      // txtStudioHeight
      // 
      this.controlState.SetControlKey(this.txtStudioHeight, "txtStudioHeight");
      this.txtStudioHeight.Location = new System.Drawing.Point(137, 197);
      this.txtStudioHeight.Name = "txtStudioHeight";
      this.txtStudioHeight.Size = new System.Drawing.Size(52, 20);
      this.txtStudioHeight.TabIndex = 23;
      this.txtStudioHeight.Leave += new System.EventHandler(this.OnLeaveTextBox);
      // 
      // lblStudioWidth
      // 
      this.lblStudioWidth.AutoSize = true;
      this.controlState.SetControlKey(this.lblStudioWidth, "lblStudioWidth");
      this.lblStudioWidth.Location = new System.Drawing.Point(106, 200);
      this.lblStudioWidth.Name = "lblStudioWidth";
      this.lblStudioWidth.Size = new System.Drawing.Size(25, 13);
      this.lblStudioWidth.TabIndex = 22;
      this.lblStudioWidth.Text = "px *";
      // 
      // txtStudioWidth
      // 
      this.controlState.SetControlKey(this.txtStudioWidth, "txtStudioWidth");
      this.txtStudioWidth.Location = new System.Drawing.Point(48, 197);
      this.txtStudioWidth.Name = "txtStudioWidth";
      this.txtStudioWidth.Size = new System.Drawing.Size(52, 20);
      this.txtStudioWidth.TabIndex = 21;
      this.txtStudioWidth.Leave += new System.EventHandler(this.OnLeaveTextBox);
      // 
      // chkStudioFixed
      // 
      this.chkStudioFixed.AutoSize = true;
      this.controlState.SetControlKey(this.chkStudioFixed, "chkStudioSizeable");
      this.chkStudioFixed.Location = new System.Drawing.Point(27, 173);
      this.chkStudioFixed.Name = "chkStudioFixed";
      this.chkStudioFixed.Size = new System.Drawing.Size(262, 17);
      this.chkStudioFixed.TabIndex = 20;
      this.chkStudioFixed.Text = "Show TellaLin Studio Window with a fixed size";
      this.chkStudioFixed.UseVisualStyleBackColor = true;
      this.chkStudioFixed.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
      // 
      // chkStudioFullscreen
      // 
      this.chkStudioFullscreen.AutoSize = true;
      this.controlState.SetControlKey(this.chkStudioFullscreen, "chkStudioFullscreen");
      this.chkStudioFullscreen.Location = new System.Drawing.Point(27, 150);
      this.chkStudioFullscreen.Name = "chkStudioFullscreen";
      this.chkStudioFullscreen.Size = new System.Drawing.Size(282, 17);
      this.chkStudioFullscreen.TabIndex = 19;
      this.chkStudioFullscreen.Text = "Show TellaLin Studio Window in Full Screen Mode";
      this.chkStudioFullscreen.UseVisualStyleBackColor = true;
      this.chkStudioFullscreen.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
      // 
      // picStudioBackground
      // 
      this.controlState.SetControlKey(this.picStudioBackground, "picStudioBackground");
      this.picStudioBackground.Location = new System.Drawing.Point(95, 48);
      this.picStudioBackground.Name = "picStudioBackground";
      this.picStudioBackground.Size = new System.Drawing.Size(128, 96);
      this.picStudioBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picStudioBackground.TabIndex = 18;
      this.picStudioBackground.TabStop = false;
      // 
      // cmdChangeStudioBackground
      // 
      this.controlState.SetControlKey(this.cmdChangeStudioBackground, "cmdChangeStudioBackground");
      this.cmdChangeStudioBackground.Location = new System.Drawing.Point(389, 20);
      this.cmdChangeStudioBackground.Name = "cmdChangeStudioBackground";
      this.cmdChangeStudioBackground.Size = new System.Drawing.Size(25, 23);
      this.cmdChangeStudioBackground.TabIndex = 17;
      this.cmdChangeStudioBackground.Text = "...";
      this.cmdChangeStudioBackground.UseVisualStyleBackColor = true;
      this.cmdChangeStudioBackground.Click += new System.EventHandler(this.OnChangeStudioBackground);
      // 
      // lblStudioBackground
      // 
      this.lblStudioBackground.AutoSize = true;
      this.controlState.SetControlKey(this.lblStudioBackground, "lblStudioBackground");
      this.lblStudioBackground.Location = new System.Drawing.Point(24, 25);
      this.lblStudioBackground.Name = "lblStudioBackground";
      this.lblStudioBackground.Size = new System.Drawing.Size(65, 13);
      this.lblStudioBackground.TabIndex = 16;
      this.lblStudioBackground.Text = "Background";
      // 
      // txtStudioBackground
      // 
      this.controlState.SetControlKey(this.txtStudioBackground, "txtStudioBackground");
      this.txtStudioBackground.Location = new System.Drawing.Point(95, 22);
      this.txtStudioBackground.Name = "txtStudioBackground";
      this.txtStudioBackground.ReadOnly = true;
      this.txtStudioBackground.Size = new System.Drawing.Size(288, 20);
      this.txtStudioBackground.TabIndex = 15;
      // 
      // tabPage4
      // 
      this.controlState.SetControlKey(this.tabPage4, "tabPage4");
      this.tabPage4.Controls.Add(this.panel3);
      this.tabPage4.Location = new System.Drawing.Point(4, 22);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Size = new System.Drawing.Size(456, 251);
      this.tabPage4.TabIndex = 3;
      this.tabPage4.Text = "Project Selection";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // panel3
      // 
      this.controlState.SetControlKey(this.panel3, "panel3");
      this.panel3.Controls.Add(this.lblProjectHeight);
      this.panel3.Controls.Add(this.txtProjectHeight);
      this.panel3.Controls.Add(this.lblProjectWidth);
      this.panel3.Controls.Add(this.txtProjectWidth);
      this.panel3.Controls.Add(this.chkProjectFixed);
      this.panel3.Controls.Add(this.picProjectBackground);
      this.panel3.Controls.Add(this.cmdChangeProjectBackground);
      this.panel3.Controls.Add(this.lblProjectBackground);
      this.panel3.Controls.Add(this.txtProjectBackground);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel3.Location = new System.Drawing.Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(456, 234);
      this.panel3.TabIndex = 0;
      // 
      // lblProjectHeight
      // 
      this.lblProjectHeight.AutoSize = true;
      this.controlState.SetControlKey(this.lblProjectHeight, "lblProjectHeight");
      this.lblProjectHeight.Location = new System.Drawing.Point(195, 177);
      this.lblProjectHeight.Name = "lblProjectHeight";
      this.lblProjectHeight.Size = new System.Drawing.Size(18, 13);
      this.lblProjectHeight.TabIndex = 29;
      this.lblProjectHeight.Text = "px";
      // 
      // txtProjectHeight
      // 
      this.controlState.SetControlKey(this.txtProjectHeight, "txtProjectHeight");
      this.txtProjectHeight.Location = new System.Drawing.Point(137, 174);
      this.txtProjectHeight.Name = "txtProjectHeight";
      this.txtProjectHeight.Size = new System.Drawing.Size(52, 20);
      this.txtProjectHeight.TabIndex = 28;
      this.txtProjectHeight.Leave += new System.EventHandler(this.OnLeaveTextBox);
      // 
      // lblProjectWidth
      // 
      this.lblProjectWidth.AutoSize = true;
      this.controlState.SetControlKey(this.lblProjectWidth, "lblProjectWidth");
      this.lblProjectWidth.Location = new System.Drawing.Point(106, 177);
      this.lblProjectWidth.Name = "lblProjectWidth";
      this.lblProjectWidth.Size = new System.Drawing.Size(25, 13);
      this.lblProjectWidth.TabIndex = 27;
      this.lblProjectWidth.Text = "px *";
      // 
      // txtProjectWidth
      // 
      this.controlState.SetControlKey(this.txtProjectWidth, "txtProjectWidth");
      this.txtProjectWidth.Location = new System.Drawing.Point(48, 174);
      this.txtProjectWidth.Name = "txtProjectWidth";
      this.txtProjectWidth.Size = new System.Drawing.Size(52, 20);
      this.txtProjectWidth.TabIndex = 26;
      this.txtProjectWidth.Leave += new System.EventHandler(this.OnLeaveTextBox);
      // 
      // chkProjectFixed
      // 
      this.chkProjectFixed.AutoSize = true;
      this.controlState.SetControlKey(this.chkProjectFixed, "chkProjectSizeable");
      this.chkProjectFixed.Location = new System.Drawing.Point(27, 150);
      this.chkProjectFixed.Name = "chkProjectFixed";
      this.chkProjectFixed.Size = new System.Drawing.Size(269, 17);
      this.chkProjectFixed.TabIndex = 25;
      this.chkProjectFixed.Text = "Show Projection Selection Window with a fixed size";
      this.chkProjectFixed.UseVisualStyleBackColor = true;
      this.chkProjectFixed.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
      // 
      // picProjectBackground
      // 
      this.controlState.SetControlKey(this.picProjectBackground, "picProjectBackground");
      this.picProjectBackground.Location = new System.Drawing.Point(95, 48);
      this.picProjectBackground.Name = "picProjectBackground";
      this.picProjectBackground.Size = new System.Drawing.Size(128, 96);
      this.picProjectBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picProjectBackground.TabIndex = 14;
      this.picProjectBackground.TabStop = false;
      // 
      // cmdChangeProjectBackground
      // 
      this.controlState.SetControlKey(this.cmdChangeProjectBackground, "cmdChangeProjectBackground");
      this.cmdChangeProjectBackground.Location = new System.Drawing.Point(389, 20);
      this.cmdChangeProjectBackground.Name = "cmdChangeProjectBackground";
      this.cmdChangeProjectBackground.Size = new System.Drawing.Size(25, 23);
      this.cmdChangeProjectBackground.TabIndex = 13;
      this.cmdChangeProjectBackground.Text = "...";
      this.cmdChangeProjectBackground.UseVisualStyleBackColor = true;
      this.cmdChangeProjectBackground.Click += new System.EventHandler(this.OnChangeProjectBackground);
      // 
      // lblProjectBackground
      // 
      this.lblProjectBackground.AutoSize = true;
      this.controlState.SetControlKey(this.lblProjectBackground, "lblProjectBackground");
      this.lblProjectBackground.Location = new System.Drawing.Point(24, 25);
      this.lblProjectBackground.Name = "lblProjectBackground";
      this.lblProjectBackground.Size = new System.Drawing.Size(65, 13);
      this.lblProjectBackground.TabIndex = 12;
      this.lblProjectBackground.Text = "Background";
      // 
      // txtProjectBackground
      // 
      this.controlState.SetControlKey(this.txtProjectBackground, "txtProjectBackground");
      this.txtProjectBackground.Location = new System.Drawing.Point(95, 22);
      this.txtProjectBackground.Name = "txtProjectBackground";
      this.txtProjectBackground.ReadOnly = true;
      this.txtProjectBackground.Size = new System.Drawing.Size(288, 20);
      this.txtProjectBackground.TabIndex = 11;
      // 
      // cmdSaveSettings
      // 
      this.cmdSaveSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.controlState.SetControlKey(this.cmdSaveSettings, "cmdSaveSettings");
      this.cmdSaveSettings.Location = new System.Drawing.Point(186, 307);
      this.cmdSaveSettings.Margin = new System.Windows.Forms.Padding(20, 15, 15, 15);
      this.cmdSaveSettings.Name = "cmdSaveSettings";
      this.cmdSaveSettings.Size = new System.Drawing.Size(127, 37);
      this.cmdSaveSettings.TabIndex = 3;
      this.cmdSaveSettings.Text = "&Save Settings";
      this.cmdSaveSettings.UseVisualStyleBackColor = true;
      this.cmdSaveSettings.Click += new System.EventHandler(this.OnSaveSettings);
      // 
      // fontDialog
      // 
      this.fontDialog.AllowScriptChange = false;
      this.fontDialog.FontMustExist = true;
      this.fontDialog.ShowColor = true;
      // 
      // fileDialog
      // 
      this.fileDialog.DefaultExt = "jpg";
      this.fileDialog.FileName = "openFileDialog1";
      this.fileDialog.Filter = "Jpg|*.jpg";
      // 
      // controlState
      // 
      this.controlState.Section = "MainForm";
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(494, 359);
      this.controlState.SetControlKey(this, "MainForm");
      this.Controls.Add(this.tableLayoutPanel1);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(500, 330);
      this.Name = "MainForm";
      this.Text = "TellaLin Studio";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStudioBackground)).EndInit();
      this.tabPage4.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picProjectBackground)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button cmdClose;
    private System.Windows.Forms.Button cmdStart;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.TextBox txtReType;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.CheckBox chkPasswordProtection;
    private System.Windows.Forms.CheckBox chkAnonymize;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button cmdTitleFont;
    private System.Windows.Forms.RichTextBox boxTitle;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.FontDialog fontDialog;
    private System.Windows.Forms.Button cmdSubTitleFont;
    private System.Windows.Forms.RichTextBox boxSubTitle;
    private System.Windows.Forms.Label lblSubtitle;
    private System.Windows.Forms.Button cmdInfoFont;
    private System.Windows.Forms.RichTextBox boxInfo;
    private System.Windows.Forms.Label lblInfoFont;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.RichTextBox boxText;
    private System.Windows.Forms.Label lblTextFont;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblStudioHeight;
    private System.Windows.Forms.TextBox txtStudioHeight;
    private System.Windows.Forms.Label lblStudioWidth;
    private System.Windows.Forms.TextBox txtStudioWidth;
    private System.Windows.Forms.CheckBox chkStudioFixed;
    private System.Windows.Forms.CheckBox chkStudioFullscreen;
    private System.Windows.Forms.PictureBox picStudioBackground;
    private System.Windows.Forms.Button cmdChangeStudioBackground;
    private System.Windows.Forms.Label lblStudioBackground;
    private System.Windows.Forms.TextBox txtStudioBackground;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.PictureBox picProjectBackground;
    private System.Windows.Forms.Button cmdChangeProjectBackground;
    private System.Windows.Forms.Label lblProjectBackground;
    private System.Windows.Forms.TextBox txtProjectBackground;
    private System.Windows.Forms.Label lblProjectHeight;
    private System.Windows.Forms.TextBox txtProjectHeight;
    private System.Windows.Forms.Label lblProjectWidth;
    private System.Windows.Forms.TextBox txtProjectWidth;
    private System.Windows.Forms.CheckBox chkProjectFixed;
    private System.Windows.Forms.OpenFileDialog fileDialog;
    private System.Windows.Forms.Button cmdSaveSettings;
    private CtrlState.ControlStateExtender controlState;
    private System.Windows.Forms.TextBox txtTitleText;
    private System.Windows.Forms.Label lblTitleText;
  }
}
