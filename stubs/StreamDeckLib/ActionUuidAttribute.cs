// Replaces the Stream Deck client library (StreamDeckLib): marks a class as the action with this UUID.
using System;

namespace StreamDeckLib
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionUuidAttribute : Attribute
    {
        public string Uuid { get; set; }
    }
}
