namespace Jalvetia.Obvono.Core.Logic
{
    /// <summary>
    /// An image read from the system, as GetImageDataEvent passes it. No code reads its content.
    /// </summary>
    public class ImageData
    {
    }
}
