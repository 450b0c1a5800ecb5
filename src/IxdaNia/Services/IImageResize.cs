/*
 * Platform service that resizes image bytes to a given width and height.
 */
namespace IxdaNia.Services
{
    public interface IImageResize
    {
        byte[] ResizeImage(byte[] imageData, float width, float height);
    }
}
