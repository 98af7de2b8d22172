// A plain stand-in for Elgato's Stream Deck application (the host that starts the plugin), which does not run here.
// It starts the plugin in a folder as the application does (../shared/streamdeck-protocol.md), then takes key events
// on standard input:
//   appear KEY TYPE VALUE    willAppear for KEY with settings {"ButtonType": TYPE, "ButtonValue": "VALUE"}
//   settings KEY TYPE VALUE  didReceiveSettings with new settings, kept for KEY
//   keyup KEY                keyUp with KEY's settings
//   quit (or end of input)   closes the socket; the plugin ends
// It prints what changes on each key and each log line, and writes each key's latest image to keys/KEY.png.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace StreamDeckApp
{
    /// <summary>
    /// Launches the manifest's CodePath with registration arguments and accepts its WebSocket, then
    /// turns console commands into events while ReceiveLoop prints and saves replies; every event
    /// uses the first manifest action's UUID, unlike the Stream Deck application, which serves each
    /// declared action.
    /// </summary>
    class Program
    {
        private static WebSocket socket;
        private static Dictionary<string, string> titles = new Dictionary<string, string>();
        private static Dictionary<string, string> images = new Dictionary<string, string>();

        static async Task Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]);
            JsonElement manifest = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "manifest.json"))).RootElement;
            string actionUuid = manifest.GetProperty("Actions")[0].GetProperty("UUID").GetString();

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();

            string pluginUuid = Guid.NewGuid().ToString("N").ToUpperInvariant();
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(folder, manifest.GetProperty("CodePath").GetString())) { WorkingDirectory = folder };
            // The info argument lists no devices and a fixed version, unlike the Stream Deck
            // application, which reports its own version and connected devices.
            foreach (string arg in new[] { "-port", port.ToString(), "-pluginUUID", pluginUuid, "-registerEvent", "registerPlugin", "-info", "{\"application\":{\"version\":\"4.1\"},\"devices\":[]}" })
            {
                start.ArgumentList.Add(arg);
            }
            Process plugin = Process.Start(start);

            socket = (await (await listener.GetContextAsync()).AcceptWebSocketAsync(null)).WebSocket;
            JsonElement registration = await ReceiveAsync();
            Console.WriteLine("registered: " + registration.GetProperty("event").GetString() + " " + registration.GetProperty("uuid").GetString());
            Task receiving = ReceiveLoop();

            Dictionary<string, object> settings = new Dictionary<string, object>();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 4 && (words[0] == "appear" || words[0] == "settings"))
                {
                    settings[words[1]] = new { ButtonType = int.Parse(words[2]), ButtonValue = words[3] };
                    await SendAsync(actionUuid, words[0] == "appear" ? "willAppear" : "didReceiveSettings", words[1], settings[words[1]]);
                }
                else if (words.Length == 2 && words[0] == "keyup")
                {
                    // Only keyUp is sent, with no keyDown before it and only settings in the
                    // payload, unlike the Stream Deck application, which also sends coordinates
                    // and state.
                    await SendAsync(actionUuid, "keyUp", words[1], settings.GetValueOrDefault(words[1], new { }));
                }
                else if (words.Length > 0)
                {
                    Console.WriteLine("usage: appear KEY TYPE VALUE | settings KEY TYPE VALUE | keyup KEY | quit");
                }
            }

            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
            await receiving;
            plugin.WaitForExit();
            Console.WriteLine("plugin ended");
        }

        private static Task SendAsync(string actionUuid, string evt, string key, object settings)
        {
            string json = JsonSerializer.Serialize(new { action = actionUuid, @event = evt, context = key, device = "STANDIN", payload = new { settings } });
            return socket.SendAsync(Encoding.UTF8.GetBytes(json), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        private static async Task<JsonElement> ReceiveAsync()
        {
            using (MemoryStream message = new MemoryStream())
            {
                byte[] buffer = new byte[16384];
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    message.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                return result.MessageType == WebSocketMessageType.Close ? default : JsonDocument.Parse(message.ToArray()).RootElement.Clone();
            }
        }

        private static async Task ReceiveLoop()
        {
            JsonElement message;
            while ((message = await ReceiveAsync()).ValueKind != JsonValueKind.Undefined)
            {
                string evt = message.GetProperty("event").GetString();
                string key = message.TryGetProperty("context", out JsonElement context) ? context.GetString() : "";
                // Other events, such as setSettings or setState, are ignored here, unlike the
                // Stream Deck application, which acts on them.
                switch (evt)
                {
                    case "setTitle":
                        string title = message.GetProperty("payload").GetProperty("title").GetString();
                        if (titles.GetValueOrDefault(key) != title)
                        {
                            titles[key] = title;
                            Console.WriteLine("setTitle " + key + ": " + title.Replace("\n", "\\n"));
                        }
                        break;
                    case "setImage":
                        string image = message.GetProperty("payload").GetProperty("image").GetString();
                        if (images.GetValueOrDefault(key) != image)
                        {
                            images[key] = image;
                            byte[] png = Convert.FromBase64String(image.Substring(image.IndexOf(',') + 1));
                            Directory.CreateDirectory("keys");
                            File.WriteAllBytes(Path.Combine("keys", key + ".png"), png);
                            Console.WriteLine("setImage " + key + ": " + png.Length + " bytes, keys/" + key + ".png");
                        }
                        break;
                    case "showAlert":
                    case "showOk":
                        Console.WriteLine(evt + " " + key);
                        break;
                    case "logMessage":
                        Console.WriteLine("logMessage: " + message.GetProperty("payload").GetProperty("message").GetString());
                        break;
                }
            }
        }
    }
}
