/*
 * Persists across scene loads and exposes itself as Inter. Scene scripts pass it their own
 * AudioSource and a MazeAudioType; Play loads the matching clip, sets looping and volume by type,
 * and starts playback.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public static AudioManager Inter;

    [SerializeField]
    private AudioClip [] _Clip;
	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(gameObject);
        Inter = this;
	}

	void Start () {
        AudioListener.volume = 1;
    }

    private void Update()
    {

    }

    public void Play(AudioSource soure,MazeAudioType type)
    {
        // The enum's integer value indexes _Clip, so the inspector array must follow the enum's
        // order.
        soure.clip = _Clip[(int) type];

        switch (type)
        {
            case MazeAudioType.StartGame:
            case MazeAudioType.Gameing:
                soure.loop = true;
                // Only the two music types change the volume; the other types keep the source's
                // own volume.
                soure.volume = 0.2f;
                break;
            case MazeAudioType.OnBtn:
                soure.loop = false;
                break;
            case MazeAudioType.WinGame:
                soure.loop = false;
                break;
            case MazeAudioType.GetDiamond:
                soure.loop = false;
                break;
        }
        soure.Play();
        Debug.Log("MazeAudioType"+ type);
    }

}
