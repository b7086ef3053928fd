using System;
using System.Net.Sockets;
using System.Threading;

namespace Remote_Server_Connection {
    /// <summary>
    /// Sends console commands through a Protocol connection, adding the stored console password to
    /// any command that contains "rcon ".
    /// </summary>
    class ServerComms {
        // Variables
        string GLOBAL_QUERY;
        string GLOBAL_RESPONSE;
        Protocol ConnectedServer;
        string rcon_password;
        bool query_in_progress;

        // Sets up the Query Server
        public ServerComms(Protocol server, string password) {
            this.ConnectedServer = server;
            this.rcon_password = password;
        }

        // Query the Server
        public string ServerQuery(string command) {
            string result = "";
            // The command and its reply pass to the worker thread through these fields.
            this.GLOBAL_QUERY = command;
            this.GLOBAL_RESPONSE = "";

            // Run the command on its own thread so we can wait for response
            Thread runner_thread = new Thread(new ThreadStart(servercomm_thread_runner));
            runner_thread.Start();
            while(!runner_thread.Join(1));

            // Both worker threads have finished by now, so this holds the reply to this command.
            result = GLOBAL_RESPONSE;
            return result;
        }

        // Run the server Command
        private void servercomm_thread_runner() {
            Thread query_thread = new Thread(new ThreadStart(this.servercomm));
            query_thread.Start();
            while(!query_thread.Join(1));
        }

        // Query the connected server
        private void servercomm() {
            while(query_in_progress == true); //wait untill not in use
            //lock in use
            query_in_progress = true;

            //Query the Server
            this.GLOBAL_RESPONSE = this.Query(this.GLOBAL_QUERY);

            //unlock in use
            query_in_progress = false;
        }

        // Builds and Runs the query
        public string Query(string query) {
            string query_string = "";

            // The first "rcon " is cut out and "rcon" plus the quoted password is put at the
            // front, so with password pw, "rcon status" is sent as the prefix, then rcon "pw"
            // status and a newline. Any other command goes as it is.
            if(query.Contains("rcon ")) {
                string password_prefix = "rcon \"" + this.rcon_password + "\" ";
                string command = query.Remove(query.IndexOf("rcon "), 5);
                query_string = "ÿÿÿÿ";
                query_string += password_prefix;
                query_string += command;
                query_string += "\n";
            } else {
                // Both branches send the same four-character prefix and end with a newline.
                query_string = "ÿÿÿÿ";
                query_string += query;
                query_string += "\n";
            }
            return this.ConnectedServer.Query(query_string);
        }
    }
}
