// Stands in for the WebDav.Client library (namespace WebDav), which is not served here: the
// options of the COPY and MOVE requests.
namespace WebDav
{
    public class CopyParameters
    {
        /// <summary>Sent as the Overwrite header (T/F); the library's default is true.</summary>
        public bool Overwrite { get; set; } = true;
    }

    public class MoveParameters
    {
        /// <summary>Sent as the Overwrite header (T/F); the library's default is true.</summary>
        public bool Overwrite { get; set; } = true;
    }
}
