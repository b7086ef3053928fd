// A stand-in for the game server's rcon console, not the game: it listens on 127.0.0.1, keeps a
// few settings and a list of players, and answers getstatus and rcon commands in the server's
// text format so that the program and its tests can run here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace GameServerStandIn {
    public class GameServer {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        const string Prefix = "\xFF\xFF\xFF\xFF";
        readonly UdpClient socket;
        readonly string password;
        readonly string[] players; // by slot; null once the player is taken off
        readonly Dictionary<string, string> settings = new Dictionary<string, string> {
            { "sv_hostname", "Stand-in server" }, { "g_password", "" }, { "g_gametype", "war" },
            { "sv_maprotation", "gametype war map mp_crash map mp_backlot map mp_strike" },
            { "scr_game_allowkillcam", "1" }, { "scr_team_fftype", "0" }, { "scr_hardcore", "0" },
            { "scr_oldschool", "0" }, { "mapname", "mp_crash" } };

        // Every command received, without its prefix and line break
        public readonly List<string> Received = new List<string>();

        public int Port { get { return ((IPEndPoint)socket.Client.LocalEndPoint).Port; } }

        public GameServer(int port, string password, string[] names) {
            socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            this.password = password;
            players = names;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        static void Main(string[] args) {
            GameServer server = new GameServer(int.Parse(args[0]), args[1], args.Skip(2).ToArray());
            Console.WriteLine("Stand-in game server listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        void Serve() {
            while (true) {
                IPEndPoint from = null;
                string text = Latin1.GetString(socket.Receive(ref from));
                if (!text.StartsWith(Prefix)) {
                    continue;
                }
                string command = text.Substring(4).TrimEnd('\n');
                Console.WriteLine(command);
                lock (Received) {
                    Received.Add(command);
                }
                try {
                    if (command == "getstatus") {
                        Send("statusResponse", GetStatus(), from);
                    } else if (command.StartsWith("rcon ")) {
                        Send("print", Rcon(command.Substring(5)), from);
                    }
                } catch (Exception e) {
                    // A malformed command answers its error and the stand-in goes on
                    Send("print", e.Message + "\n", from);
                }
            }
        }

        // Long answers go out in parts of 1,000 characters, each behind the header
        void Send(string header, string body, IPEndPoint to) {
            int start = 0;
            do {
                string part = body.Substring(start, Math.Min(1000, body.Length - start));
                byte[] data = Latin1.GetBytes(Prefix + header + "\n" + part);
                socket.Send(data, data.Length, to);
                start += 1000;
            } while (start < body.Length);
        }

        string GetStatus() {
            StringBuilder text = new StringBuilder();
            foreach (var setting in settings.Where(s => s.Key != "g_password")) {
                text.Append("\\" + setting.Key + "\\" + setting.Value);
            }
            text.Append("\n");
            for (int slot = 0; slot < players.Length; slot++) {
                if (players[slot] != null) {
                    text.Append("0 " + (40 + 5 * slot) + " \"" + players[slot] + "\"\n");
                }
            }
            return text.ToString();
        }

        string Rcon(string line) {
            // The password comes quoted or bare
            bool quoted = line.StartsWith("\"");
            int end = quoted ? line.IndexOf('"', 1) : line.IndexOf(' ');
            if (end < 0) {
                end = line.Length;
            }
            string given = quoted ? line.Substring(1, end - 1) : line.Substring(0, end);
            line = line.Substring(Math.Min(end + 1, line.Length)).Trim();
            if (given != password) {
                return "Bad rconpassword.\n";
            }
            string[] words = line.Split(new[] { ' ' }, 2);
            string name = words[0];
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch (name) {
                case "status":
                    return Status();
                case "say":
                    return "console: " + argument.Trim('"') + "\n";
                case "tell":
                    string[] tell = argument.Split(new[] { ' ' }, 2);
                    return TakeSlot(tell[0], false) ?? "console: " + tell[1].Trim('"') + "\n";
                case "clientkick":
                case "tempbanclient":
                case "banclient":
                    return TakeSlot(argument, true) ?? "";
                case "map":
                    settings["mapname"] = argument;
                    return "Loading map " + argument + "\n";
                case "map_restart":
                case "fast_restart":
                    return "Restarting " + settings["mapname"] + "\n";
                case "map_rotate":
                    List<string> maps = new List<string>();
                    string[] rotation = settings["sv_maprotation"].Split(' ');
                    for (int i = 0; i + 1 < rotation.Length; i++) {
                        if (rotation[i] == "map") {
                            maps.Add(rotation[i + 1]);
                        }
                    }
                    settings["mapname"] = maps[(maps.IndexOf(settings["mapname"]) + 1) % maps.Count];
                    return "Loading map " + settings["mapname"] + "\n";
                case "set":
                    string[] set = argument.Split(new[] { ' ' }, 2);
                    settings[set[0]] = set.Length > 1 ? set[1].Trim('"') : "";
                    return "";
                case "serverinfo":
                    return "Server info settings:\n" + Settings();
                case "dvarlist":
                    return Settings() + settings.Count + " total dvars\n";
                case "systeminfo":
                    return "System info settings:\nmachine " + Environment.MachineName + "\nos " +
                        Environment.OSVersion + "\nprocessors " + Environment.ProcessorCount + "\n";
                case "meminfo":
                    return "Working set: " + Process.GetCurrentProcess().WorkingSet64 / 1024 +
                        " KB\nManaged heap: " + GC.GetTotalMemory(false) / 1024 + " KB\n";
                case "cmdlist":
                    return "status\nsay\ntell\nclientkick\ntempbanclient\nbanclient\nmap\nmap_restart\n" +
                        "fast_restart\nmap_rotate\nset\nserverinfo\nsysteminfo\nmeminfo\ncmdlist\ndvarlist\n";
            }
            if (!settings.ContainsKey(name)) {
                return "Unknown command \"" + name + "\"\n";
            }
            if (argument == "") {
                return "\"" + name + "\" is: \"" + settings[name] + "^7\"\n";
            }
            settings[name] = argument.Trim('"');
            return "";
        }

        // Gives an error for a slot with nobody in it, else null, taking the player off if asked
        string TakeSlot(string argument, bool take_off) {
            int slot;
            if (!int.TryParse(argument, out slot) || slot < 0 || slot >= players.Length || players[slot] == null) {
                return "Bad client slot: " + argument + "\n";
            }
            if (take_off) {
                players[slot] = null;
            }
            return null;
        }

        string Status() {
            StringBuilder text = new StringBuilder("map: " + settings["mapname"] +
                "\nnum score ping guid name lastmsg address qport rate\n--- ----- ---- ---- ---- ------- ------- ----- ----\n");
            for (int slot = 0; slot < players.Length; slot++) {
                if (players[slot] != null) {
                    // Score, ping, last message, address, qport and rate are set here from the
                    // slot number or fixed values, where a real server reports each player's own.
                    text.AppendFormat("{0,3} {1,5} {2,4} {3} {4,-15} {5,7} {6,-21} {7,5} 25000\n", slot, 0, (40 + 5 * slot),
                        Guid(players[slot]), players[slot], 50, "127.0.0.1:" + (28961 + slot), 1000 + slot);
                }
            }
            return text.Append("\n").ToString();
        }

        /// <summary>
        /// The GUID here is only the MD5 of the name, so the same name always gets the same 32 hex
        /// digits.
        /// </summary>
        static string Guid(string name) {
            using (MD5 md5 = MD5.Create()) {
                return BitConverter.ToString(md5.ComputeHash(Latin1.GetBytes(name))).Replace("-", "").ToLower();
            }
        }

        string Settings() {
            return string.Concat(settings.Select(s => s.Key + " \"" + s.Value + "\"\n"));
        }
    }
}
