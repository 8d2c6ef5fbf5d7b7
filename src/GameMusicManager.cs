/*
 * Tracks background music by name on an object kept across scene loads. PlayMusic and StopAllMusic
 * only record the name and log it, and Start plays enterMusic once.
 */
using UnityEngine;

/// <summary>
/// 背景音乐：开始时放进入游戏的音乐，记下正在放的。
/// </summary>
public class GameMusicManager : MonoBehaviour
{
    public static GameMusicManager ins;

    public string enterMusic;
    public string playing;

    void Awake()
    {
        ins = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        PlayMusic(enterMusic);
    }

    public void PlayMusic(string music)
    {
        playing = music;
        Debug.Log("play music " + music);
    }

    public void StopAllMusic()
    {
        if (playing != null)
        {
            Debug.Log("stop music " + playing);
        }
        playing = null;
    }
}
