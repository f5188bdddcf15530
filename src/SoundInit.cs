/*
 * Starts SoundClip looping at 0.3 volume on an object kept across scene loads; the static
 * AudioBegin flag makes every later instance skip this setup, so the clip starts only once.
 */
using UnityEngine;

[System.Serializable]
public class SoundInit : MonoBehaviour {
	public AudioClip SoundClip;
	public static bool AudioBegin = false;
	
	
	AudioSource SoundSource;
	
	// Use this for initialization
	public void Awake () {
		if (AudioBegin == false){
			DontDestroyOnLoad(gameObject);
			
			SoundSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume = 0.3f;
			SoundSource.Play();
			
			AudioBegin = true;
		}
	}
	
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
