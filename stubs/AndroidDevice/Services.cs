// The stand-in phone's storage permission dialog and image service (the Android head has the
// phone's own): its gallery is the pictures folder, its share sheet a folder beside it.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Screenshot;
using Xamarin.Forms;
using ZenriZa.Services;

[assembly: Dependency(typeof(AndroidDevice.PermissionService))]
[assembly: Dependency(typeof(AndroidDevice.ImageService))]

namespace AndroidDevice
{
    /// <summary>The user's answer to the storage dialog: granted, unless STORAGE_PERMISSION=denied.</summary>
    public class PermissionService : IPermissionService
    {
        public Task<bool> RequestStoragePermissions() =>
            Task.FromResult(Environment.GetEnvironmentVariable("STORAGE_PERMISSION") != "denied");
    }

    public class ImageService : IImageService
    {
        static string Gallery =>
            Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create);

        public Task<byte[]> CaptureScreenshotAsync() => CrossScreenshot.Current.CaptureAsync();

        public Task SaveImageToGallery(byte[] imageData, string filename)
        {
            File.WriteAllBytes(Path.Combine(Gallery, filename), imageData);
            return Task.CompletedTask;
        }

        public Task AtualizaGaleria()
        {
            var pictures = Directory.GetFiles(Gallery).Select(Path.GetFileName).OrderBy(name => name);
            Console.WriteLine("[gallery] " + string.Join(", ", pictures));
            return Task.CompletedTask;
        }

        public Task ShareImage(string filePath, string mimeType)
        {
            Console.WriteLine($"[share] {filePath} ({mimeType})");
            var shared = Path.Combine(Path.GetDirectoryName(Gallery), "Compartilhados");
            Directory.CreateDirectory(shared);
            File.Copy(filePath, Path.Combine(shared, Path.GetFileName(filePath)), true);
            return Task.CompletedTask;
        }
    }
}
