// Stand-in for Microsoft.Xna.Framework.Storage (Xbox storage devices), which MonoGame does not have:
// the one storage device is a folder on disk, and each container a folder inside it.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public bool IsConnected = true; //A folder on disk is never removed
        string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SavedGames", "HideandScare"); //Where the containers are kept

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageDevice()); //There is one device, so it is chosen at once
        }
        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageContainer(Path.Combine(Folder, displayName)));
        }
        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        string Folder; //The folder that holds this container's files

        public StorageContainer(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
        }
        public bool FileExists(string file) { return File.Exists(Path.Combine(Folder, file)); }
        public void DeleteFile(string file) { File.Delete(Path.Combine(Folder, file)); }
        public Stream CreateFile(string file) { return File.Create(Path.Combine(Folder, file)); }
        public Stream OpenFile(string file, FileMode mode) { return File.Open(Path.Combine(Folder, file), mode); }
        public void Dispose() { }
    }
}
