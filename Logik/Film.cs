/*
 * Carries one film's poster address as a settable string.
 */
namespace Logik
{
    public class Film
    {
        public string Poster { get; set; }
    }
}
