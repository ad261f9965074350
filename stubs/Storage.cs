// Replacement for Microsoft.Xna.Framework.Storage (XNA 4.0 storage devices and containers),
// which MonoGame does not have. Only the members that the game calls; written from its callers.
// The device is a folder of this machine: ANTGENERAL_ALMACENAMIENTO names it, by default the
// user's data folder; each container is a folder inside it, named after the container.
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        private readonly string carpeta;

        private StorageDevice(string carpeta)
        {
            this.carpeta = carpeta;
        }

        public bool IsConnected { get { return true; } }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            string carpeta = Environment.GetEnvironmentVariable("ANTGENERAL_ALMACENAMIENTO");
            if (string.IsNullOrEmpty(carpeta))
                carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.Create), "AntGeneral");
            return new ResultadoInmediato(new StorageDevice(carpeta), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((ResultadoInmediato)result).Valor;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string ruta = Path.Combine(carpeta, displayName);
            Directory.CreateDirectory(ruta);
            return new ResultadoInmediato(new StorageContainer(ruta), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((ResultadoInmediato)result).Valor;
        }
    }

    public class StorageContainer : IDisposable
    {
        private readonly string carpeta;

        internal StorageContainer(string carpeta)
        {
            this.carpeta = carpeta;
        }

        public bool FileExists(string file) { return File.Exists(Path.Combine(carpeta, file)); }

        public void DeleteFile(string file) { File.Delete(Path.Combine(carpeta, file)); }

        public Stream CreateFile(string file) { return File.Create(Path.Combine(carpeta, file)); }

        public Stream OpenFile(string file, FileMode mode) { return File.Open(Path.Combine(carpeta, file), mode); }

        public void Dispose() { }
    }
}
