// Stand-in for the OMDb web API, which can't be reached here: looks a title up in filme.json,
// answers in JSON or XML as the API does, and serves a blank placeholder poster where the entry names none.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Xml.Linq;

namespace Omdb
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8080/";
            Program.Starten(prefix);
            Console.WriteLine("OMDb-Stand-in hört auf " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Starten(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Thread thread = new Thread(() => Program.Bedienen(listener));
            thread.IsBackground = true;
            thread.Start();
        }

        private static void Bedienen(HttpListener listener)
        {
            JsonArray filme = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "filme.json"))).AsArray();
            byte[] poster = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "poster.png"));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest anfrage = context.Request;
                byte[] inhalt;
                if (anfrage.Url.AbsolutePath.StartsWith("/poster/"))
                {
                    inhalt = poster;
                    context.Response.ContentType = "image/png";
                }
                else
                {
                    // Only the t parameter is read here, and apikey, i and s are ignored, whereas
                    // OMDb refuses requests without a valid key and also answers lookups by IMDb
                    // id and title searches.
                    string titel = anfrage.QueryString["t"];
                    JsonNode film = filme.FirstOrDefault(f => string.Equals((string)f["Title"], titel, StringComparison.OrdinalIgnoreCase));
                    bool xml = anfrage.QueryString["r"] == "xml";
                    string antwort;
                    if (film == null)
                    {
                        antwort = xml
                            ? new XElement("root", new XAttribute("response", "False"), new XElement("error", "Movie not found!")).ToString()
                            : "{\"Response\":\"False\",\"Error\":\"Movie not found!\"}";
                    }
                    else
                    {
                        JsonObject treffer = film.DeepClone().AsObject();
                        treffer["Poster"] = (string)film["Poster"] ?? "http://" + anfrage.Url.Authority + "/poster/" + Uri.EscapeDataString((string)film["Title"]) + ".png";
                        if (xml)
                        {
                            antwort = new XElement("root", new XAttribute("response", "True"), new XElement("movie", treffer.Select(feld => new XAttribute(feld.Key.ToLowerInvariant(), (string)feld.Value)))).ToString();
                        }
                        else
                        {
                            treffer["Response"] = "True";
                            antwort = treffer.ToJsonString();
                        }
                    }
                    inhalt = Encoding.UTF8.GetBytes(antwort);
                    context.Response.ContentType = (xml ? "text/xml" : "application/json") + "; charset=utf-8";
                }
                context.Response.OutputStream.Write(inhalt, 0, inhalt.Length);
                context.Response.Close();
            }
        }
    }
}
