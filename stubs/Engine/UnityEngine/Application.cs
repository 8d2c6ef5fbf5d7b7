// Stand-in for UnityEngine.Application (the Unity engine can't be had here).
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName; }
        }

        // The old scene goes at the end of the frame, then PlayerLoop.sceneLoader builds the new one.
        public static void LoadLevel(string name) { PlayerLoop.levelToLoad = name; }

        public static void Quit()
        {
            PlayerPrefs.Save();
            PlayerLoop.quitRequested = true;
        }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
}
