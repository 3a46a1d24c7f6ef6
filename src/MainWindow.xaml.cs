/*
 * Drives the main window's search. A button click hands the search text and the XML check box
 * state to Logik.Logik, then shows the returned text. It also shows the poster of the resulting
 * Film when it has one. LadeBild downloads an image from a URL into memory and puts it in the same
 * Bild control.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Anwendung
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MainWindow : System.Windows.Window
    {
        public MainWindow() : base()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Logik.Logik logik = new Logik.Logik();
            string suche = this.SucheText.Text;
            // IsChecked is a nullable bool, so comparing it with true treats an unset (null) check
            // box as false.
            string info = logik.GetInfo(suche, this.XML.IsChecked == true);
            this.TextErgebnis.Text = info;
            Logik.Film film = logik.GetObjekt();
            if (film.Poster != null)
            {
                // The Uri constructor throws if the poster string is not an absolute URI. If it is
                // valid, BitmapImage fetches the image from that address itself.
                Uri posterUri = new Uri(film.Poster);
                BitmapImage poster = new BitmapImage(posterUri);
                this.Bild.Source = poster;
            }
            else
            {
                // Clearing the source stops a poster from an earlier search from staying on
                // screen.
                this.Bild.Source = null;
            }
        }

        private void LadeBild(string url)
        {
            BitmapImage image = new BitmapImage();
            // The stream is copied in 100-byte chunks. A 250-byte image would typically take reads
            // of 100, 100 and 50 bytes, and a final read of 0 ends the loop.
            int bufferSize = 100;
            WebRequest request = WebRequest.Create(new Uri(url, UriKind.Absolute));
            // No timeout: GetResponse can block the UI thread indefinitely.
            request.Timeout = Timeout.Infinite;
            MemoryStream outputStream = new MemoryStream();
            using (WebResponse response = request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (BinaryReader reader = new BinaryReader(input))
            {
                byte[] buffer = new byte[bufferSize];
                for (int count = reader.Read(buffer, 0, bufferSize); count > 0; count = reader.Read(buffer, 0, bufferSize))
                {
                    outputStream.Write(buffer, 0, count);
                }
            }

            image.BeginInit();
            // After the writes the position sits at the end of the stream, so it has to be rewound
            // or the decoder would find no data.
            outputStream.Seek(0L, SeekOrigin.Begin);
            image.StreamSource = outputStream;
            image.EndInit();
            this.Bild.Source = image;
        }
    }
}
