using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Remote_Server_Connection {
    /// <summary>
    /// The UDP connection to the game server: each query goes out as one datagram, and the
    /// datagrams of its reply are joined into one text.
    /// </summary>
    class Protocol {
        // One byte a character, so the "ÿÿÿÿ" in front of each query goes out as four 0xFF bytes.
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        string server_address;
        int server_port;

        // The address is resolved by each Query, so a bad one gives no reply rather than an error
        public Protocol(string address, int port) {
            this.server_address = address;
            this.server_port = port;
        }

        // Sends the query and returns the reply with its header, or null when nothing answers
        public string Query(string query) {
            try {
                using (UdpClient client = new UdpClient()) {
                    client.Connect(this.server_address, this.server_port);
                    byte[] data = Latin1.GetBytes(query);
                    client.Send(data, data.Length);

                    IPEndPoint from = null;
                    client.Client.ReceiveTimeout = 3000;
                    string reply = Latin1.GetString(client.Receive(ref from));

                    // A long reply comes as several datagrams, each starting with the same header
                    // line; those that follow within a short gap are appended without it.
                    client.Client.ReceiveTimeout = 200;
                    while (true) {
                        string part;
                        try {
                            part = Latin1.GetString(client.Receive(ref from));
                        } catch (SocketException) {
                            break;
                        }
                        reply += part.Substring(part.IndexOf('\n') + 1);
                    }
                    return reply;
                }
            } catch (SocketException) {
                return null;
            }
        }
    }
}
