// Replaces the Stream Deck client library (StreamDeckLib): the plugin's WebSocket connection to the Stream Deck
// application, written from ../shared/streamdeck-protocol.md. It registers the plugin, hands each key's events to
// that key's action instance, and sends the messages that change what a key shows.
using Microsoft.Extensions.Logging;
using StreamDeckLib.Messages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace StreamDeckLib
{
    public class ConnectionManager
    {
        private string port;
        private string pluginUUID;
        private string registerEvent;
        private string info;
        private ILogger logger;
        private ClientWebSocket socket = new ClientWebSocket();
        private SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
        private Dictionary<string, Type> actionTypes = new Dictionary<string, Type>();
        private Dictionary<string, BaseStreamDeckAction> actions = new Dictionary<string, BaseStreamDeckAction>();

        public static ConnectionManager Initialize(string[] args, ILoggerFactory loggerFactory)
        {
            ConnectionManager manager = new ConnectionManager { logger = loggerFactory.CreateLogger<ConnectionManager>() };
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "-port":
                        manager.port = args[i + 1];
                        break;
                    case "-pluginUUID":
                        manager.pluginUUID = args[i + 1];
                        break;
                    case "-registerEvent":
                        manager.registerEvent = args[i + 1];
                        break;
                    case "-info":
                        manager.info = args[i + 1];
                        break;
                }
            }
            return manager;
        }

        public ConnectionManager RegisterAllActions(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                ActionUuidAttribute attribute = type.GetCustomAttribute<ActionUuidAttribute>();
                if (attribute != null)
                {
                    actionTypes[attribute.Uuid] = type;
                }
            }
            return this;
        }

        public async Task StartAsync()
        {
            await socket.ConnectAsync(new Uri("ws://127.0.0.1:" + port), CancellationToken.None);
            await SendAsync(new { @event = registerEvent, uuid = pluginUUID }, registerEvent, pluginUUID, info);

            string message;
            while ((message = await ReceiveAsync()) != null)
            {
                StreamDeckEventPayload args = JsonSerializer.Deserialize<StreamDeckEventPayload>(message);
                try
                {
                    await DispatchAsync(args);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "{Event} {Context} failed", args.@event, args.context);
                }
            }
        }

        private async Task<string> ReceiveAsync()
        {
            byte[] buffer = new byte[16384];
            using (MemoryStream received = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        return null;
                    }
                    received.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                return Encoding.UTF8.GetString(received.ToArray());
            }
        }

        private async Task DispatchAsync(StreamDeckEventPayload args)
        {
            if (args.action == null || !actionTypes.ContainsKey(args.action))
            {
                return;
            }
            if (!actions.TryGetValue(args.context, out BaseStreamDeckAction action))
            {
                action = (BaseStreamDeckAction)Activator.CreateInstance(actionTypes[args.action]);
                action.Manager = this;
                actions[args.context] = action;
            }
            // Only willAppear, didReceiveSettings and keyUp reach an action in this stub. The
            // Stream Deck application also sends events such as keyDown and willDisappear, which
            // StreamDeckLib passes to handlers of those names but which are dropped here.
            switch (args.@event)
            {
                case "willAppear":
                    await action.OnWillAppear(args);
                    break;
                case "didReceiveSettings":
                    await action.OnDidReceiveSettings(args);
                    break;
                case "keyUp":
                    await action.OnKeyUp(args);
                    break;
            }
        }

        public Task SetTitleAsync(string context, string title)
        {
            return SendAsync(new { @event = "setTitle", context, payload = new { title, target = 0 } }, "setTitle", context, title);
        }

        public async Task SetImageAsync(string context, string imagePath)
        {
            string image = "data:image/png;base64," + Convert.ToBase64String(File.ReadAllBytes(imagePath));
            await SendAsync(new { @event = "setImage", context, payload = new { image, target = 0 } }, "setImage", context, imagePath);
        }

        public Task ShowAlertAsync(string context)
        {
            return SendAsync(new { @event = "showAlert", context }, "showAlert", context, "");
        }

        public Task ShowOkAsync(string context)
        {
            return SendAsync(new { @event = "showOk", context }, "showOk", context, "");
        }

        public Task LogMessageAsync(string context, string message)
        {
            return SendAsync(new { @event = "logMessage", payload = new { message } }, "logMessage", context, message);
        }

        private async Task SendAsync(object message, string name, string context, string detail)
        {
            byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(message);
            await sendLock.WaitAsync();
            try
            {
                logger.LogInformation("{Event} {Context} {Detail}", name, context, detail.Replace("\n", "\\n"));
                await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                sendLock.Release();
            }
        }
    }
}
