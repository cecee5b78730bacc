/*
 * Asks Android for write access to storage and returns true only when the answer comes back as
 * Granted.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(ZenriZa.Droid.PermissionService))]
namespace ZenriZa.Droid
{
    public class PermissionService : IPermissionService
    {
        public async Task<bool> RequestStoragePermissions()
        {
            return await Permissions.RequestAsync<Permissions.StorageWrite>() == PermissionStatus.Granted;
        }
    }
}
