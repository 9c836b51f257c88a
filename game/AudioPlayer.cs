/// <summary>
/// Plays named clips on a fixed array of AudioSource channels chosen by index, and keeps working
/// across scene loads. The first AudioPlayer to wake becomes the static instance; a later one
/// destroys its own game object. Awake turns the inspector-filled tempPool into a name-keyed
/// dictionary that playAudio reads. The other methods only change a channel's play state, volume,
/// mute or pitch.
/// </summary>
[System.Serializable]
public class AudioPlayer : MyMonoBehaviour
{
	public System.Collections.Generic.Dictionary<string, UnityEngine.AudioClip> audioClipDic;
    [System.NonSerialized]
    public static AudioPlayer instance;

	public UnityEngine.AudioSource[] audioCtrl;	//BGM、SE、VOICE
	public UnityEngine.AudioClip[] tempPool;	//一開始先丟到這，Awake()時再叫出來

	public AudioPlayer()
	{
		audioClipDic = new System.Collections.Generic.Dictionary<string, UnityEngine.AudioClip>();
	}
	
	public virtual void Awake()
	{
        if (instance == null)
            instance = this;
        else
            UnityEngine.Object.Destroy(gameObject);
        
        UnityEngine.Object.DontDestroyOnLoad(gameObject);

		for (int i = 0; i < tempPool.Length; i++)
		{
			// Keys are the clip asset names, so two clips with the same name make Add throw.
			audioClipDic.Add(tempPool[i].name, tempPool[i]);
		}
	}
	
	public virtual void Start()
	{
		
	}
	
	public virtual void playAudio(int audioIndex, string audioStr, bool isLoop)
	{
		// audioStr must be a name from tempPool, or the dictionary lookup throws
		// KeyNotFoundException.
		audioCtrl[audioIndex].clip = audioClipDic[audioStr];
		audioCtrl[audioIndex].loop = isLoop;
		audioCtrl[audioIndex].Play();
	}
	
	public virtual void playAudio(int audioIndex)
	{
		audioCtrl[audioIndex].Play();
	}

	public virtual void stopAudio(int audioIndex)
	{
		audioCtrl[audioIndex].Stop();
	}
	
	public virtual void setVolume(int audioIndex, float volume)
	{
		audioCtrl[audioIndex].volume = volume;
	}
	
	public virtual void setMuteAll(bool isMute)
	{
		for (int i = 0; i < audioCtrl.Length; i++)
		{
			audioCtrl[i].mute = isMute;
		}
	}
    
    public virtual void setPitch(int audioIndex, float pitch)
    {
        audioCtrl[audioIndex].pitch = pitch;
    }
}
