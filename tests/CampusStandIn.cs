using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace EvtaVik.Tests
{
    /// <summary>
    /// Starts stubs/campus.py on its own port and points the program's requests at it, as
    /// http_proxy does when the program runs by hand.
    /// </summary>
    public sealed class CampusStandIn : IDisposable
    {
        private readonly Process _process;

        public CampusStandIn()
        {
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/campus.py");
            _process = Process.Start(new ProcessStartInfo("python3", "\"" + stub + "\" 8951")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            _process.StandardOutput.ReadLine();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8951");
        }

        public void Dispose()
        {
            _process.Kill();
        }
    }

    [CollectionDefinition("Campus")]
    public class CampusCollection : ICollectionFixture<CampusStandIn>
    {
    }
}
