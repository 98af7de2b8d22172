// A plain stand-in for the panel control software (it commands the video switcher), which does not run here.
// It listens on 127.0.0.1:9999, the address and port that the plugin names, prints each NUL-ended message that the
// plugin sends, and answers the plugin's <VERSION> message and each PING command (<COMMAND ID='71'>...) with the
// state file's current content and a NUL, so that editing the file changes what the keys show by the next ping.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace PanelServer
{
    class Program
    {
        static async Task Main(string[] args)
        {
            string stateFile = args[0];
            TcpListener listener = new TcpListener(IPAddress.Loopback, 9999);
            listener.Start();
            Console.WriteLine("panel stand-in listening on 127.0.0.1:9999, state from " + stateFile);
            while (true)
            {
                Socket client = await listener.AcceptSocketAsync();
                _ = Serve(client, stateFile);
            }
        }

        private static async Task Serve(Socket client, string stateFile)
        {
            byte[] buffer = new byte[16384];
            string pending = "";
            int count;
            while ((count = await client.ReceiveAsync(buffer, SocketFlags.None)) > 0)
            {
                pending += Encoding.ASCII.GetString(buffer, 0, count);
                for (int end; (end = pending.IndexOf('\0')) >= 0; pending = pending.Substring(end + 1))
                {
                    string message = pending.Substring(0, end);
                    Console.WriteLine(message);
                    if (message.StartsWith("<VERSION>") || message.StartsWith("<COMMAND ID='71'>"))
                    {
                        // The panel software sends its state as one line of XML: no white space after the last tag.
                        await client.SendAsync(Encoding.ASCII.GetBytes(File.ReadAllText(stateFile).Trim() + "\0"), SocketFlags.None);
                    }
                }
            }
            Console.WriteLine("plugin disconnected");
        }
    }
}
