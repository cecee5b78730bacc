/*
 * Declares one asynchronous call that asks for storage permission and returns a boolean result.
 */
using System.Threading.Tasks;

public interface IPermissionService
{
    Task<bool> RequestStoragePermissions();
}
