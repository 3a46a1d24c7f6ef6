using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Anwendung.Tests
{
    public class LogikTests
    {
        /// <summary>
        /// Base address of the stub, ending in a slash; the poster checks expect Poster to start
        /// with it.
        /// </summary>
        private static readonly string adresse;

        static LogikTests()
        {
            // Port 0 lets the operating system choose an unused port, which is read back and
            // released so the stub's HttpListener can bind it.
            TcpListener frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            LogikTests.adresse = "http://localhost:" + port + "/";
            Omdb.Program.Starten(LogikTests.adresse);
            Environment.SetEnvironmentVariable("OMDB_URL", LogikTests.adresse);
        }

        [Fact]
        public void SucheAlsJson()
        {
            Logik.Logik logik = new Logik.Logik();
            string info = logik.GetInfo("metropolis", false);
            Assert.Contains("Fritz Lang", info);
            Logik.Film film = logik.GetObjekt();
            Assert.StartsWith(LogikTests.adresse, film.Poster);
        }

        [Fact]
        public void SucheAlsXml()
        {
            Logik.Logik logik = new Logik.Logik();
            string info = logik.GetInfo("Das Boot", true);
            Assert.StartsWith("<root response=\"True\">", info);
            Assert.Contains("Wolfgang Petersen", info);
            Logik.Film film = logik.GetObjekt();
            Assert.StartsWith(LogikTests.adresse, film.Poster);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UnbekannterTitelHatKeinPoster(bool xml)
        {
            Logik.Logik logik = new Logik.Logik();
            string info = logik.GetInfo("Gibt es nicht", xml);
            Assert.Contains("Movie not found!", info);
            Assert.Null(logik.GetObjekt().Poster);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FilmOhnePosterHatKeinPoster(bool xml)
        {
            Logik.Logik logik = new Logik.Logik();
            string info = logik.GetInfo("Der Golem", xml);
            Assert.Contains("Paul Wegener", info);
            Assert.Null(logik.GetObjekt().Poster);
        }
    }
}
