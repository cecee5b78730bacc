/*
 * Declares asynchronous image operations: screen capture returning raw bytes, saving bytes under a
 * filename to the gallery, and sharing a file by path and MIME type.
 */
using System.Threading.Tasks;

namespace ZenriZa.Services
{
    public interface IImageService
    {
        Task<byte[]> CaptureScreenshotAsync();
        Task AtualizaGaleria();
        Task SaveImageToGallery(byte[] imageData, string filename);
        Task ShareImage(string filePath, string mimeType);
    }
}
