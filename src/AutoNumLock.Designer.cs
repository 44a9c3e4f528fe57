namespace AutoNumLock
{
    partial class AutoNumLock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoNumLock));
            this.listViewKeyBoard = new System.Windows.Forms.ListView();
            this.port = new System.Windows.Forms.ColumnHeader();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.TenKeyExit = new System.Windows.Forms.ColumnHeader();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonHide = new System.Windows.Forms.Button();
            this.buttonReflesh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxRefleshProgStart = new System.Windows.Forms.CheckBox();
            this.checkBoxRefleshKeyboardConnect = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxRefleshInterval = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxNumLockOnCondition = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxStartUp = new System.Windows.Forms.CheckBox();
            this.checkBoxResidentOnStartup = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timerRefleshInterval = new System.Windows.Forms.Timer(this.components);
            this.notifyTaskTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextTaskBarMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.VerInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerStartUp = new System.Windows.Forms.Timer(this.components);
            this.buttonEdit = new System.Windows.Forms.Button();
            this.contextTaskBarMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewKeyBoard
            // 
            this.listViewKeyBoard.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.port,
            this.name,
            this.TenKeyExit});
            this.listViewKeyBoard.FullRowSelect = true;
            this.listViewKeyBoard.GridLines = true;
            this.listViewKeyBoard.Location = new System.Drawing.Point(40, 243);
            this.listViewKeyBoard.MultiSelect = false;
            this.listViewKeyBoard.Name = "listViewKeyBoard";
            this.listViewKeyBoard.OwnerDraw = true;
            this.listViewKeyBoard.Size = new System.Drawing.Size(391, 99);
            this.listViewKeyBoard.TabIndex = 0;
            this.listViewKeyBoard.UseCompatibleStateImageBehavior = false;
            this.listViewKeyBoard.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewKeyBoard_MouseDoubleClick);
            this.listViewKeyBoard.SelectedIndexChanged += new System.EventHandler(this.listViewKeyBoard_SelectedIndexChanged);
            // 
            // port
            // 
            this.port.Text = "ポート";
            // 
            // name
            // 
            this.name.Text = "名称";
            this.name.Width = 265;
            // 
            // TenKeyExit
            // 
            this.TenKeyExit.Text = "10キー";
            // 
            // buttonQuit
            // 
            this.buttonQuit.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuit.Image")));
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Location = new System.Drawing.Point(356, 350);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(75, 35);
            this.buttonQuit.TabIndex = 1;
            this.buttonQuit.Text = "閉じる";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonHide
            // 
            this.buttonHide.Location = new System.Drawing.Point(266, 350);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(75, 35);
            this.buttonHide.TabIndex = 2;
            this.buttonHide.Text = "隠れろ";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // buttonReflesh
            // 
            this.buttonReflesh.Image = ((System.Drawing.Image)(resources.GetObject("buttonReflesh.Image")));
            this.buttonReflesh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReflesh.Location = new System.Drawing.Point(339, 56);
            this.buttonReflesh.Name = "buttonReflesh";
            this.buttonReflesh.Size = new System.Drawing.Size(92, 39);
            this.buttonReflesh.TabIndex = 3;
            this.buttonReflesh.Text = "今すぐ更新";
            this.buttonReflesh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonReflesh.UseVisualStyleBackColor = true;
            this.buttonReflesh.Click += new System.EventHandler(this.buttonReflesh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "●更新タイミング";
            // 
            // checkBoxRefleshProgStart
            // 
            this.checkBoxRefleshProgStart.AutoSize = true;
            this.checkBoxRefleshProgStart.Location = new System.Drawing.Point(40, 38);
            this.checkBoxRefleshProgStart.Name = "checkBoxRefleshProgStart";
            this.checkBoxRefleshProgStart.Size = new System.Drawing.Size(95, 16);
            this.checkBoxRefleshProgStart.TabIndex = 5;
            this.checkBoxRefleshProgStart.Text = "ソフトの起動時";
            this.checkBoxRefleshProgStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxRefleshKeyboardConnect
            // 
            this.checkBoxRefleshKeyboardConnect.AutoSize = true;
            this.checkBoxRefleshKeyboardConnect.Location = new System.Drawing.Point(183, 38);
            this.checkBoxRefleshKeyboardConnect.Name = "checkBoxRefleshKeyboardConnect";
            this.checkBoxRefleshKeyboardConnect.Size = new System.Drawing.Size(127, 16);
            this.checkBoxRefleshKeyboardConnect.TabIndex = 6;
            this.checkBoxRefleshKeyboardConnect.Text = "キーボード抜き差し時";
            this.checkBoxRefleshKeyboardConnect.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "●Num Lock ONの条件";
            // 
            // comboBoxRefleshInterval
            // 
            this.comboBoxRefleshInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRefleshInterval.FormattingEnabled = true;
            this.comboBoxRefleshInterval.Location = new System.Drawing.Point(113, 58);
            this.comboBoxRefleshInterval.Name = "comboBoxRefleshInterval";
            this.comboBoxRefleshInterval.Size = new System.Drawing.Size(83, 20);
            this.comboBoxRefleshInterval.TabIndex = 9;
            this.comboBoxRefleshInterval.SelectedIndexChanged += new System.EventHandler(this.comboBoxRefleshInterval_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(203, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "分";
            // 
            // comboBoxNumLockOnCondition
            // 
            this.comboBoxNumLockOnCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumLockOnCondition.Location = new System.Drawing.Point(40, 112);
            this.comboBoxNumLockOnCondition.Name = "comboBoxNumLockOnCondition";
            this.comboBoxNumLockOnCondition.Size = new System.Drawing.Size(391, 20);
            this.comboBoxNumLockOnCondition.TabIndex = 11;
            this.comboBoxNumLockOnCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxNumLockOnCondition_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "●スタートアップ";
            // 
            // checkBoxStartUp
            // 
            this.checkBoxStartUp.AutoSize = true;
            this.checkBoxStartUp.Location = new System.Drawing.Point(40, 170);
            this.checkBoxStartUp.Name = "checkBoxStartUp";
            this.checkBoxStartUp.Size = new System.Drawing.Size(67, 16);
            this.checkBoxStartUp.TabIndex = 13;
            this.checkBoxStartUp.Text = "登録する";
            this.checkBoxStartUp.UseVisualStyleBackColor = true;
            this.checkBoxStartUp.CheckedChanged += new System.EventHandler(this.checkBoxStartUp_CheckedChanged);
            // 
            // checkBoxResidentOnStartup
            // 
            this.checkBoxResidentOnStartup.AutoSize = true;
            this.checkBoxResidentOnStartup.Location = new System.Drawing.Point(40, 193);
            this.checkBoxResidentOnStartup.Name = "checkBoxResidentOnStartup";
            this.checkBoxResidentOnStartup.Size = new System.Drawing.Size(173, 16);
            this.checkBoxResidentOnStartup.TabIndex = 14;
            this.checkBoxResidentOnStartup.Text = "スタートアップで起動後常駐する";
            this.checkBoxResidentOnStartup.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 225);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "●キーボード一覧";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 12);
            this.label6.TabIndex = 17;
            this.label6.Text = "一定時間毎:";
            // 
            // timerRefleshInterval
            // 
            this.timerRefleshInterval.Tick += new System.EventHandler(this.timerRefleshInterval_Tick);
            // 
            // notifyTaskTrayIcon
            // 
            this.notifyTaskTrayIcon.ContextMenuStrip = this.contextTaskBarMenu;
            this.notifyTaskTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyTaskTrayIcon.Icon")));
            this.notifyTaskTrayIcon.Text = "AutoNumLock";
            this.notifyTaskTrayIcon.Visible = true;
            this.notifyTaskTrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyTaskTrayIcon_MouseDoubleClick);
            // 
            // contextTaskBarMenu
            // 
            this.contextTaskBarMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VerInfoToolStripMenuItem,
            this.CloseToolStripMenuItem});
            this.contextTaskBarMenu.Name = "contextTaskBarMenu";
            this.contextTaskBarMenu.Size = new System.Drawing.Size(140, 48);
            // 
            // VerInfoToolStripMenuItem
            // 
            this.VerInfoToolStripMenuItem.Name = "VerInfoToolStripMenuItem";
            this.VerInfoToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.VerInfoToolStripMenuItem.Text = "バージョン情報";
            this.VerInfoToolStripMenuItem.Click += new System.EventHandler(this.VerInfoToolStripMenuItem_Click);
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.CloseToolStripMenuItem.Text = "閉じる";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // timerStartUp
            // 
            this.timerStartUp.Interval = 1000;
            this.timerStartUp.Tick += new System.EventHandler(this.timerStartUp_Tick);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(121, 350);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 35);
            this.buttonEdit.TabIndex = 18;
            this.buttonEdit.Text = "修正";
            this.buttonEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // AutoNumLock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 394);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.checkBoxResidentOnStartup);
            this.Controls.Add(this.checkBoxStartUp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxNumLockOnCondition);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxRefleshInterval);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxRefleshKeyboardConnect);
            this.Controls.Add(this.checkBoxRefleshProgStart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonReflesh);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonHide);
            this.Controls.Add(this.listViewKeyBoard);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AutoNumLock";
            this.Text = "Auto Num Lock";
            this.Load += new System.EventHandler(this.AutoNumLock_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoNumLock_FormClosing);
            this.contextTaskBarMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView listViewKeyBoard;
        private System.Windows.Forms.ColumnHeader port;
        private System.Windows.Forms.ColumnHeader name;
        private System.Windows.Forms.ColumnHeader TenKeyExit;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonHide;
        private System.Windows.Forms.Button buttonReflesh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxRefleshProgStart;
        private System.Windows.Forms.CheckBox checkBoxRefleshKeyboardConnect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxRefleshInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxNumLockOnCondition;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxStartUp;
        private System.Windows.Forms.CheckBox checkBoxResidentOnStartup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer timerRefleshInterval;
        private System.Windows.Forms.NotifyIcon notifyTaskTrayIcon;
        private System.Windows.Forms.ContextMenuStrip contextTaskBarMenu;
        private System.Windows.Forms.ToolStripMenuItem VerInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseToolStripMenuItem;
        private System.Windows.Forms.Timer timerStartUp;
        private System.Windows.Forms.Button buttonEdit;
    }
}
