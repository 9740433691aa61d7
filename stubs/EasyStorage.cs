// Replacement for EasyStorage, the save-device library the game was built with (no registry serves it).
// It saves for real: each player's files live under the user's local application data, in
// <container>/<player>/<file>. There is no device selector and no removable device.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language
    {
        English
    }

    public enum SaveDeviceEventResponse
    {
        Prompt,
        Force
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public delegate void FileAction(Stream stream);

    public static class EasyStorageSettings
    {
        //there is nothing to localise
        public static void SetSupportedLanguages(params Language[] languages)
        {
        }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
    }

    public class PlayerSaveDevice : IGameComponent, IAsyncSaveDevice
    {
        PlayerIndex m_nPlayer;
        string m_strRoot;

        //never raised: there is no selector to cancel and no device to pull out
#pragma warning disable CS0067
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
#pragma warning restore CS0067

        public PlayerSaveDevice(PlayerIndex player)
        {
            m_nPlayer = player;
        }

        public bool IsReady { get { return m_strRoot != null; } }

        public void Initialize()
        {
        }

        //picks the folder under the local application data
        public void PromptForDevice()
        {
            m_strRoot = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
        }

        string GetPath(string containerName, string fileName)
        {
            return Path.Combine(m_strRoot, containerName, m_nPlayer.ToString(), fileName);
        }

        //writes the file at once, replacing the old one
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string strPath = GetPath(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            using (FileStream stream = File.Create(strPath))
            {
                saveAction(stream);
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetPath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = File.OpenRead(GetPath(containerName, fileName)))
            {
                loadAction(stream);
            }
        }
    }
}
