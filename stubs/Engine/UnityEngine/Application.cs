// Stand-in for UnityEngine.Application (the Unity engine can't be had here).
namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        // The old scene goes at the end of the frame, then PlayerLoop.sceneLoader builds the new one.
        public static void LoadLevel(string name) { PlayerLoop.levelToLoad = name; }

        public static void Quit()
        {
            PlayerPrefs.Save();
            PlayerLoop.quitRequested = true;
        }
    }
}
