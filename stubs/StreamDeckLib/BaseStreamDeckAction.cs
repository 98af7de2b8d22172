// Replaces the Stream Deck client library (StreamDeckLib): the base of an action; ConnectionManager keeps one instance per key.
using StreamDeckLib.Messages;
using System.Text.Json;
using System.Threading.Tasks;

namespace StreamDeckLib
{
    /// <summary>
    /// This stub's base has only three handlers, while StreamDeckLib's also has others, such as
    /// OnKeyDown and OnWillDisappear.
    /// </summary>
    public abstract class BaseStreamDeckAction
    {
        public ConnectionManager Manager { get; internal set; }

        public virtual Task OnKeyUp(StreamDeckEventPayload args)
        {
            return Task.CompletedTask;
        }

        public virtual Task OnWillAppear(StreamDeckEventPayload args)
        {
            return Task.CompletedTask;
        }

        public virtual Task OnDidReceiveSettings(StreamDeckEventPayload args)
        {
            return Task.CompletedTask;
        }
    }

    public abstract class BaseStreamDeckActionWithSettingsModel<T> : BaseStreamDeckAction
    {
        public T SettingsModel { get; private set; }

        public override Task OnWillAppear(StreamDeckEventPayload args)
        {
            SettingsModel = args.payload.settings.Deserialize<T>();
            return Task.CompletedTask;
        }

        public override Task OnDidReceiveSettings(StreamDeckEventPayload args)
        {
            SettingsModel = args.payload.settings.Deserialize<T>();
            return Task.CompletedTask;
        }
    }
}
