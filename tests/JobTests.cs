using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameServerStandIn;
using Xunit;

namespace Remote_Server_Connection.Tests {
    /// <summary>
    /// Each test starts the stand-in game server on a free loopback port and runs the program's
    /// COD4Commands over a real Protocol and ServerComms, as Form1 joins them.
    /// </summary>
    public class JobTests {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port then reports.
        /// </summary>
        readonly GameServer server = new GameServer(0, "pw", new[] { "Alice", "Big Bob", "Carol" });
        readonly COD4Commands commands;

        public JobTests() {
            commands = new COD4Commands(new Protocol("localhost", server.Port), "pw");
        }

        static string[] Rcon(params string[] commands) {
            return commands.Select(command => "rcon \"pw\" " + command).ToArray();
        }

        // The commands that reached the stand-in since the last call
        string[] Received() {
            lock (server.Received) {
                string[] received = server.Received.ToArray();
                server.Received.Clear();
                return received;
            }
        }

        [Fact]
        public void GetPlayersGivesARowAPlayer() {
            DataTable players = commands.GetPlayers();
            Assert.Equal(Rcon("status"), Received());
            Assert.Equal(3, players.Rows.Count);
            DataRow bob = players.Rows[1];
            Assert.Equal("1 0 45 BigBob 50 127.0.0.1", string.Join(" ",
                new[] { "Num", "Score", "Ping", "Name", "LastMsg", "Address" }.Select(column => bob[column])));
            Assert.Matches("^[0-9a-f]{32}$", (string)bob["GUID"]);
        }

        [Fact]
        public void AStatusInSeveralDatagramsGivesAllItsRows() {
            string[] names = Enumerable.Range(0, 40).Select(i => "Player" + i).ToArray();
            GameServer full = new GameServer(0, "pw", names);
            DataTable players = new COD4Commands(new Protocol("localhost", full.Port), "pw").GetPlayers();
            Assert.Equal(names, players.Rows.Cast<DataRow>().Select(row => (string)row["Name"]));
        }

        [Fact]
        public void AWrongPasswordGetsTheServersRefusal() {
            COD4Commands wrong = new COD4Commands(new Protocol("localhost", server.Port), "nope");
            Assert.Contains("Bad rconpassword.", wrong.GetRconServerStatus());
            // A refusal is still a reply, so the player table is empty rather than null.
            Assert.Equal(0, wrong.GetPlayers().Rows.Count);
        }

        [Fact]
        public void NoServerAtThePortGivesNoPlayerTable() {
            int port;
            // The port is bound and then released, so nothing listens there. The receive then
            // fails or times out, and Query gives null.
            using (UdpClient free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) {
                port = ((IPEndPoint)free.Client.LocalEndPoint).Port;
            }
            Assert.Null(new COD4Commands(new Protocol("localhost", port), "pw").GetPlayers());
        }

        [Fact]
        public void KickTempBanAndBanSayGoodbyeFirstAndTakeThePlayerOff() {
            commands.KickPlayer("0", "Alice");
            commands.TempBanPlayer("1", "Big \"Bob\"");
            commands.BanPlayer("2", "Carol");
            // Each removal is preceded by a goodbye message. The quotes in the name "Big \"Bob\""
            // do not appear in that message.
            Assert.Equal(Rcon("say \"Everyone say goodbye to Alice....\"", "clientkick 0",
                "say \"Everyone say goodbye to Big Bob who has earnt themselves a Temporary Ban....\"",
                "tempbanclient 1",
                "say \"Everyone say goodbye to Carol who has earnt themselves a Ban....\"",
                "banclient 2"), Received());
            Assert.Equal(0, commands.GetPlayers().Rows.Count);
        }

        [Fact]
        public void SayAndTell() {
            Assert.Contains("console: hello all", commands.SendServerMessage("hello all"));
            Assert.Contains("console: hi", commands.SendPrivateMessage("2", "hi"));
            // The broadcast message goes bare, but the private message is quoted. Slot 2 is Carol.
            Assert.Equal(Rcon("say hello all", "tell 2 \"hi\""), Received());
        }

        [Fact]
        public void AMapFromTheShippedListLoads() {
            FileHelpers maps = new FileHelpers(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "maps.txt"));
            Assert.True(maps.Open());
            // Needs maps.txt copied beside the test binaries, with a row named Crash.
            DataRow crash = maps.data_table.Select("Name = 'Crash'").Single();
            Assert.Contains("Loading map mp_crash", commands.LoadMap((string)crash["File"]));
            Assert.Equal(Rcon("map mp_crash"), Received());
        }

        [Fact]
        public void AnEmptyOrMissingMapListDoesNotOpen() {
            string file = Path.GetTempFileName();
            // GetTempFileName creates an empty file. The list must fail to open both while that
            // file is empty and once it is deleted.
            Assert.False(new FileHelpers(file).Open());
            File.Delete(file);
            Assert.False(new FileHelpers(file).Open());
        }

        [Fact]
        public void SetGameTypeThenRestartsTheMap() {
            Assert.Contains("Restarting mp_crash", commands.SetGameType("sd"));
            Assert.Equal(Rcon("g_gametype sd", "map_restart"), Received());
        }

        [Fact]
        public void RotateRestartAndReloadTheMap() {
            Assert.Contains("Loading map mp_backlot", commands.RotateMap());
            Assert.Contains("Restarting mp_backlot", commands.RestartMap());
            Assert.Contains("Restarting mp_backlot", commands.ReloadMap());
            Assert.Equal(Rcon("map_rotate", "fast_restart", "map_restart"), Received());
        }

        [Fact]
        public void SetRotationIsReadBackByGetRotation() {
            commands.SetRotation("gametype dm map mp_bog");
            Assert.Contains("\"sv_maprotation\" is: \"gametype dm map mp_bog^7\"", commands.GetRotation());
            Assert.Equal(Rcon("set sv_maprotation gametype dm map mp_bog", "sv_maprotation"), Received());
        }

        [Fact]
        public void ServerNameAndJoinPasswordGoQuoted() {
            commands.SetServerName("My Server");
            commands.SetPassword("join me");
            Assert.Equal(Rcon("sv_hostname \"My Server\"", "g_password \"join me\""), Received());
        }

        [Fact]
        public void SwitchesGoAsOneOrZero() {
            commands.SetKillCam(false);
            commands.SetFriendlyFire(true);
            commands.SetHardcoreMode(true);
            commands.SetOldSchoolMode(false);
            Assert.Equal(Rcon("scr_game_allowkillcam 0", "scr_team_fftype 1",
                "scr_hardcore 1", "scr_oldschool 0"), Received());
        }

        [Fact]
        public void InformationCommands() {
            Assert.Contains("System info settings:", commands.GetSystemInformation());
            Assert.Contains("Server info settings:", commands.GetServerInformation());
            Assert.Contains("Working set:", commands.GetMemoryInformation());
            Assert.Contains("map_rotate", commands.GetCommandList());
            Assert.Contains("total dvars", commands.GetDVARList());
            Assert.Contains("map: mp_crash", commands.GetRconServerStatus());
            // GetStatus returns the reply with its header, including the four 0xFF characters in
            // front.
            Assert.StartsWith("\xFF\xFF\xFF\xFFstatusResponse\n", commands.GetStatus());
            Assert.Equal(Rcon("systeminfo", "serverinfo", "meminfo", "cmdlist", "dvarlist", "status")
                .Concat(new[] { "getstatus" }), Received());
        }

        [Fact]
        public void ACustomCommandGoesAsTyped() {
            Assert.Contains("Unknown command \"frobnicate\"", commands.SendCustomCommand("rcon frobnicate now"));
            Assert.Null(commands.SendCustomCommand("rcon"));
            Assert.Contains("statusResponse", new ServerComms(new Protocol("localhost", server.Port), "pw").ServerQuery("getstatus"));
            Assert.Equal(Rcon("frobnicate now").Concat(new[] { "rcon", "getstatus" }), Received());
        }
    }
}
