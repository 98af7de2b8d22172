// Replaces the Stream Deck client library (StreamDeckLib): one event that the Stream Deck application sends.
using System.Text.Json;

namespace StreamDeckLib.Messages
{
    public class StreamDeckEventPayload
    {
        public string action { get; set; }

        public string @event { get; set; }

        public string context { get; set; }

        public Payload payload { get; set; }

        public class Payload
        {
            public JsonElement settings { get; set; }
        }
    }
}
