/*
 * Android implementation of the shared image service, registered with Xamarin.Forms'
 * DependencyService so shared code can resolve it. It draws the current activity's root view into
 * a bitmap and returns it as JPEG bytes. It decodes given bytes back into a bitmap and inserts it
 * into the media store, asks the media scanner to rescan the public Pictures folder, and passes a
 * file to the system share sheet.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Media;
using Android.Provider;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZenriZa.Services;

[assembly: Dependency(typeof(ZenriZa.Droid.ImageService))]
namespace ZenriZa.Droid
{
    public class ImageService : IImageService
    {
        public Task<byte[]> CaptureScreenshotAsync()
        {
            var view = Platform.CurrentActivity.Window.DecorView.RootView;
            // The bitmap takes the view's current size, so the view must already be laid out;
            // Android rejects a zero width or height here.
            using (var bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888))
            using (var stream = new MemoryStream())
            {
                view.Draw(new Canvas(bitmap));
                // Quality 100 is the highest JPEG setting, so every pixel of the capture goes
                // through lossy compression at the best quality.
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                // ToArray copies the bytes out before the using blocks dispose the stream and
                // bitmap, so the work is synchronous and the task is already complete.
                return Task.FromResult(stream.ToArray());
            }
        }

        public Task SaveImageToGallery(byte[] imageData, string filename)
        {
            using (var bitmap = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length))
            {
                // The file name serves as both the title and the description of the media store
                // entry.
                MediaStore.Images.Media.InsertImage(Platform.AppContext.ContentResolver, bitmap, filename, filename);
            }
            return Task.CompletedTask;
        }

        public Task AtualizaGaleria()
        {
            var pictures = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures);
            MediaScannerConnection.ScanFile(Platform.AppContext, new[] { pictures.AbsolutePath }, null, null);
            return Task.CompletedTask;
        }

        public Task ShareImage(string filePath, string mimeType)
        {
            return Share.RequestAsync(new ShareFileRequest { File = new ShareFile(filePath, mimeType) });
        }
    }
}
