namespace Jalvotia.CommonClasses
{
    partial class frmProjects2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pbHeader;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RichTextBox rtVer;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnPrivacy;
        private System.Windows.Forms.TabPage tabLogin;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjects2));
            this.pbHeader = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rtVer = new System.Windows.Forms.RichTextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnPrivacy = new System.Windows.Forms.Button();
            this.tabLogin = new System.Windows.Forms.TabPage();
            this.rdoAccessKey = new System.Windows.Forms.RadioButton();
            this.rdoUserLogin = new System.Windows.Forms.RadioButton();
            this.pnlAccessKey = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLogoutKey = new System.Windows.Forms.Button();
            this.txtAccessKey = new System.Windows.Forms.TextBox();
            this.rtAccessKey = new System.Windows.Forms.RichTextBox();
            this.btnLoginWithKey = new System.Windows.Forms.Button();
            this.rtKeySucceeded = new System.Windows.Forms.RichTextBox();
            this.rtKeyFailed = new System.Windows.Forms.RichTextBox();
            this.richTextBox9 = new System.Windows.Forms.RichTextBox();
            this.pnlUserLogin = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnLogin = new System.Windows.Forms.Panel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.rtUserName = new System.Windows.Forms.RichTextBox();
            this.rtPassword = new System.Windows.Forms.RichTextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnLogout = new System.Windows.Forms.Button();
            this.rtStatusOk = new System.Windows.Forms.RichTextBox();
            this.rtStatusFail = new System.Windows.Forms.RichTextBox();
            this.rtLoginInfo = new System.Windows.Forms.RichTextBox();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.pnlMeshQuality = new System.Windows.Forms.Panel();
            this.chkAutoMatch = new System.Windows.Forms.CheckBox();
            this.chkViewInJalvotia = new System.Windows.Forms.CheckBox();
            this.chkIncludeProperties = new System.Windows.Forms.CheckBox();
            this.chkCentrePartOrigins = new System.Windows.Forms.CheckBox();
            this.chkCentreBodyOrigins = new System.Windows.Forms.CheckBox();
            this.chkSurface = new System.Windows.Forms.CheckBox();
            this.chkSeperateMultibody = new System.Windows.Forms.CheckBox();
            this.chkIncludeHidden = new System.Windows.Forms.CheckBox();
            this.pnMeshQuality = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sliderQuality = new System.Windows.Forms.TrackBar();
            this.chkUseScreen = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblMesh = new System.Windows.Forms.RichTextBox();
            this.txtMesh = new System.Windows.Forms.TextBox();
            this.tabUpload = new System.Windows.Forms.TabPage();
            this.pnlDestination = new System.Windows.Forms.Panel();
            this.rtInfo = new System.Windows.Forms.RichTextBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.rtToolbox = new System.Windows.Forms.RichTextBox();
            this.cboProjectOrToolbox = new System.Windows.Forms.ComboBox();
            this.cboProjToolboxes = new System.Windows.Forms.ComboBox();
            this.pnlNameDesc = new System.Windows.Forms.Panel();
            this.rtDesc = new System.Windows.Forms.RichTextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.rtName = new System.Windows.Forms.RichTextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.tabUpdate = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtVersion = new System.Windows.Forms.RichTextBox();
            this.rtVersionLabel = new System.Windows.Forms.RichTextBox();
            this.rtChangeInfo = new System.Windows.Forms.RichTextBox();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkShowAllProjects = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lvProjects = new System.Windows.Forms.ListBox();
            this.rtUpdate = new System.Windows.Forms.RichTextBox();
            this.richTextBox6 = new System.Windows.Forms.RichTextBox();
            this.cboProjects = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
            this.tabLogin.SuspendLayout();
            this.pnlAccessKey.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlUserLogin.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnLogin.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.pnlMeshQuality.SuspendLayout();
            this.pnMeshQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderQuality)).BeginInit();
            this.tabUpload.SuspendLayout();
            this.pnlDestination.SuspendLayout();
            this.pnlNameDesc.SuspendLayout();
            this.tabUpdate.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbHeader
            // 
            this.pbHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.pbHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbHeader.Image")));
            this.pbHeader.Location = new System.Drawing.Point(4, 0);
            this.pbHeader.Margin = new System.Windows.Forms.Padding(4);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(1494, 232);
            this.pbHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHeader.TabIndex = 0;
            this.pbHeader.TabStop = false;
            this.pbHeader.Click += new System.EventHandler(this.pbHeader_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(1000, 16);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(216, 72);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&CANCEL";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(151)))), ((int)(((byte)(191)))));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(1256, 16);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(216, 72);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&CREATE";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rtVer
            // 
            this.rtVer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.rtVer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtVer.ForeColor = System.Drawing.SystemColors.Window;
            this.rtVer.Location = new System.Drawing.Point(822, 190);
            this.rtVer.Margin = new System.Windows.Forms.Padding(4);
            this.rtVer.Name = "rtVer";
            this.rtVer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtVer.Size = new System.Drawing.Size(232, 40);
            this.rtVer.TabIndex = 14;
            this.rtVer.TabStop = false;
            this.rtVer.Text = ":Ver";
            this.rtVer.TextChanged += new System.EventHandler(this.rtVer_TextChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.ForeColor = System.Drawing.Color.Black;
            this.btnHelp.Location = new System.Drawing.Point(24, 16);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(4);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(216, 72);
            this.btnHelp.TabIndex = 15;
            this.btnHelp.Text = "&HELP";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnPrivacy
            // 
            this.btnPrivacy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnPrivacy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrivacy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnPrivacy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrivacy.ForeColor = System.Drawing.Color.Black;
            this.btnPrivacy.Location = new System.Drawing.Point(276, 16);
            this.btnPrivacy.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrivacy.Name = "btnPrivacy";
            this.btnPrivacy.Size = new System.Drawing.Size(216, 72);
            this.btnPrivacy.TabIndex = 16;
            this.btnPrivacy.Text = "&PRIVACY POLICY";
            this.btnPrivacy.UseVisualStyleBackColor = false;
            this.btnPrivacy.Click += new System.EventHandler(this.btnPrivacy_Click);
            // 
            // tabLogin
            // 
            this.tabLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.tabLogin.Controls.Add(this.rdoAccessKey);
            this.tabLogin.Controls.Add(this.rdoUserLogin);
            this.tabLogin.Controls.Add(this.pnlAccessKey);
            this.tabLogin.Controls.Add(this.pnlUserLogin);
            this.tabLogin.Location = new System.Drawing.Point(8, 48);
            this.tabLogin.Margin = new System.Windows.Forms.Padding(4);
            this.tabLogin.Name = "tabLogin";
            this.tabLogin.Size = new System.Drawing.Size(1458, 774);
            this.tabLogin.TabIndex = 2;
            this.tabLogin.Text = "Login";
            // 
            // rdoAccessKey
            // 
            this.rdoAccessKey.AutoSize = true;
            this.rdoAccessKey.Location = new System.Drawing.Point(708, 44);
            this.rdoAccessKey.Margin = new System.Windows.Forms.Padding(4);
            this.rdoAccessKey.Name = "rdoAccessKey";
            this.rdoAccessKey.Size = new System.Drawing.Size(188, 35);
            this.rdoAccessKey.TabIndex = 24;
            this.rdoAccessKey.Text = "Access Key";
            this.rdoAccessKey.UseVisualStyleBackColor = true;
            this.rdoAccessKey.CheckedChanged += new System.EventHandler(this.rdoAccessKey_CheckedChanged);
            // 
            // rdoUserLogin
            // 
            this.rdoUserLogin.AutoSize = true;
            this.rdoUserLogin.Checked = true;
            this.rdoUserLogin.Location = new System.Drawing.Point(576, 44);
            this.rdoUserLogin.Margin = new System.Windows.Forms.Padding(4);
            this.rdoUserLogin.Name = "rdoUserLogin";
            this.rdoUserLogin.Size = new System.Drawing.Size(103, 35);
            this.rdoUserLogin.TabIndex = 23;
            this.rdoUserLogin.TabStop = true;
            this.rdoUserLogin.Text = "User";
            this.rdoUserLogin.UseVisualStyleBackColor = true;
            this.rdoUserLogin.CheckedChanged += new System.EventHandler(this.rdoUserLogin_CheckedChanged);
            // 
            // pnlAccessKey
            // 
            this.pnlAccessKey.Controls.Add(this.groupBox1);
            this.pnlAccessKey.Controls.Add(this.richTextBox9);
            this.pnlAccessKey.Location = new System.Drawing.Point(16, 88);
            this.pnlAccessKey.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAccessKey.Name = "pnlAccessKey";
            this.pnlAccessKey.Size = new System.Drawing.Size(1428, 660);
            this.pnlAccessKey.TabIndex = 26;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLogoutKey);
            this.groupBox1.Controls.Add(this.txtAccessKey);
            this.groupBox1.Controls.Add(this.rtAccessKey);
            this.groupBox1.Controls.Add(this.btnLoginWithKey);
            this.groupBox1.Controls.Add(this.rtKeySucceeded);
            this.groupBox1.Controls.Add(this.rtKeyFailed);
            this.groupBox1.Location = new System.Drawing.Point(20, 204);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1396, 432);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // btnLogoutKey
            // 
            this.btnLogoutKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogoutKey.BackColor = System.Drawing.Color.Transparent;
            this.btnLogoutKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLogoutKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogoutKey.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLogoutKey.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLogoutKey.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLogoutKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogoutKey.ForeColor = System.Drawing.Color.Black;
            this.btnLogoutKey.Location = new System.Drawing.Point(1060, 232);
            this.btnLogoutKey.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogoutKey.Name = "btnLogoutKey";
            this.btnLogoutKey.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLogoutKey.Size = new System.Drawing.Size(268, 72);
            this.btnLogoutKey.TabIndex = 29;
            this.btnLogoutKey.Text = "&LOGOUT";
            this.btnLogoutKey.UseVisualStyleBackColor = false;
            this.btnLogoutKey.Click += new System.EventHandler(this.btnLogoutKey_Click);
            // 
            // txtAccessKey
            // 
            this.txtAccessKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccessKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtAccessKey.Location = new System.Drawing.Point(256, 108);
            this.txtAccessKey.Margin = new System.Windows.Forms.Padding(4);
            this.txtAccessKey.Multiline = true;
            this.txtAccessKey.Name = "txtAccessKey";
            this.txtAccessKey.Size = new System.Drawing.Size(1068, 68);
            this.txtAccessKey.TabIndex = 14;
            this.txtAccessKey.TextChanged += new System.EventHandler(this.txtAccessKey_TextChanged);
            // 
            // rtAccessKey
            // 
            this.rtAccessKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtAccessKey.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtAccessKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtAccessKey.Location = new System.Drawing.Point(28, 112);
            this.rtAccessKey.Margin = new System.Windows.Forms.Padding(4);
            this.rtAccessKey.Name = "rtAccessKey";
            this.rtAccessKey.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtAccessKey.Size = new System.Drawing.Size(204, 48);
            this.rtAccessKey.TabIndex = 15;
            this.rtAccessKey.TabStop = false;
            this.rtAccessKey.Text = ": Access Key";
            // 
            // btnLoginWithKey
            // 
            this.btnLoginWithKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoginWithKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(151)))), ((int)(((byte)(191)))));
            this.btnLoginWithKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLoginWithKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoginWithKey.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLoginWithKey.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLoginWithKey.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLoginWithKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoginWithKey.ForeColor = System.Drawing.Color.White;
            this.btnLoginWithKey.Location = new System.Drawing.Point(1062, 232);
            this.btnLoginWithKey.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoginWithKey.Name = "btnLoginWithKey";
            this.btnLoginWithKey.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLoginWithKey.Size = new System.Drawing.Size(268, 72);
            this.btnLoginWithKey.TabIndex = 27;
            this.btnLoginWithKey.Text = "&LOGIN";
            this.btnLoginWithKey.UseVisualStyleBackColor = false;
            this.btnLoginWithKey.Click += new System.EventHandler(this.btnLoginWithKey_Click);
            // 
            // rtKeySucceeded
            // 
            this.rtKeySucceeded.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtKeySucceeded.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtKeySucceeded.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtKeySucceeded.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtKeySucceeded.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rtKeySucceeded.Location = new System.Drawing.Point(60, 232);
            this.rtKeySucceeded.Margin = new System.Windows.Forms.Padding(4);
            this.rtKeySucceeded.Name = "rtKeySucceeded";
            this.rtKeySucceeded.Size = new System.Drawing.Size(984, 56);
            this.rtKeySucceeded.TabIndex = 28;
            this.rtKeySucceeded.Text = "User logged in successfully!";
            this.rtKeySucceeded.Visible = false;
            // 
            // rtKeyFailed
            // 
            this.rtKeyFailed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtKeyFailed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtKeyFailed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtKeyFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtKeyFailed.ForeColor = System.Drawing.Color.Red;
            this.rtKeyFailed.Location = new System.Drawing.Point(60, 232);
            this.rtKeyFailed.Margin = new System.Windows.Forms.Padding(4);
            this.rtKeyFailed.Name = "rtKeyFailed";
            this.rtKeyFailed.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtKeyFailed.Size = new System.Drawing.Size(988, 56);
            this.rtKeyFailed.TabIndex = 26;
            this.rtKeyFailed.Text = "Access key invalid. Please request another key.";
            this.rtKeyFailed.Visible = false;
            // 
            // richTextBox9
            // 
            this.richTextBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.richTextBox9.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.richTextBox9.Location = new System.Drawing.Point(20, 60);
            this.richTextBox9.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBox9.Name = "richTextBox9";
            this.richTextBox9.ReadOnly = true;
            this.richTextBox9.Size = new System.Drawing.Size(1304, 80);
            this.richTextBox9.TabIndex = 25;
            this.richTextBox9.Text = "Please enter the access key provided by your Jalvotia user to send to their account" +
    ". This should be 32 chars in the form xxxxxxxx-xxxx-xxxx-xxxxxxxxxxxx";
            // 
            // pnlUserLogin
            // 
            this.pnlUserLogin.Controls.Add(this.groupBox2);
            this.pnlUserLogin.Controls.Add(this.rtLoginInfo);
            this.pnlUserLogin.Location = new System.Drawing.Point(16, 88);
            this.pnlUserLogin.Margin = new System.Windows.Forms.Padding(4);
            this.pnlUserLogin.Name = "pnlUserLogin";
            this.pnlUserLogin.Size = new System.Drawing.Size(1424, 660);
            this.pnlUserLogin.TabIndex = 25;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnLogin);
            this.groupBox2.Controls.Add(this.btnLogin);
            this.groupBox2.Controls.Add(this.btnLogout);
            this.groupBox2.Controls.Add(this.rtStatusOk);
            this.groupBox2.Controls.Add(this.rtStatusFail);
            this.groupBox2.Location = new System.Drawing.Point(20, 160);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(1388, 452);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            // 
            // pnLogin
            // 
            this.pnLogin.Controls.Add(this.txtPassword);
            this.pnLogin.Controls.Add(this.txtEmail);
            this.pnLogin.Controls.Add(this.rtUserName);
            this.pnLogin.Controls.Add(this.rtPassword);
            this.pnLogin.Location = new System.Drawing.Point(36, 40);
            this.pnLogin.Margin = new System.Windows.Forms.Padding(8);
            this.pnLogin.Name = "pnLogin";
            this.pnLogin.Size = new System.Drawing.Size(1316, 264);
            this.pnLogin.TabIndex = 16;
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtPassword.Location = new System.Drawing.Point(232, 140);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(4);
            this.txtPassword.Multiline = false;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(1024, 68);
            this.txtPassword.TabIndex = 16;
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtEmail.Location = new System.Drawing.Point(232, 36);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(4);
            this.txtEmail.Multiline = true;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(1024, 68);
            this.txtEmail.TabIndex = 14;
            // 
            // rtUserName
            // 
            this.rtUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtUserName.Location = new System.Drawing.Point(8, 44);
            this.rtUserName.Margin = new System.Windows.Forms.Padding(4);
            this.rtUserName.Name = "rtUserName";
            this.rtUserName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtUserName.Size = new System.Drawing.Size(204, 48);
            this.rtUserName.TabIndex = 15;
            this.rtUserName.TabStop = false;
            this.rtUserName.Text = ": User Email";
            // 
            // rtPassword
            // 
            this.rtPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtPassword.Location = new System.Drawing.Point(8, 152);
            this.rtPassword.Margin = new System.Windows.Forms.Padding(4);
            this.rtPassword.Name = "rtPassword";
            this.rtPassword.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtPassword.Size = new System.Drawing.Size(204, 48);
            this.rtPassword.TabIndex = 17;
            this.rtPassword.TabStop = false;
            this.rtPassword.Text = ": Password";
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(151)))), ((int)(((byte)(191)))));
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(1136, 348);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(216, 72);
            this.btnLogin.TabIndex = 18;
            this.btnLogin.Text = "&LOGIN";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnLogout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogout.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLogout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLogout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogout.ForeColor = System.Drawing.Color.Black;
            this.btnLogout.Location = new System.Drawing.Point(1136, 348);
            this.btnLogout.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLogout.Size = new System.Drawing.Size(216, 72);
            this.btnLogout.TabIndex = 21;
            this.btnLogout.Text = "&LOG OUT";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // rtStatusOk
            // 
            this.rtStatusOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtStatusOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtStatusOk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtStatusOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtStatusOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rtStatusOk.Location = new System.Drawing.Point(36, 348);
            this.rtStatusOk.Margin = new System.Windows.Forms.Padding(4);
            this.rtStatusOk.Name = "rtStatusOk";
            this.rtStatusOk.Size = new System.Drawing.Size(576, 56);
            this.rtStatusOk.TabIndex = 19;
            this.rtStatusOk.Text = "User logged in successfully!";
            this.rtStatusOk.Visible = false;
            // 
            // rtStatusFail
            // 
            this.rtStatusFail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtStatusFail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtStatusFail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtStatusFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtStatusFail.ForeColor = System.Drawing.Color.Red;
            this.rtStatusFail.Location = new System.Drawing.Point(36, 348);
            this.rtStatusFail.Margin = new System.Windows.Forms.Padding(4);
            this.rtStatusFail.Name = "rtStatusFail";
            this.rtStatusFail.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtStatusFail.Size = new System.Drawing.Size(576, 56);
            this.rtStatusFail.TabIndex = 20;
            this.rtStatusFail.Text = "User log in failed";
            this.rtStatusFail.Visible = false;
            // 
            // rtLoginInfo
            // 
            this.rtLoginInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtLoginInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtLoginInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtLoginInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtLoginInfo.Location = new System.Drawing.Point(28, 48);
            this.rtLoginInfo.Margin = new System.Windows.Forms.Padding(4);
            this.rtLoginInfo.Name = "rtLoginInfo";
            this.rtLoginInfo.ReadOnly = true;
            this.rtLoginInfo.Size = new System.Drawing.Size(1316, 80);
            this.rtLoginInfo.TabIndex = 23;
            this.rtLoginInfo.Text = "Log in to jalvotia with your user credentials here. If you do not have an account," +
    " please go to https://www.vendor.example/create-account.html and create one.";
            this.rtLoginInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtLoginInfo_LinkClicked);
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.tabAdvanced.Controls.Add(this.pnlMeshQuality);
            this.tabAdvanced.Controls.Add(this.btnBrowse);
            this.tabAdvanced.Controls.Add(this.lblMesh);
            this.tabAdvanced.Controls.Add(this.txtMesh);
            this.tabAdvanced.Location = new System.Drawing.Point(8, 48);
            this.tabAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Padding = new System.Windows.Forms.Padding(4);
            this.tabAdvanced.Size = new System.Drawing.Size(1458, 774);
            this.tabAdvanced.TabIndex = 1;
            this.tabAdvanced.Text = "Advanced";
            this.tabAdvanced.Click += new System.EventHandler(this.tabAdvanced_Click);
            // 
            // pnlMeshQuality
            // 
            this.pnlMeshQuality.Controls.Add(this.chkAutoMatch);
            this.pnlMeshQuality.Controls.Add(this.chkViewInJalvotia);
            this.pnlMeshQuality.Controls.Add(this.chkIncludeProperties);
            this.pnlMeshQuality.Controls.Add(this.chkCentrePartOrigins);
            this.pnlMeshQuality.Controls.Add(this.chkCentreBodyOrigins);
            this.pnlMeshQuality.Controls.Add(this.chkSurface);
            this.pnlMeshQuality.Controls.Add(this.chkSeperateMultibody);
            this.pnlMeshQuality.Controls.Add(this.chkIncludeHidden);
            this.pnlMeshQuality.Controls.Add(this.pnMeshQuality);
            this.pnlMeshQuality.Controls.Add(this.chkUseScreen);
            this.pnlMeshQuality.Location = new System.Drawing.Point(8, 156);
            this.pnlMeshQuality.Margin = new System.Windows.Forms.Padding(8);
            this.pnlMeshQuality.Name = "pnlMeshQuality";
            this.pnlMeshQuality.Size = new System.Drawing.Size(1404, 584);
            this.pnlMeshQuality.TabIndex = 51;
            // 
            // chkAutoMatch
            // 
            this.chkAutoMatch.AutoSize = true;
            this.chkAutoMatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkAutoMatch.Location = new System.Drawing.Point(848, 440);
            this.chkAutoMatch.Margin = new System.Windows.Forms.Padding(4);
            this.chkAutoMatch.Name = "chkAutoMatch";
            this.chkAutoMatch.Size = new System.Drawing.Size(321, 35);
            this.chkAutoMatch.TabIndex = 58;
            this.chkAutoMatch.Text = "Auto Match On Update";
            this.chkAutoMatch.UseVisualStyleBackColor = true;
            this.chkAutoMatch.CheckedChanged += new System.EventHandler(this.chkAutoMatch_CheckedChanged);
            // 
            // chkViewInJalvotia
            // 
            this.chkViewInJalvotia.AutoSize = true;
            this.chkViewInJalvotia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkViewInJalvotia.Location = new System.Drawing.Point(848, 340);
            this.chkViewInJalvotia.Margin = new System.Windows.Forms.Padding(4);
            this.chkViewInJalvotia.Name = "chkViewInJalvotia";
            this.chkViewInJalvotia.Size = new System.Drawing.Size(242, 35);
            this.chkViewInJalvotia.TabIndex = 57;
            this.chkViewInJalvotia.Text = "View In Jalvotia";
            this.chkViewInJalvotia.UseVisualStyleBackColor = true;
            this.chkViewInJalvotia.CheckedChanged += new System.EventHandler(this.chkViewInJalvotia_CheckedChanged);
            // 
            // chkIncludeProperties
            // 
            this.chkIncludeProperties.AutoSize = true;
            this.chkIncludeProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkIncludeProperties.Location = new System.Drawing.Point(848, 228);
            this.chkIncludeProperties.Margin = new System.Windows.Forms.Padding(4);
            this.chkIncludeProperties.Name = "chkIncludeProperties";
            this.chkIncludeProperties.Size = new System.Drawing.Size(265, 35);
            this.chkIncludeProperties.TabIndex = 55;
            this.chkIncludeProperties.Text = "Include Properties";
            this.chkIncludeProperties.UseVisualStyleBackColor = true;
            this.chkIncludeProperties.CheckedChanged += new System.EventHandler(this.chkIncludeProperties_CheckedChanged);
            // 
            // chkCentrePartOrigins
            // 
            this.chkCentrePartOrigins.AutoSize = true;
            this.chkCentrePartOrigins.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkCentrePartOrigins.Location = new System.Drawing.Point(848, 24);
            this.chkCentrePartOrigins.Margin = new System.Windows.Forms.Padding(4);
            this.chkCentrePartOrigins.Name = "chkCentrePartOrigins";
            this.chkCentrePartOrigins.Size = new System.Drawing.Size(278, 35);
            this.chkCentrePartOrigins.TabIndex = 54;
            this.chkCentrePartOrigins.Text = "Centre Part Origins";
            this.chkCentrePartOrigins.UseVisualStyleBackColor = true;
            this.chkCentrePartOrigins.CheckedChanged += new System.EventHandler(this.chkCentrePartOrigins_CheckedChanged);
            // 
            // chkCentreBodyOrigins
            // 
            this.chkCentreBodyOrigins.AutoSize = true;
            this.chkCentreBodyOrigins.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkCentreBodyOrigins.Location = new System.Drawing.Point(848, 120);
            this.chkCentreBodyOrigins.Margin = new System.Windows.Forms.Padding(4);
            this.chkCentreBodyOrigins.Name = "chkCentreBodyOrigins";
            this.chkCentreBodyOrigins.Size = new System.Drawing.Size(290, 35);
            this.chkCentreBodyOrigins.TabIndex = 53;
            this.chkCentreBodyOrigins.Text = "Centre Body Origins";
            this.chkCentreBodyOrigins.UseVisualStyleBackColor = true;
            this.chkCentreBodyOrigins.CheckedChanged += new System.EventHandler(this.chkCentreBodyOrigins_CheckedChanged);
            // 
            // chkSurface
            // 
            this.chkSurface.AutoSize = true;
            this.chkSurface.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkSurface.Location = new System.Drawing.Point(32, 120);
            this.chkSurface.Margin = new System.Windows.Forms.Padding(4);
            this.chkSurface.Name = "chkSurface";
            this.chkSurface.Size = new System.Drawing.Size(325, 35);
            this.chkSurface.TabIndex = 51;
            this.chkSurface.Text = "Include Surface Bodies";
            this.chkSurface.UseVisualStyleBackColor = true;
            this.chkSurface.CheckedChanged += new System.EventHandler(this.chkSurface_CheckedChanged);
            // 
            // chkSeperateMultibody
            // 
            this.chkSeperateMultibody.AutoSize = true;
            this.chkSeperateMultibody.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkSeperateMultibody.Location = new System.Drawing.Point(32, 24);
            this.chkSeperateMultibody.Margin = new System.Windows.Forms.Padding(4);
            this.chkSeperateMultibody.Name = "chkSeperateMultibody";
            this.chkSeperateMultibody.Size = new System.Drawing.Size(517, 35);
            this.chkSeperateMultibody.TabIndex = 50;
            this.chkSeperateMultibody.Text = "Create Assembly From Multibody Parts";
            this.chkSeperateMultibody.UseVisualStyleBackColor = true;
            this.chkSeperateMultibody.CheckedChanged += new System.EventHandler(this.chkSeperateMultibody_CheckedChanged);
            // 
            // chkIncludeHidden
            // 
            this.chkIncludeHidden.AutoSize = true;
            this.chkIncludeHidden.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkIncludeHidden.Location = new System.Drawing.Point(32, 228);
            this.chkIncludeHidden.Margin = new System.Windows.Forms.Padding(4);
            this.chkIncludeHidden.Name = "chkIncludeHidden";
            this.chkIncludeHidden.Size = new System.Drawing.Size(301, 35);
            this.chkIncludeHidden.TabIndex = 52;
            this.chkIncludeHidden.Text = "Include Hidden Items";
            this.chkIncludeHidden.UseVisualStyleBackColor = true;
            this.chkIncludeHidden.CheckedChanged += new System.EventHandler(this.chkIncludeHidden_CheckedChanged);
            // 
            // pnMeshQuality
            // 
            this.pnMeshQuality.Controls.Add(this.label3);
            this.pnMeshQuality.Controls.Add(this.label2);
            this.pnMeshQuality.Controls.Add(this.label1);
            this.pnMeshQuality.Controls.Add(this.sliderQuality);
            this.pnMeshQuality.Location = new System.Drawing.Point(32, 404);
            this.pnMeshQuality.Margin = new System.Windows.Forms.Padding(8);
            this.pnMeshQuality.Name = "pnMeshQuality";
            this.pnMeshQuality.Size = new System.Drawing.Size(724, 160);
            this.pnMeshQuality.TabIndex = 47;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(632, 112);
            this.label3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 31);
            this.label3.TabIndex = 48;
            this.label3.Text = "Max";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 112);
            this.label2.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 31);
            this.label2.TabIndex = 47;
            this.label2.Text = "Min";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(308, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 31);
            this.label1.TabIndex = 46;
            this.label1.Text = "Mesh Quality";
            // 
            // sliderQuality
            // 
            this.sliderQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderQuality.Location = new System.Drawing.Point(44, 56);
            this.sliderQuality.Margin = new System.Windows.Forms.Padding(4);
            this.sliderQuality.Maximum = 4;
            this.sliderQuality.Minimum = 1;
            this.sliderQuality.Name = "sliderQuality";
            this.sliderQuality.Size = new System.Drawing.Size(652, 90);
            this.sliderQuality.TabIndex = 43;
            this.sliderQuality.Value = 1;
            this.sliderQuality.Scroll += new System.EventHandler(this.sliderQuality_Scroll);
            // 
            // chkUseScreen
            // 
            this.chkUseScreen.AutoSize = true;
            this.chkUseScreen.Location = new System.Drawing.Point(32, 340);
            this.chkUseScreen.Margin = new System.Windows.Forms.Padding(4);
            this.chkUseScreen.Name = "chkUseScreen";
            this.chkUseScreen.Size = new System.Drawing.Size(280, 35);
            this.chkUseScreen.TabIndex = 46;
            this.chkUseScreen.Text = "Use Screen Quality";
            this.chkUseScreen.UseVisualStyleBackColor = true;
            this.chkUseScreen.CheckedChanged += new System.EventHandler(this.chkUseScreen_CheckedChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(151)))), ((int)(((byte)(191)))));
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(95)))), ((int)(((byte)(11)))));
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Location = new System.Drawing.Point(1244, 44);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(180, 72);
            this.btnBrowse.TabIndex = 45;
            this.btnBrowse.Text = "&BROWSE";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblMesh
            // 
            this.lblMesh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.lblMesh.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMesh.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblMesh.Location = new System.Drawing.Point(24, 64);
            this.lblMesh.Margin = new System.Windows.Forms.Padding(4);
            this.lblMesh.Name = "lblMesh";
            this.lblMesh.ReadOnly = true;
            this.lblMesh.Size = new System.Drawing.Size(176, 36);
            this.lblMesh.TabIndex = 44;
            this.lblMesh.TabStop = false;
            this.lblMesh.Text = "Mesh Folder:";
            // 
            // txtMesh
            // 
            this.txtMesh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMesh.BackColor = System.Drawing.SystemColors.Window;
            this.txtMesh.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtMesh.Location = new System.Drawing.Point(208, 44);
            this.txtMesh.Margin = new System.Windows.Forms.Padding(4);
            this.txtMesh.Multiline = true;
            this.txtMesh.Name = "txtMesh";
            this.txtMesh.ReadOnly = true;
            this.txtMesh.Size = new System.Drawing.Size(1024, 68);
            this.txtMesh.TabIndex = 43;
            this.txtMesh.TextChanged += new System.EventHandler(this.txtMesh_TextChanged);
            // 
            // tabUpload
            // 
            this.tabUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.tabUpload.Controls.Add(this.pnlDestination);
            this.tabUpload.Controls.Add(this.pnlNameDesc);
            this.tabUpload.Location = new System.Drawing.Point(8, 48);
            this.tabUpload.Margin = new System.Windows.Forms.Padding(4);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.Padding = new System.Windows.Forms.Padding(4);
            this.tabUpload.Size = new System.Drawing.Size(1458, 774);
            this.tabUpload.TabIndex = 0;
            this.tabUpload.Text = "Create";
            // 
            // pnlDestination
            // 
            this.pnlDestination.Controls.Add(this.rtInfo);
            this.pnlDestination.Controls.Add(this.richTextBox2);
            this.pnlDestination.Controls.Add(this.rtToolbox);
            this.pnlDestination.Controls.Add(this.cboProjectOrToolbox);
            this.pnlDestination.Controls.Add(this.cboProjToolboxes);
            this.pnlDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDestination.Location = new System.Drawing.Point(4, 4);
            this.pnlDestination.Margin = new System.Windows.Forms.Padding(6);
            this.pnlDestination.Name = "pnlDestination";
            this.pnlDestination.Size = new System.Drawing.Size(1450, 372);
            this.pnlDestination.TabIndex = 13;
            // 
            // rtInfo
            // 
            this.rtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtInfo.ForeColor = System.Drawing.Color.Black;
            this.rtInfo.Location = new System.Drawing.Point(36, 54);
            this.rtInfo.Margin = new System.Windows.Forms.Padding(4);
            this.rtInfo.Name = "rtInfo";
            this.rtInfo.ReadOnly = true;
            this.rtInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rtInfo.Size = new System.Drawing.Size(1378, 80);
            this.rtInfo.TabIndex = 6;
            this.rtInfo.Text = "Send your current model to Jalvotia. Please select a toolbox or project to send to" +
    " (or create a new one) and click Create.";
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.richTextBox2.Location = new System.Drawing.Point(44, 190);
            this.richTextBox2.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.richTextBox2.Size = new System.Drawing.Size(204, 48);
            this.richTextBox2.TabIndex = 8;
            this.richTextBox2.TabStop = false;
            this.richTextBox2.Text = ": Destination";
            // 
            // rtToolbox
            // 
            this.rtToolbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtToolbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtToolbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtToolbox.Location = new System.Drawing.Point(32, 276);
            this.rtToolbox.Margin = new System.Windows.Forms.Padding(4);
            this.rtToolbox.Name = "rtToolbox";
            this.rtToolbox.ReadOnly = true;
            this.rtToolbox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtToolbox.Size = new System.Drawing.Size(216, 48);
            this.rtToolbox.TabIndex = 10;
            this.rtToolbox.TabStop = false;
            this.rtToolbox.Text = ": Toolbox";
            // 
            // cboProjectOrToolbox
            // 
            this.cboProjectOrToolbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProjectOrToolbox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboProjectOrToolbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectOrToolbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.cboProjectOrToolbox.FormattingEnabled = true;
            this.cboProjectOrToolbox.ItemHeight = 30;
            this.cboProjectOrToolbox.Items.AddRange(new object[] {
            "Project",
            "Toolbox"});
            this.cboProjectOrToolbox.Location = new System.Drawing.Point(276, 186);
            this.cboProjectOrToolbox.Margin = new System.Windows.Forms.Padding(4);
            this.cboProjectOrToolbox.Name = "cboProjectOrToolbox";
            this.cboProjectOrToolbox.Size = new System.Drawing.Size(1118, 36);
            this.cboProjectOrToolbox.TabIndex = 7;
            this.cboProjectOrToolbox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboProjectOrToolbox_DrawItem);
            this.cboProjectOrToolbox.SelectedIndexChanged += new System.EventHandler(this.cboProjectOrToolbox_SelectedIndexChanged);
            // 
            // cboProjToolboxes
            // 
            this.cboProjToolboxes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProjToolboxes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboProjToolboxes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjToolboxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.cboProjToolboxes.FormattingEnabled = true;
            this.cboProjToolboxes.ItemHeight = 30;
            this.cboProjToolboxes.Items.AddRange(new object[] {
            "Project",
            "Toolbox"});
            this.cboProjToolboxes.Location = new System.Drawing.Point(276, 274);
            this.cboProjToolboxes.Margin = new System.Windows.Forms.Padding(4);
            this.cboProjToolboxes.Name = "cboProjToolboxes";
            this.cboProjToolboxes.Size = new System.Drawing.Size(1118, 36);
            this.cboProjToolboxes.TabIndex = 9;
            this.cboProjToolboxes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboProjToolboxes_DrawItem);
            this.cboProjToolboxes.SelectedIndexChanged += new System.EventHandler(this.cboProjToolboxes_SelectedIndexChanged);
            // 
            // pnlNameDesc
            // 
            this.pnlNameDesc.Controls.Add(this.rtDesc);
            this.pnlNameDesc.Controls.Add(this.txtDescription);
            this.pnlNameDesc.Controls.Add(this.rtName);
            this.pnlNameDesc.Controls.Add(this.txtName);
            this.pnlNameDesc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNameDesc.Enabled = false;
            this.pnlNameDesc.Location = new System.Drawing.Point(4, 376);
            this.pnlNameDesc.Margin = new System.Windows.Forms.Padding(4);
            this.pnlNameDesc.Name = "pnlNameDesc";
            this.pnlNameDesc.Size = new System.Drawing.Size(1450, 394);
            this.pnlNameDesc.TabIndex = 12;
            this.pnlNameDesc.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlNameDesc_Paint);
            // 
            // rtDesc
            // 
            this.rtDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtDesc.Location = new System.Drawing.Point(80, 190);
            this.rtDesc.Margin = new System.Windows.Forms.Padding(4);
            this.rtDesc.Name = "rtDesc";
            this.rtDesc.ReadOnly = true;
            this.rtDesc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtDesc.Size = new System.Drawing.Size(168, 48);
            this.rtDesc.TabIndex = 13;
            this.rtDesc.TabStop = false;
            this.rtDesc.Text = ": Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtDescription.Location = new System.Drawing.Point(276, 170);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(1118, 68);
            this.txtDescription.TabIndex = 12;
            // 
            // rtName
            // 
            this.rtName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtName.Location = new System.Drawing.Point(140, 92);
            this.rtName.Margin = new System.Windows.Forms.Padding(4);
            this.rtName.Name = "rtName";
            this.rtName.ReadOnly = true;
            this.rtName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtName.Size = new System.Drawing.Size(108, 48);
            this.rtName.TabIndex = 11;
            this.rtName.TabStop = false;
            this.rtName.Text = ": Name";
            this.rtName.TextChanged += new System.EventHandler(this.rtName_TextChanged);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtName.Location = new System.Drawing.Point(276, 72);
            this.txtName.Margin = new System.Windows.Forms.Padding(4);
            this.txtName.Multiline = true;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(1118, 68);
            this.txtName.TabIndex = 10;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // tabUpdate
            // 
            this.tabUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.tabUpdate.Controls.Add(this.panel4);
            this.tabUpdate.Controls.Add(this.panel1);
            this.tabUpdate.Location = new System.Drawing.Point(8, 48);
            this.tabUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.tabUpdate.Name = "tabUpdate";
            this.tabUpdate.Size = new System.Drawing.Size(1458, 774);
            this.tabUpdate.TabIndex = 3;
            this.tabUpdate.Text = "Update";
            this.tabUpdate.Click += new System.EventHandler(this.tabUpdate_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rtVersion);
            this.panel1.Controls.Add(this.rtVersionLabel);
            this.panel1.Controls.Add(this.rtChangeInfo);
            this.panel1.Controls.Add(this.txtComments);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 452);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1458, 322);
            this.panel1.TabIndex = 13;
            // 
            // rtVersion
            // 
            this.rtVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtVersion.Location = new System.Drawing.Point(248, 228);
            this.rtVersion.Margin = new System.Windows.Forms.Padding(4);
            this.rtVersion.Name = "rtVersion";
            this.rtVersion.ReadOnly = true;
            this.rtVersion.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtVersion.Size = new System.Drawing.Size(176, 48);
            this.rtVersion.TabIndex = 15;
            this.rtVersion.TabStop = false;
            this.rtVersion.Text = "VersionNo";
            // 
            // rtVersionLabel
            // 
            this.rtVersionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtVersionLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtVersionLabel.Location = new System.Drawing.Point(-68, 228);
            this.rtVersionLabel.Margin = new System.Windows.Forms.Padding(4);
            this.rtVersionLabel.Name = "rtVersionLabel";
            this.rtVersionLabel.ReadOnly = true;
            this.rtVersionLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtVersionLabel.Size = new System.Drawing.Size(296, 48);
            this.rtVersionLabel.TabIndex = 14;
            this.rtVersionLabel.TabStop = false;
            this.rtVersionLabel.Text = ": Model Version";
            // 
            // rtChangeInfo
            // 
            this.rtChangeInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtChangeInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtChangeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtChangeInfo.Location = new System.Drawing.Point(12, 40);
            this.rtChangeInfo.Margin = new System.Windows.Forms.Padding(4);
            this.rtChangeInfo.Name = "rtChangeInfo";
            this.rtChangeInfo.ReadOnly = true;
            this.rtChangeInfo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtChangeInfo.Size = new System.Drawing.Size(196, 48);
            this.rtChangeInfo.TabIndex = 13;
            this.rtChangeInfo.TabStop = false;
            this.rtChangeInfo.Text = ": Change Notes";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtComments.Location = new System.Drawing.Point(232, 32);
            this.txtComments.Margin = new System.Windows.Forms.Padding(4);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(1178, 156);
            this.txtComments.TabIndex = 12;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabUpdate);
            this.tabControl1.Controls.Add(this.tabUpload);
            this.tabControl1.Controls.Add(this.tabAdvanced);
            this.tabControl1.Controls.Add(this.tabLogin);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.ItemSize = new System.Drawing.Size(200, 40);
            this.tabControl1.Location = new System.Drawing.Point(12, 238);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(10, 1);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1474, 830);
            this.tabControl1.TabIndex = 13;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnPrivacy);
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 1086);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1498, 100);
            this.panel2.TabIndex = 17;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rtVer);
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Controls.Add(this.pbHeader);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1498, 1086);
            this.panel3.TabIndex = 18;
            // 
            // chkShowAllProjects
            // 
            this.chkShowAllProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowAllProjects.AutoSize = true;
            this.chkShowAllProjects.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkShowAllProjects.Location = new System.Drawing.Point(54, 393);
            this.chkShowAllProjects.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowAllProjects.Name = "chkShowAllProjects";
            this.chkShowAllProjects.Size = new System.Drawing.Size(257, 35);
            this.chkShowAllProjects.TabIndex = 62;
            this.chkShowAllProjects.Text = "Show All Projects";
            this.chkShowAllProjects.UseVisualStyleBackColor = true;
            this.chkShowAllProjects.CheckedChanged += new System.EventHandler(this.chkShowAllProjects_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lvProjects);
            this.panel4.Controls.Add(this.chkShowAllProjects);
            this.panel4.Controls.Add(this.rtUpdate);
            this.panel4.Controls.Add(this.richTextBox6);
            this.panel4.Controls.Add(this.cboProjects);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1458, 452);
            this.panel4.TabIndex = 14;
            // 
            // lvProjects
            // 
            this.lvProjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvProjects.FormattingEnabled = true;
            this.lvProjects.ItemHeight = 31;
            this.lvProjects.Location = new System.Drawing.Point(232, 146);
            this.lvProjects.Margin = new System.Windows.Forms.Padding(4);
            this.lvProjects.Name = "lvProjects";
            this.lvProjects.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lvProjects.Size = new System.Drawing.Size(1172, 159);
            this.lvProjects.TabIndex = 63;
            this.lvProjects.SelectedIndexChanged += new System.EventHandler(this.lvProjects_SelectedIndexChanged);
            // 
            // rtUpdate
            // 
            this.rtUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.rtUpdate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rtUpdate.ForeColor = System.Drawing.Color.Black;
            this.rtUpdate.Location = new System.Drawing.Point(54, 48);
            this.rtUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.rtUpdate.Name = "rtUpdate";
            this.rtUpdate.ReadOnly = true;
            this.rtUpdate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rtUpdate.Size = new System.Drawing.Size(1306, 80);
            this.rtUpdate.TabIndex = 59;
            this.rtUpdate.TabStop = false;
            this.rtUpdate.Text = "Update your model in jalvotia. Please select project to update and enter any chang" +
    "e info and update:";
            // 
            // richTextBox6
            // 
            this.richTextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.richTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.richTextBox6.Location = new System.Drawing.Point(12, 146);
            this.richTextBox6.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBox6.Name = "richTextBox6";
            this.richTextBox6.ReadOnly = true;
            this.richTextBox6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.richTextBox6.Size = new System.Drawing.Size(168, 48);
            this.richTextBox6.TabIndex = 61;
            this.richTextBox6.TabStop = false;
            this.richTextBox6.Text = ": Project";
            // 
            // cboProjects
            // 
            this.cboProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProjects.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.cboProjects.FormattingEnabled = true;
            this.cboProjects.ItemHeight = 30;
            this.cboProjects.Location = new System.Drawing.Point(340, 204);
            this.cboProjects.Margin = new System.Windows.Forms.Padding(4);
            this.cboProjects.Name = "cboProjects";
            this.cboProjects.Size = new System.Drawing.Size(934, 36);
            this.cboProjects.TabIndex = 60;
            this.cboProjects.Visible = false;
            this.cboProjects.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboProjects_DrawItem);
            // 
            // frmProjects2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(1498, 1186);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1006, 773);
            this.Name = "frmProjects2";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload to jalvotia";
            this.Load += new System.EventHandler(this.frmProjects2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
            this.tabLogin.ResumeLayout(false);
            this.tabLogin.PerformLayout();
            this.pnlAccessKey.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlUserLogin.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnLogin.ResumeLayout(false);
            this.pnLogin.PerformLayout();
            this.tabAdvanced.ResumeLayout(false);
            this.tabAdvanced.PerformLayout();
            this.pnlMeshQuality.ResumeLayout(false);
            this.pnlMeshQuality.PerformLayout();
            this.pnMeshQuality.ResumeLayout(false);
            this.pnMeshQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderQuality)).EndInit();
            this.tabUpload.ResumeLayout(false);
            this.pnlDestination.ResumeLayout(false);
            this.pnlNameDesc.ResumeLayout(false);
            this.pnlNameDesc.PerformLayout();
            this.tabUpdate.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabAdvanced;
        private System.Windows.Forms.Panel pnlMeshQuality;
        private System.Windows.Forms.CheckBox chkViewInJalvotia;
        private System.Windows.Forms.CheckBox chkIncludeProperties;
        private System.Windows.Forms.CheckBox chkCentrePartOrigins;
        private System.Windows.Forms.CheckBox chkCentreBodyOrigins;
        private System.Windows.Forms.Panel pnlAccessKey;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLogoutKey;
        private System.Windows.Forms.TextBox txtAccessKey;
        private System.Windows.Forms.RichTextBox rtAccessKey;
        private System.Windows.Forms.Button btnLoginWithKey;
        private System.Windows.Forms.RichTextBox rtKeySucceeded;
        private System.Windows.Forms.RichTextBox rtKeyFailed;
        private System.Windows.Forms.RichTextBox richTextBox9;
        private System.Windows.Forms.RadioButton rdoAccessKey;
        private System.Windows.Forms.RadioButton rdoUserLogin;
        private System.Windows.Forms.CheckBox chkShowAllProjects;
        private System.Windows.Forms.Panel pnlUserLogin;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnLogin;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.RichTextBox rtUserName;
        private System.Windows.Forms.RichTextBox rtPassword;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.RichTextBox rtStatusOk;
        private System.Windows.Forms.RichTextBox rtStatusFail;
        private System.Windows.Forms.RichTextBox rtLoginInfo;
        private System.Windows.Forms.CheckBox chkSurface;
        private System.Windows.Forms.CheckBox chkSeperateMultibody;
        private System.Windows.Forms.CheckBox chkIncludeHidden;
        private System.Windows.Forms.Panel pnMeshQuality;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar sliderQuality;
        private System.Windows.Forms.CheckBox chkUseScreen;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.RichTextBox lblMesh;
        private System.Windows.Forms.TextBox txtMesh;
        private System.Windows.Forms.TabPage tabUpload;
        private System.Windows.Forms.Panel pnlDestination;
        private System.Windows.Forms.RichTextBox rtInfo;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.RichTextBox rtToolbox;
        private System.Windows.Forms.Panel pnlNameDesc;
        private System.Windows.Forms.RichTextBox rtDesc;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.RichTextBox rtName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TabPage tabUpdate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox rtVersion;
        private System.Windows.Forms.RichTextBox rtVersionLabel;
        private System.Windows.Forms.RichTextBox rtChangeInfo;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ComboBox cboProjectOrToolbox;
        private System.Windows.Forms.ComboBox cboProjToolboxes;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkAutoMatch;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ListBox lvProjects;
        private System.Windows.Forms.RichTextBox rtUpdate;
        private System.Windows.Forms.RichTextBox richTextBox6;
        private System.Windows.Forms.ComboBox cboProjects;
    }
}
