using System;
using System.Drawing;
using System.Windows.Forms;

namespace Remote_Server_Connection {
    partial class Form1 {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelAddress = new Label();
            this.textAddress = new TextBox();
            this.labelPort = new Label();
            this.numericPort = new NumericUpDown();
            this.labelPassword = new Label();
            this.textPassword = new TextBox();
            this.buttonConnect = new Button();
            this.panelServer = new Panel();
            this.gridPlayers = new DataGridView();
            this.buttonRefresh = new Button();
            this.buttonKick = new Button();
            this.buttonTempBan = new Button();
            this.buttonBan = new Button();
            this.textMessage = new TextBox();
            this.buttonSay = new Button();
            this.buttonTell = new Button();
            this.comboMap = new ComboBox();
            this.buttonLoadMap = new Button();
            this.comboGameType = new ComboBox();
            this.buttonGameType = new Button();
            this.textRotation = new TextBox();
            this.buttonGetRotation = new Button();
            this.buttonSetRotation = new Button();
            this.textServerName = new TextBox();
            this.buttonServerName = new Button();
            this.textJoinPassword = new TextBox();
            this.buttonJoinPassword = new Button();
            this.checkKillCam = new CheckBox();
            this.checkFriendlyFire = new CheckBox();
            this.checkHardcore = new CheckBox();
            this.checkOldSchool = new CheckBox();
            this.comboCommand = new ComboBox();
            this.buttonRun = new Button();
            this.textCommand = new TextBox();
            this.buttonSend = new Button();
            this.textOutput = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.panelServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlayers)).BeginInit();
            this.SuspendLayout();
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new Point(12, 15);
            this.labelAddress.Text = "Address";
            this.textAddress.Location = new Point(70, 12);
            this.textAddress.Size = new Size(150, 20);
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new Point(232, 15);
            this.labelPort.Text = "Port";
            this.numericPort.Location = new Point(270, 12);
            this.numericPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericPort.Size = new Size(70, 20);
            this.numericPort.Value = new decimal(new int[] { 28960, 0, 0, 0 });
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(352, 15);
            this.labelPassword.Text = "Rcon password";
            this.textPassword.Location = new Point(450, 12);
            this.textPassword.Size = new Size(120, 20);
            this.textPassword.UseSystemPasswordChar = true;
            this.buttonConnect.Location = new Point(582, 10);
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.Click += new EventHandler(this.buttonConnect_Click);
            this.panelServer.Controls.AddRange(new Control[] {
                this.gridPlayers, this.buttonRefresh, this.buttonKick, this.buttonTempBan, this.buttonBan,
                this.textMessage, this.buttonSay, this.buttonTell, this.comboMap, this.buttonLoadMap,
                this.comboGameType, this.buttonGameType, this.textRotation, this.buttonGetRotation,
                this.buttonSetRotation, this.textServerName, this.buttonServerName, this.textJoinPassword,
                this.buttonJoinPassword, this.checkKillCam, this.checkFriendlyFire, this.checkHardcore,
                this.checkOldSchool, this.comboCommand, this.buttonRun, this.textCommand, this.buttonSend,
                this.textOutput });
            this.panelServer.Enabled = false;
            this.panelServer.Location = new Point(0, 40);
            this.panelServer.Size = new Size(784, 560);
            this.gridPlayers.AllowUserToAddRows = false;
            this.gridPlayers.Location = new Point(12, 0);
            this.gridPlayers.MultiSelect = false;
            this.gridPlayers.ReadOnly = true;
            this.gridPlayers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridPlayers.Size = new Size(670, 200);
            this.buttonRefresh.Location = new Point(697, 0);
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            this.buttonKick.Location = new Point(697, 29);
            this.buttonKick.Text = "Kick";
            this.buttonKick.Click += new EventHandler(this.buttonKick_Click);
            this.buttonTempBan.Location = new Point(697, 58);
            this.buttonTempBan.Text = "Temp ban";
            this.buttonTempBan.Click += new EventHandler(this.buttonTempBan_Click);
            this.buttonBan.Location = new Point(697, 87);
            this.buttonBan.Text = "Ban";
            this.buttonBan.Click += new EventHandler(this.buttonBan_Click);
            this.textMessage.Location = new Point(12, 212);
            this.textMessage.Size = new Size(508, 20);
            this.buttonSay.Location = new Point(526, 210);
            this.buttonSay.Text = "Say";
            this.buttonSay.Click += new EventHandler(this.buttonSay_Click);
            this.buttonTell.Location = new Point(607, 210);
            this.buttonTell.Text = "Tell";
            this.buttonTell.Click += new EventHandler(this.buttonTell_Click);
            this.comboMap.Location = new Point(12, 242);
            this.comboMap.Size = new Size(200, 21);
            this.buttonLoadMap.Location = new Point(218, 240);
            this.buttonLoadMap.Text = "Load map";
            this.buttonLoadMap.Click += new EventHandler(this.buttonLoadMap_Click);
            this.comboGameType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboGameType.Items.AddRange(new object[] { "dm", "war", "sd", "sab", "dom", "koth" });
            this.comboGameType.Location = new Point(320, 242);
            this.comboGameType.Size = new Size(80, 21);
            this.buttonGameType.Location = new Point(406, 240);
            this.buttonGameType.Size = new Size(100, 23);
            this.buttonGameType.Text = "Set game type";
            this.buttonGameType.Click += new EventHandler(this.buttonGameType_Click);
            this.textRotation.Location = new Point(12, 272);
            this.textRotation.Size = new Size(494, 20);
            this.buttonGetRotation.Location = new Point(512, 270);
            this.buttonGetRotation.Size = new Size(85, 23);
            this.buttonGetRotation.Text = "Get rotation";
            this.buttonGetRotation.Click += new EventHandler(this.buttonGetRotation_Click);
            this.buttonSetRotation.Location = new Point(603, 270);
            this.buttonSetRotation.Size = new Size(85, 23);
            this.buttonSetRotation.Text = "Set rotation";
            this.buttonSetRotation.Click += new EventHandler(this.buttonSetRotation_Click);
            this.textServerName.Location = new Point(12, 302);
            this.textServerName.Size = new Size(200, 20);
            this.buttonServerName.Location = new Point(218, 300);
            this.buttonServerName.Size = new Size(110, 23);
            this.buttonServerName.Text = "Set server name";
            this.buttonServerName.Click += new EventHandler(this.buttonServerName_Click);
            this.textJoinPassword.Location = new Point(346, 302);
            this.textJoinPassword.Size = new Size(150, 20);
            this.buttonJoinPassword.Location = new Point(502, 300);
            this.buttonJoinPassword.Size = new Size(120, 23);
            this.buttonJoinPassword.Text = "Set join password";
            this.buttonJoinPassword.Click += new EventHandler(this.buttonJoinPassword_Click);
            this.checkKillCam.AutoSize = true;
            this.checkKillCam.Location = new Point(12, 332);
            this.checkKillCam.Text = "Kill cam";
            this.checkKillCam.CheckedChanged += new EventHandler(this.checkKillCam_CheckedChanged);
            this.checkFriendlyFire.AutoSize = true;
            this.checkFriendlyFire.Location = new Point(112, 332);
            this.checkFriendlyFire.Text = "Friendly fire";
            this.checkFriendlyFire.CheckedChanged += new EventHandler(this.checkFriendlyFire_CheckedChanged);
            this.checkHardcore.AutoSize = true;
            this.checkHardcore.Location = new Point(232, 332);
            this.checkHardcore.Text = "Hardcore";
            this.checkHardcore.CheckedChanged += new EventHandler(this.checkHardcore_CheckedChanged);
            this.checkOldSchool.AutoSize = true;
            this.checkOldSchool.Location = new Point(342, 332);
            this.checkOldSchool.Text = "Old school";
            this.checkOldSchool.CheckedChanged += new EventHandler(this.checkOldSchool_CheckedChanged);
            this.comboCommand.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCommand.Items.AddRange(new object[] { "Rotate map", "Fast restart", "Map restart", "System info",
                "Server info", "Memory info", "Command list", "Dvar list", "Rcon status", "Status" });
            this.comboCommand.Location = new Point(12, 362);
            this.comboCommand.Size = new Size(200, 21);
            this.buttonRun.Location = new Point(218, 360);
            this.buttonRun.Text = "Run";
            this.buttonRun.Click += new EventHandler(this.buttonRun_Click);
            this.textCommand.Location = new Point(320, 362);
            this.textCommand.Size = new Size(362, 20);
            this.buttonSend.Location = new Point(688, 360);
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            this.textOutput.Location = new Point(12, 392);
            this.textOutput.Multiline = true;
            this.textOutput.ReadOnly = true;
            this.textOutput.ScrollBars = ScrollBars.Both;
            this.textOutput.Size = new Size(760, 156);
            this.textOutput.WordWrap = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 600);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.textAddress);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.numericPort);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.panelServer);
            this.Name = "Form1";
            this.Text = "Remote Server Connection";
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.panelServer.ResumeLayout(false);
            this.panelServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlayers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label labelAddress;
        private TextBox textAddress;
        private Label labelPort;
        private NumericUpDown numericPort;
        private Label labelPassword;
        private TextBox textPassword;
        private Button buttonConnect;
        private Panel panelServer;
        private DataGridView gridPlayers;
        private Button buttonRefresh;
        private Button buttonKick;
        private Button buttonTempBan;
        private Button buttonBan;
        private TextBox textMessage;
        private Button buttonSay;
        private Button buttonTell;
        private ComboBox comboMap;
        private Button buttonLoadMap;
        private ComboBox comboGameType;
        private Button buttonGameType;
        private TextBox textRotation;
        private Button buttonGetRotation;
        private Button buttonSetRotation;
        private TextBox textServerName;
        private Button buttonServerName;
        private TextBox textJoinPassword;
        private Button buttonJoinPassword;
        private CheckBox checkKillCam;
        private CheckBox checkFriendlyFire;
        private CheckBox checkHardcore;
        private CheckBox checkOldSchool;
        private ComboBox comboCommand;
        private Button buttonRun;
        private TextBox textCommand;
        private Button buttonSend;
        private TextBox textOutput;
    }
}
