/// <summary>
/// Two image formats, with Jpg first so a default ImageFormat is Jpg.
/// </summary>
internal enum ImageFormat
{
    Jpg,
    Png
}
