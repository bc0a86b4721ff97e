/*
 * The constructor returns only once the server accepts TCP connections, so every test in the
 * collection finds it running; Dispose ends it after the collection is done.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace TrackMania.Tests
{
    /**
     * Starts the web services stand-in (stubs/TrackManiaWs) with its data.json on a free 127.0.0.1 port,
     * and points the library at it through TRACKMANIA_API_URL.
     **/
    public class StandIn : IDisposable
    {
        public const String Username = "api|demo";
        public const String Password = "secret";

        private readonly Process process;

        public StandIn()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            String root = AppContext.BaseDirectory;
            // Walks up from the test binaries' folder to the first ancestor that holds a stubs
            // folder.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(root));
            String stub = Path.Combine(root, "stubs", "TrackManiaWs");

            ProcessStartInfo start = new ProcessStartInfo("dotnet", $"run --project \"{stub}\" -- --urls http://127.0.0.1:{port} --data \"{Path.Combine(stub, "data.json")}\"");
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.BeginOutputReadLine();
            Environment.SetEnvironmentVariable("TRACKMANIA_API_URL", "http://127.0.0.1:" + port);

            // Retries every 200 ms until a connection succeeds; once tries reach 600 (about two
            // minutes) or the process has exited, the filter lets the SocketException escape and
            // the fixture fails.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException) when (tries < 600 && !process.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            // Killing the whole tree also ends the server that dotnet run starts as a child
            // process.
            process.Kill(true);
        }
    }

    [CollectionDefinition("web services")]
    public class WebServices : ICollectionFixture<StandIn>
    {
    }
}
