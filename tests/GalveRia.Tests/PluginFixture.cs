using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace GalveRia.Tests
{
    /// <summary>
    /// A collection fixture is built once for every test class in the "Plugin" collection, so one
    /// plugin and one pair of listeners serve all tests, and xUnit runs the tests of one collection
    /// one after another.
    /// </summary>
    [CollectionDefinition("Plugin")]
    public class PluginCollection : ICollectionFixture<PluginFixture>
    {
    }

    // Starts the plugin's own entry point once, against a Stream Deck host (a WebSocket listener on 127.0.0.1)
    // and a panel (a TcpListener on 127.0.0.1:9999), and records what the plugin sends to each.
    public class PluginFixture : IDisposable
    {
        public const string PluginUuid = "PLUGIN-UNDER-TEST";
        /// <summary>
        /// The id the tests pass to PanelSocketClientFactory to reach the plugin's panel client.
        /// </summary>
        public const string SocketId = "00000000-0000-0000-0000-123456789100";

        private readonly HttpListener host = new HttpListener();
        private readonly WebSocket socket;
        private readonly Task main;
        private readonly List<JsonElement> received = new List<JsonElement>();
        /// <summary>
        /// Fixed port: the fixture waits for the plugin to connect here, so nothing else on this
        /// machine may hold 9999 while the tests run.
        /// </summary>
        private readonly TcpListener panel = new TcpListener(IPAddress.Loopback, 9999);
        private readonly List<string> panelReceived = new List<string>();
        private Socket panelConnection;
        private readonly Dictionary<string, string> colours;

        public JsonElement Registration { get; }

        public PluginFixture()
        {
            string[] names = { "Grey", "Red", "Green", "Orange", "Blue" };
            // Maps each PNG under images, as the plugin sends it in a data URI, to the first of
            // names that its file name contains. Files with the same bytes are grouped so that
            // ToDictionary does not meet a duplicate key. A file whose name holds none of the
            // names makes First throw.
            colours = Directory.GetFiles("images", "*.png", SearchOption.AllDirectories)
                .GroupBy(path => Convert.ToBase64String(File.ReadAllBytes(path)))
                .ToDictionary(g => "data:image/png;base64," + g.Key, g => names.First(name => Path.GetFileName(g.First()).Contains(name)));

            StartPanel();
            // Binding to port 0 lets the system pick a free port, which is released again for the
            // listener; another process could take it in between.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            host.Prefixes.Add("http://127.0.0.1:" + port + "/");
            host.Start();

            string[] args = { "-port", port.ToString(), "-pluginUUID", PluginUuid, "-registerEvent", "registerPlugin", "-info", "{}" };
            // Main blocks in its receive loop until the host closes, so it runs on a pool thread.
            main = Task.Run(() => typeof(GalveRiaPluginAction).Assembly.EntryPoint.Invoke(null, new object[] { args }));
            // Blocks until the plugin connects. Its first message, the registration, is read here
            // before ReceiveLoop starts, so it never enters received.
            socket = host.GetContextAsync().Result.AcceptWebSocketAsync(null).Result.WebSocket;
            Registration = ReceiveAsync().Result;
            _ = ReceiveLoop();

            // The plugin connects to the panel only after a key has appeared. This starts it with
            // the "fixture" key, which Appear later presses to learn when the plugin has caught
            // up.
            int panelMark = PanelMark();
            Send("willAppear", "fixture", (int)Commands.DO_CUT, "0");
            WaitForPanel(panelMark, "<VERSION>streamdeck</VERSION>");
        }

        private async Task<JsonElement> ReceiveAsync()
        {
            // A whole message must fit in this 1 MiB buffer.
            byte[] buffer = new byte[1 << 20];
            int count = 0;
            WebSocketReceiveResult result;
            do
            {
                result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer, count, buffer.Length - count), CancellationToken.None);
                count += result.Count;
            }
            while (!result.EndOfMessage);
            // On Close this returns default, whose ValueKind is Undefined, and that ends
            // ReceiveLoop. Clone keeps the element valid after its JsonDocument is gone.
            return result.MessageType == WebSocketMessageType.Close ? default : JsonDocument.Parse(buffer.AsMemory(0, count)).RootElement.Clone();
        }

        private async Task ReceiveLoop()
        {
            JsonElement message;
            while ((message = await ReceiveAsync()).ValueKind != JsonValueKind.Undefined)
            {
                lock (received)
                {
                    received.Add(message);
                }
            }
        }

        // Sends an event for a key with its settings; returns the mark to wait from.
        public int Send(string evt, string key, int type, string value)
        {
            // The mark is taken before sending, so every reply to this event is at or after it.
            int mark = Mark();
            string json = JsonSerializer.Serialize(new
            {
                action = "com.norvotia.panelbutton.sdPlugin.DefaultPluginAction",
                @event = evt,
                context = key,
                device = "DEVICE",
                payload = new { settings = new { ButtonType = type, ButtonValue = value } }
            });
            socket.SendAsync(Encoding.UTF8.GetBytes(json), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            return mark;
        }

        // A key appears; returns the mark from before it. With the panel connected, it then waits until the plugin has
        // handled the appearance (it handles events in order, and a press of the fixture's key reaches the panel), so
        // that the key is not drawn on two threads at once when a test sends the panel's state next.
        public int Appear(string key, Commands command, string value)
        {
            int mark = Send("willAppear", key, (int)command, value);
            int panelMark = PanelMark();
            Send("keyUp", "fixture", (int)Commands.DO_CUT, "0");
            // The text that the fixture key's DO_CUT press with value 0 reaches the panel as.
            WaitForPanel(panelMark, "<COMMAND ID='30'>0</COMMAND>");
            return mark;
        }

        public int Mark()
        {
            lock (received)
            {
                return received.Count;
            }
        }

        // The messages for a key (any key when null) of one event (any event when null), from a mark on.
        public List<JsonElement> Messages(int from, string evt, string key)
        {
            lock (received)
            {
                // Every message must have "event", or GetProperty throws. When a key is given,
                // messages without a context, such as logMessage, are left out.
                return received.Skip(from).Where(m => (evt == null || m.GetProperty("event").GetString() == evt)
                    && (key == null || (m.TryGetProperty("context", out JsonElement c) && c.GetString() == key))).ToList();
            }
        }

        // Waits for the first such message that matches.
        public JsonElement WaitFor(int from, string evt, string key, Func<JsonElement, bool> match = null, int timeout = 5000)
        {
            // Polls every 20 ms until timeout milliseconds have passed.
            for (DateTime end = DateTime.Now.AddMilliseconds(timeout); DateTime.Now < end; Thread.Sleep(20))
            {
                foreach (JsonElement message in Messages(from, evt, key))
                {
                    if (match == null || match(message))
                    {
                        return message;
                    }
                }
            }
            throw new TimeoutException(evt + " for " + key + " not seen; last: " + string.Join(" | ", Messages(from, evt, key).Select(Describe)));
        }

        public string Title(JsonElement message)
        {
            return message.GetProperty("payload").GetProperty("title").GetString();
        }

        public string Colour(JsonElement message)
        {
            // Throws KeyNotFoundException for an image that is none of the files under images.
            return colours[message.GetProperty("payload").GetProperty("image").GetString()];
        }

        private string Describe(JsonElement message)
        {
            return message.GetProperty("event").GetString() == "setImage" ? Colour(message) : message.ToString();
        }

        public JsonElement WaitForTitle(int from, string key, string title)
        {
            return WaitFor(from, "setTitle", key, m => Title(m) == title);
        }

        public JsonElement WaitForColour(int from, string key, string colour)
        {
            return WaitFor(from, "setImage", key, m => Colour(m) == colour);
        }

        public void StartPanel()
        {
            panel.Start();
            _ = AcceptPanel();
        }

        private async Task AcceptPanel()
        {
            while (true)
            {
                Socket connection = await panel.AcceptSocketAsync();
                // Only the latest connection is used by SendPanelRaw; readers of earlier
                // connections keep running.
                panelConnection = connection;
                _ = ReadPanel(connection);
            }
        }

        private async Task ReadPanel(Socket connection)
        {
            byte[] buffer = new byte[16384];
            string pending = "";
            int count;
            while ((count = await connection.ReceiveAsync(buffer, SocketFlags.None)) > 0)
            {
                pending += Encoding.ASCII.GetString(buffer, 0, count);
                // Splits on NUL and keeps the text after the last NUL until the next read: "a\0b"
                // records "a" and leaves "b" pending. Two NULs in a row record "".
                for (int end; (end = pending.IndexOf('\0')) >= 0; pending = pending.Substring(end + 1))
                {
                    lock (panelReceived)
                    {
                        panelReceived.Add(pending.Substring(0, end));
                    }
                }
            }
        }

        public int PanelMark()
        {
            lock (panelReceived)
            {
                return panelReceived.Count;
            }
        }

        public List<string> PanelMessages(int from)
        {
            lock (panelReceived)
            {
                return panelReceived.Skip(from).ToList();
            }
        }

        // Waits for a NUL-ended message from the plugin to the panel; returns its position.
        public int WaitForPanel(int from, string message, int timeout = 5000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(timeout); DateTime.Now < end; Thread.Sleep(20))
            {
                int index = PanelMessages(from).IndexOf(message);
                if (index >= 0)
                {
                    // Returns an absolute position, so PanelMessages(result) starts at the match.
                    return from + index;
                }
            }
            throw new TimeoutException(message + " not seen by the panel; seen: " + string.Join(" | ", PanelMessages(from)));
        }

        // Sends the panel's text as it is; the panel software ends each message with a NUL.
        public void SendPanelRaw(string text)
        {
            panelConnection.Send(Encoding.ASCII.GetBytes(text));
        }

        public void SendPanel(string xml)
        {
            SendPanelRaw(xml + "\0");
        }

        // Closes the panel side and drops the plugin's connection, then waits for the plugin's next
        // reconnection attempt (its timer alerts every key), so that the next one is a timer period away.
        public void DisconnectPanel()
        {
            // The listener is stopped first, so the plugin's reconnection attempts fail until
            // StartPanel.
            panel.Stop();
            int mark = Mark();
            PanelSocketClientFactory.Instance.DestroySocket(SocketId);
            WaitFor(mark, "showAlert", "fixture");
            Thread.Sleep(300);
        }

        public void Dispose()
        {
            // Closing our side makes the plugin's ReceiveAsync return null, so its loop and Main
            // end; Main is waited for at most 5 s.
            socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait();
            main.Wait(5000);
            panel.Stop();
            host.Stop();
        }
    }
}
