// Stand-in for IISOle.IISMimeType, an entry of the IIS metabase's MIME map (the COM type library IISOle,
// Windows and IIS only). Only the members its caller (the External portal's DownloadHelper) reads.
namespace IISOle
{
    /// <summary>
    /// One entry of a MIME map: a file extension (with its leading dot) and its MIME type.
    /// </summary>
    public interface IISMimeType
    {
        string Extension { get; set; }
        string MimeType { get; set; }
    }
}
