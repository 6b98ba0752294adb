/*
 * Plays a shuffled playlist on the second AudioSource of its object. StartMusic shuffles the
 * clips, mutes the first source and starts the first shuffled clip. Whenever nothing is playing,
 * Update moves on to the next clip and wraps at the end. Start must run before StartMusic so that
 * both sources have been fetched.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

	public float loopTime = 0;
	public float fadeoutStart;
	public float fadeinStart;
	public AudioClip[] listMusic = new AudioClip[12];
	private AudioClip[] listMusicShuffle = new AudioClip[12];
	public object tracciaestratta;
	public int numeroRound = 1;
	public float audio1Volume = 1;
	public float audio2Volume = 0;
	public AudioSource myBackgroundAudioSource;
	public AudioSource myAudioSource;

	
	void Start (){
		// The object needs at least two AudioSources: the first is the background source, and the
		// second carries the playlist.
		myBackgroundAudioSource = (AudioSource) gameObject.GetComponents (typeof(AudioSource))[0];
		myAudioSource = (AudioSource) gameObject.GetComponents (typeof(AudioSource))[1];
	}
	
	public void StartMusic() {
		loopTime = Time.time;
		RandomizeListMusic (listMusic);
		
		fadeoutStart = 17;
		fadeinStart = 19;
		
		
		myBackgroundAudioSource.mute = true;
		
		myAudioSource.clip = listMusicShuffle[0];
		myAudioSource.Play ();
	}
	
	public void RandomizeListMusic (object[] arr){
		// A Fisher–Yates shuffle: Range(0, i + 1) includes i, so every order is equally likely.
		// The passed array is reordered in place and is then held as the playlist.
		for (int i = arr.Length - 1; i > 0; i--)
		{
		    int r = UnityEngine.Random.Range(0, i + 1);
		    object tmp = arr[i];
		    arr[i] = arr[r];
		    arr[r] = tmp;
		}
		listMusicShuffle = (AudioClip[]) arr;
		
	}
	
	public void estraiMusica(){
		tracciaestratta = RandomMusic();
		myAudioSource.clip = listMusicShuffle[(int)tracciaestratta];
	}
	
	public int RandomMusic()
	{
		return UnityEngine.Random.Range(0, listMusicShuffle.Length);
	}
	
	// Update is called once per frame
	void Update () {
		if(myAudioSource.isPlaying){
			Debug.Log ("TIME : " + Time.time + " LOOPTIME " + loopTime);
			if(Time.time > (loopTime + 17f)){
				loopTime = Time.time;
				Debug.Log ("PASSATI 17 secondi");
			}
		}else{
			//cambio canzone
			Debug.Log("NUMERO ROUND " + numeroRound);
			// Round is increased before it is used as an index and wraps to the start of the
			// playlist, so another track follows whenever one ends.
			numeroRound = (numeroRound + 1) % listMusicShuffle.Length;
			myAudioSource.clip = listMusicShuffle[numeroRound];
			myAudioSource.Play();
		}
	}
	
	public void fadeIn(){
		if (audio2Volume < 1){
			// Volume rises by 0.1 per second, so fading in from 0 takes about ten seconds.
			audio2Volume += 0.1f * Time.deltaTime;
			myAudioSource.volume = audio2Volume;
		}
	}
	
	public void fadeOut(){
		if (audio1Volume > 0.1f){
			audio1Volume -= 0.1f * Time.deltaTime;
			myAudioSource.volume = audio1Volume;
		}
	}
}
