// Replaces the Stream Deck client library (StreamDeckLib): the plugin's default configuration, a console logger.
using Microsoft.Extensions.Logging;
using System;

namespace StreamDeckLib.Config
{
    public static class ConfigurationBuilder
    {
        public static Configuration BuildDefaultConfiguration(string[] args)
        {
            return new Configuration(Microsoft.Extensions.Logging.LoggerFactory.Create(builder => builder.AddSimpleConsole(options => options.SingleLine = true)));
        }
    }

    public class Configuration : IDisposable
    {
        public Configuration(ILoggerFactory loggerFactory)
        {
            LoggerFactory = loggerFactory;
        }

        public ILoggerFactory LoggerFactory { get; }

        public void Dispose()
        {
            LoggerFactory.Dispose();
        }
    }
}
