// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Storage, which MonoGame lacks: the storage device is
// this machine's disk, and a container is a real folder under the user's local data folder
// ($XDG_DATA_HOME, else ~/.local/share).
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return new StorageContainer(Directory.CreateDirectory(Path.Combine(root, titleName)).FullName);
        }
    }

    public class StorageContainer : IDisposable
    {
        public StorageContainer(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public void Dispose()
        {
        }
    }
}
