using UnityEngine;

/// <summary>
/// Plays the music. Only the first instance is kept and survives scene loads; later copies destroy
/// themselves in Awake. The music setting is kept in PlayerPrefs.
/// </summary>
public class AudioHandler : MonoBehaviour
{
    public static AudioHandler Instance { get; private set; }
    public static bool MusicEnabled
    {
        get { return PlayerPrefs.GetInt("MusicEnabled", 1) == 1; }
    }

    [SerializeField]
    private AudioSource music;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            music.mute = !MusicEnabled;
            music.Play();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void SetMusicEnabled(bool isEnabled)
    {
        PlayerPrefs.SetInt("MusicEnabled", isEnabled ? 1 : 0);
        music.mute = !isEnabled;
    }
}
