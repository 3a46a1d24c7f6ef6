/*
 * Fetches a film's data by title from the OMDb web API and turns the answer into a Film. GetInfo
 * stores the raw answer and its format in fields, and GetObjekt later parses them, so GetInfo must
 * run first.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace Logik
{
    public class Logik
    {
        /// <summary>
        /// Raw answer of the last successful GetInfo call, read by GetObjekt together with the
        /// format in xml.
        /// </summary>
        private string antwort;
        private bool xml;

        public string GetInfo(string suche, bool xml)
        {
            string basis = Environment.GetEnvironmentVariable("OMDB_URL") ?? "http://www.omdbapi.com/";
            string schluessel = Environment.GetEnvironmentVariable("OMDB_APIKEY") ?? "";
            // Title and key are escaped, so "Up & Away" becomes "Up%20%26%20Away" and cannot split
            // the query.
            string adresse = basis + "?t=" + Uri.EscapeDataString(suche) + "&r=" + (xml ? "xml" : "json") + "&apikey=" + Uri.EscapeDataString(schluessel);
            using (WebClient client = new WebClient())
            {
                // Under .NET Framework the default would be the system's ANSI code page.
                client.Encoding = Encoding.UTF8;
                this.antwort = client.DownloadString(adresse);
            }
            // Set only after the download succeeds, so a failed call keeps the earlier answer and
            // format paired.
            this.xml = xml;
            return this.antwort;
        }

        public Film GetObjekt()
        {
            Film film;
            if (this.xml)
            {
                // In XML mode only the poster attribute of the root's movie element is read;
                // without that element movie is null and Poster stays null.
                XElement movie = XDocument.Parse(this.antwort).Root.Element("movie");
                film = new Film { Poster = (string)movie?.Attribute("poster") };
            }
            else
            {
                film = JsonConvert.DeserializeObject<Film>(this.antwort);
            }
            // The API answers "N/A" for a film without a poster; the window shows none only for null.
            if (film.Poster == "N/A")
            {
                film.Poster = null;
            }
            return film;
        }
    }
}
