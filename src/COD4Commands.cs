using System;
using System.Threading;
using System.Data;
using System.Collections;

namespace Remote_Server_Connection
{
    class COD4Commands
    {
        /// <summary>
        /// Holds the command text for the worker thread to read; RunQuery sets it before starting
        /// the thread and clears it to "" afterwards.
        /// </summary>
        private string ServerCommand = "";
        /// <summary>
        /// Receives the reply written by RunASingleQuery; RunQuery reads it once the worker threads
        /// finish, then resets it to "".
        /// </summary>
        private string ServerResponse = "";
        private Protocol server_protocol;
        private string rconpassword;
        private ServerComms GameServer;
        /// <summary>
        /// Busy flag that RunASingleQuery spins on, so that only one GameServer.Query runs at a
        /// time through this flag.
        /// </summary>
        private bool query_in_progress = false;

        /// <summary>
        /// Every command from this instance goes through the single ServerComms built here from the
        /// protocol and rcon password.
        /// </summary>
        public COD4Commands(Protocol server, string rcon_password)
        {
            server_protocol = server;
            rconpassword = rcon_password;
            GameServer = new ServerComms(server_protocol, rconpassword);
        }
        public string SendServerMessage(string message)
        {
            string result = RunQuery("rcon say " + message);
            return result;
        }
        public string GetRotation()
        {
            string result = RunQuery("rcon sv_maprotation");
            return result;

        }
        public string SetRotation(string rotation)
        {
            string result = RunQuery("rcon set sv_maprotation " + rotation);
            return result;

        }
        public string LoadMap(string map_filename)
        {
            string result = RunQuery("rcon map " + map_filename);
            return result;
        }
        /// <summary>
        /// The reply to setting g_gametype is discarded; only the map_restart reply is returned,
        /// because the new game type needs a restart to apply.
        /// </summary>
        public string SetGameType(string gametype)
        {
            RunQuery("rcon g_gametype " + gametype);
            string result = RunQuery("rcon map_restart");
            return result;
        }
        /// <summary>
        /// Returns null when the status reply is null; otherwise returns a table with one row per
        /// player line that parses.
        /// </summary>
        public DataTable GetPlayers()
        {
            string resultString = RunQuery("rcon status");
            DataTable result = StatusToDataTable(resultString);
            return result;
        }
        /// <summary>
        /// Turns the text of an rcon status reply into rows of seven text columns; lines that don't
        /// split into at least seven fields are skipped.
        /// </summary>
        private DataTable StatusToDataTable(string status)
        {
            if (status == null)
            {
                return null;
            }
            DataTable results = new DataTable();
            results.Columns.Add("Num");
            results.Columns.Add("Score");
            results.Columns.Add("Ping");
            results.Columns.Add("GUID");
            results.Columns.Add("Name");
            results.Columns.Add("LastMsg");
            results.Columns.Add("Address");

            string[] lines;         // lines of rcon status commands
            ArrayList pieces;       // each line is broken into 'fields'

            // Drops the first three characters of the reply, then splits it into lines on '\n'.
            lines = status.Substring(3).Split('\n');

            pieces = new ArrayList();

            char[] delimit = new char[] { '\t', ' ', '\0' };

            pieces.Clear();
            // Starts at index 4, so the first four lines after the split are skipped and never
            // parsed as players.
            for (int i = 4; i < lines.GetLength(0); i++)
            {
                string tmpLine = lines[i];
                if (tmpLine == "")      // stop at the first blank line
                {
                    break;
                }

                // Don't take the address components after the last ':', as a name may hold one
                // If there is no ':', drop the last 21 characters instead
                int address_end = tmpLine.LastIndexOf(':');
                // A ':' at index 0 is treated the same as no ':' at all.
                if (address_end <= 0)
                {
                    address_end = tmpLine.Length - 21;
                }
                tmpLine = tmpLine.Substring(0, address_end);

                // Characters allowed as delimiters can appear consecutively
                string[] parts = tmpLine.Split(delimit);

                foreach (string s in parts)
                {
                    if (s != "")
                    {
                        pieces.Add(s);
                    }
                }

                while (pieces.Count > 7)
                {
                    string tmp;
                    tmp = pieces[4].ToString();
                    tmp += pieces[5].ToString();
                    pieces[4] = tmp;
                    pieces.RemoveAt(5);
                }
                // Lines with fewer than seven fields never reach this branch, so they add no row.
                if (pieces.Count == 7)
                {
                    DataRow drNew = results.NewRow();

                    drNew["Num"] = pieces[0].ToString();
                    drNew["Score"] = pieces[1].ToString();
                    drNew["Ping"] = pieces[2].ToString();
                    drNew["GUID"] = pieces[3].ToString();
                    drNew["Name"] = pieces[4].ToString();
                    drNew["LastMsg"] = pieces[5].ToString();
                    drNew["Address"] = pieces[6].ToString();
                    results.Rows.Add(drNew);
                }

                // Resets the shared list so the next line starts with no fields.
                pieces.Clear();
            }
            return results;
        }

        /// <summary>
        /// Removes double quotes, carriage returns and newlines, so a player name can't end the
        /// quoted say text early or break it across lines; null passes through unchanged.
        /// </summary>
        private static string StripQuotes(string text)
        {
            if (text == null)
            {
                return text;
            }
            return text.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// Announces the player with a say command, whose reply is discarded, then returns the
        /// reply to the kick by slot; the name is used only in the message.
        /// </summary>
        public string KickPlayer(string slot, string name)
        {
            string message = "Everyone say goodbye to " + StripQuotes(name) + "....";

            RunQuery("rcon say \"" + message + "\"");
            string result = RunQuery("rcon clientkick " + slot);
            return result;
        }
        /// <summary>
        /// Same order as KickPlayer: announce first, then return the reply to tempbanclient for the
        /// slot.
        /// </summary>
        public string TempBanPlayer(string slot, string name)
        {
            string message = "Everyone say goodbye to " + StripQuotes(name) + " who has earnt themselves a Temporary Ban....";
            RunQuery("rcon say \"" + message + "\"");
            string result = RunQuery("rcon tempbanclient " + slot);
            return result;
        }
        /// <summary>
        /// Same order as KickPlayer: announce first, then return the reply to banclient for the
        /// slot.
        /// </summary>
        public string BanPlayer(string slot, string name)
        {
            string message = "Everyone say goodbye to " + StripQuotes(name) + " who has earnt themselves a Ban....";
            RunQuery("rcon say \"" + message + "\"");
            string result = RunQuery("rcon banclient " + slot);
            return result;
        }
        public string SendPrivateMessage(string id, string message)
        {
            string result = RunQuery("rcon tell " + id + " \"" + message + "\"");
            return result;
        }
        public void SetServerName(string servername)
        {
            RunQuery("rcon sv_hostname \"" + servername + "\"");
        }
        public void SetPassword(string password)
        {
            RunQuery("rcon g_password \"" + password + "\"");
        }
        /// <summary>
        /// Maps true to "1" and false to "0", because the server setting takes a numeric flag; the
        /// reply is ignored.
        /// </summary>
        public void SetKillCam(bool on)
        {
            string status = "";
            if (on == true)
            {
                status = "1";
            }
            else
            {
                status = "0";
            }
            RunQuery("rcon scr_game_allowkillcam " + status);
        }
        /// <summary>
        /// Sends 1 or 0 to scr_team_fftype; the reply is ignored.
        /// </summary>
        public void SetFriendlyFire(bool on)
        {
            string status = "";
        
            if (on == true)
            {
                status = "1";
            }
            else
            {
                status = "0";
            }
            RunQuery("rcon scr_team_fftype " + status);
        }
        /// <summary>
        /// Sends 1 or 0 to scr_hardcore; the reply is ignored.
        /// </summary>
        public void SetHardcoreMode(bool on)
        {
            string status = "";
            if (on == true)
            {
                status = "1";
            }
            else
            {
                status = "0";
            }
            RunQuery("rcon scr_hardcore " + status);
        }
        /// <summary>
        /// Sends 1 or 0 to scr_oldschool; the reply is ignored.
        /// </summary>
        public void SetOldSchoolMode(bool on)
        {
            string status = "";
            if (on == true)
            {
                status = "1";
            }
            else
            {
                status = "0";
            }
            RunQuery("rcon scr_oldschool " + status);
        }
        public string RotateMap()
        {
            string result = RunQuery("rcon map_rotate");
            return result;
        }
        public string RestartMap()
        {
            string result = RunQuery("rcon fast_restart");
            return result;
        }

        public string ReloadMap()
        {
            string result = RunQuery("rcon map_restart");
            return result;
        }
        public string GetSystemInformation()
        {
            string result = RunQuery("rcon systeminfo");
            return result;
        }
        public string GetServerInformation()
        {
            string result = RunQuery("rcon serverinfo");
            return result;
        }
        public string GetMemoryInformation()
        {
            string result = RunQuery("rcon meminfo");
            return result;
        }
        public string GetCommandList()
        {
            string result = RunQuery("rcon cmdlist");
            return result;
        }
        public string GetDVARList()
        {
            string result = RunQuery("rcon dvarlist");
            return result;
        }
        public string GetRconServerStatus()
        {
            string result = RunQuery("rcon status");
            return result;
        }
        /// <summary>
        /// Unlike the other queries, this one carries no "rcon" prefix.
        /// </summary>
        public string GetStatus()
        {
            string result = RunQuery("getstatus");
            return result;
        }

        /// <summary>
        /// The command is sent exactly as given, so the caller must add "rcon " for rcon commands.
        /// </summary>
        public string SendCustomCommand(string command)
        {
            string result = RunQuery(command);
            return result;
        }
        /// <summary>
        /// Blocks the caller until the reply arrives: it hands the command over through the shared
        /// field, runs it on a worker thread, and polls Join every millisecond until that thread
        /// ends. It then clears both shared fields so that the next call starts empty.
        /// </summary>
        private string RunQuery(string command)
        {
            ServerCommand = command;
            Thread newThread = new Thread(new ThreadStart(StartQueryThread));
            newThread.Start();
            do
            {
            } while (!newThread.Join(1));

            // The reply is copied before the field is reset; otherwise this method would return
            // the cleared "".
            string m = ServerResponse;
            ServerResponse = "";
            ServerCommand = "";
            return m;
        }
        /// <summary>
        /// Starts a second thread for the query and waits for it the same way, so RunQuery returns
        /// only after the query has finished.
        /// </summary>
        private void StartQueryThread()
        {
            Thread newThread = new Thread(new ThreadStart(RunASingleQuery));
            newThread.Start();
            do
            {
            } while (!newThread.Join(1)) ;
                
        }
        private void RunASingleQuery()
        {
            // Spins until no other query holds the flag, then claims it; the response field is
            // written while the flag is still held.
            do { } while (query_in_progress == true);
            query_in_progress = true;
            ServerResponse = GameServer.Query(ServerCommand);
            query_in_progress = false;
        }
    }
}
