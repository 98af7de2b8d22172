/*
 * Starts the Stream Deck plugin: it builds configuration from the command-line arguments,
 * registers the actions found in this assembly, then runs the connection.
 */
namespace GalveRia
{
    using StreamDeckLib;
    using StreamDeckLib.Config;
    using System.Threading.Tasks;

    class Program
    {
        static async Task Main(string[] args)
        {
            // The configuration is disposed only after the StartAsync task completes, so its
            // logger factory outlives the connection.
            using (var config = ConfigurationBuilder.BuildDefaultConfiguration(args))
            {
                await ConnectionManager.Initialize(args, config.LoggerFactory)
                                            .RegisterAllActions(typeof(Program).Assembly)
                                            .StartAsync();
                                            
            }
        }
    }
}
