/*
 * Connects to one game server and drives it from the window's controls. The constructor fills the
 * map list from maps.txt beside the program. Connect builds a Protocol and a COD4Commands from the
 * address, port and password, keeps the COD4Commands in the commands field and enables the panel
 * that holds every other control. Until then the panel is disabled, so no handler that uses
 * commands can run while commands is still null. Each handler then makes one call on commands and
 * passes any reply to ShowReply.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Remote_Server_Connection {
    /// <summary>
    /// The main window: connects to a server and runs each COD4Commands command from its controls,
    /// showing every reply in the output box.
    /// </summary>
    public partial class Form1 : Form {
        COD4Commands commands;

        public Form1() {
            InitializeComponent();
            // Index 1 is "war" and index 0 is "Rotate map". Both lists are DropDownList, so once
            // an index is set it can never go back to -1, and buttonRun_Click can always index its
            // array with it.
            comboGameType.SelectedIndex = 1;
            comboCommand.SelectedIndex = 0;

            // The map list ships beside the program, with File and Name columns
            FileHelpers maps = new FileHelpers(Path.Combine(Application.StartupPath, "maps.txt"));
            if (maps.Open()) {
                // The list shows each row's Name and keeps its File. Once bound, its items are
                // DataRowViews, which buttonLoadMap_Click relies on.
                comboMap.DataSource = maps.data_table;
                comboMap.DisplayMember = "Name";
                comboMap.ValueMember = "File";
            } else {
                textOutput.AppendText("The map list could not be read; type a map file name instead." + Environment.NewLine);
            }
        }

        // Shows a reply as it came, or that none came
        private void ShowReply(string reply) {
            if (reply == null) {
                reply = "No reply came from the server.\n";
            }
            // Server replies break lines with "\n", but the TextBox needs CR LF. For example,
            // "a\nb" is shown as "a\r\nb\r\n".
            textOutput.AppendText(reply.Replace("\n", Environment.NewLine) + Environment.NewLine);
        }

        private void RefreshPlayers() {
            DataTable players = commands.GetPlayers();
            // GetPlayers gives null only when no reply came. In that case the grid keeps the last
            // table it was given.
            if (players == null) {
                ShowReply(null);
                return;
            }
            gridPlayers.DataSource = players;
        }

        // Runs a kick or ban on the selected player, then lists the players again
        private void RunOnPlayer(Func<string, string, string> command) {
            if (gridPlayers.SelectedRows.Count == 0) {
                return;
            }
            DataGridViewRow player = gridPlayers.SelectedRows[0];
            // Num and Name are columns of the table from GetPlayers. Num is the player's slot
            // number, which goes first, as KickPlayer, TempBanPlayer and BanPlayer expect.
            ShowReply(command(player.Cells["Num"].Value.ToString(), player.Cells["Name"].Value.ToString()));
            RefreshPlayers();
        }

        private void buttonConnect_Click(object sender, EventArgs e) {
            // Every Connect replaces commands, so later calls go only to the newest address, port
            // and password. The port box holds 0 to 65535, so the cast to int cannot overflow.
            Protocol protocol = new Protocol(textAddress.Text, (int)numericPort.Value);
            commands = new COD4Commands(protocol, textPassword.Text);
            // The panel is enabled even if the server does not answer, so the user can retry with
            // Refresh or Send.
            panelServer.Enabled = true;
            // The status reply shows a refused password; the player list is filled when it came
            string status = commands.GetRconServerStatus();
            ShowReply(status);
            // A null status means no reply came, so asking for players would only wait out another
            // timeout.
            if (status != null) {
                RefreshPlayers();
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e) {
            RefreshPlayers();
        }

        private void buttonKick_Click(object sender, EventArgs e) {
            RunOnPlayer(commands.KickPlayer);
        }

        private void buttonTempBan_Click(object sender, EventArgs e) {
            RunOnPlayer(commands.TempBanPlayer);
        }

        private void buttonBan_Click(object sender, EventArgs e) {
            RunOnPlayer(commands.BanPlayer);
        }

        private void buttonSay_Click(object sender, EventArgs e) {
            ShowReply(commands.SendServerMessage(textMessage.Text));
        }

        private void buttonTell_Click(object sender, EventArgs e) {
            if (gridPlayers.SelectedRows.Count > 0) {
                ShowReply(commands.SendPrivateMessage(gridPlayers.SelectedRows[0].Cells["Num"].Value.ToString(), textMessage.Text));
            }
        }

        private void buttonLoadMap_Click(object sender, EventArgs e) {
            // A name from the list loads its file; anything else is taken as a typed file name
            int index = comboMap.FindStringExact(comboMap.Text);
            string map = comboMap.Text;
            if (index >= 0 && comboMap.DataSource != null) {
                map = ((DataRowView)comboMap.Items[index])["File"].ToString();
            }
            ShowReply(commands.LoadMap(map));
        }

        private void buttonGameType_Click(object sender, EventArgs e) {
            ShowReply(commands.SetGameType(comboGameType.Text));
        }

        private void buttonGetRotation_Click(object sender, EventArgs e) {
            ShowReply(commands.GetRotation());
        }

        private void buttonSetRotation_Click(object sender, EventArgs e) {
            ShowReply(commands.SetRotation(textRotation.Text));
        }

        private void buttonServerName_Click(object sender, EventArgs e) {
            // The reply to this call, and to the join password and switch calls below, is not
            // shown.
            commands.SetServerName(textServerName.Text);
        }

        private void buttonJoinPassword_Click(object sender, EventArgs e) {
            commands.SetPassword(textJoinPassword.Text);
        }

        private void checkKillCam_CheckedChanged(object sender, EventArgs e) {
            commands.SetKillCam(checkKillCam.Checked);
        }

        private void checkFriendlyFire_CheckedChanged(object sender, EventArgs e) {
            commands.SetFriendlyFire(checkFriendlyFire.Checked);
        }

        private void checkHardcore_CheckedChanged(object sender, EventArgs e) {
            commands.SetHardcoreMode(checkHardcore.Checked);
        }

        private void checkOldSchool_CheckedChanged(object sender, EventArgs e) {
            commands.SetOldSchoolMode(checkOldSchool.Checked);
        }

        private void buttonRun_Click(object sender, EventArgs e) {
            // In the order of comboCommand's items
            Func<string>[] runs = { commands.RotateMap, commands.RestartMap, commands.ReloadMap,
                commands.GetSystemInformation, commands.GetServerInformation, commands.GetMemoryInformation,
                commands.GetCommandList, commands.GetDVARList, commands.GetRconServerStatus, commands.GetStatus };
            ShowReply(runs[comboCommand.SelectedIndex]());
        }

        private void buttonSend_Click(object sender, EventArgs e) {
            ShowReply(commands.SendCustomCommand(textCommand.Text));
        }
    }
}
