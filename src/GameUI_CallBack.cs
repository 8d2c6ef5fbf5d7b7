using UnityEngine;

/// <summary>
/// The scene's asset loading: its cover shows while DownloadAssetAndScene downloads (not while the
/// time-out dialog waits); once all have come, the level waiting for them is loaded.
/// </summary>
public class GameUI_CallBack : MonoBehaviour
{
    public static GameUI_CallBack Instance;

    public GameObject loading;
    /// <summary>
    /// The level to go on with once the assets have come; empty to stay.
    /// </summary>
    public string waitLevel;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        loading.SetActive(DownloadAssetAndScene.ins.Beloading());
    }

    public void LoadSceneAssetsOver()
    {
        loading.SetActive(false);
        if (!string.IsNullOrEmpty(waitLevel))
        {
            string level = waitLevel;
            waitLevel = null;
            Application.LoadLevel(level);
        }
    }
}
