/*
 * Plays looping background music chosen by scene name at the player's saved music volume:
 * odd-numbered tracks get the first music clip, and even-numbered tracks get the second.
 */
using UnityEngine;


public class TrackMusicController : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
       
        // Adds the AudioSource that the audio property reads below; without it there would be
        // nothing to assign the clip to or play.
        gameObject.AddComponent<AudioSource>();
        // This default applies when the scene name matches no case, so unlisted scenes also get
        // the first music track.
        string musicAssetName = "Sound/Music/MusicTrack1";

        switch (Application.loadedLevelName)
        {
            case "Track1" :         
            case "Track3" :
            case "Track5":
            case "Track7":
            case "Track9":
            case "Track11":
            case "Track13":
            case "Track15":
            case "Track17":
            case "Track19":
                {
                    musicAssetName = "Sound/Music/MusicTrack1";
                    break;
                }
            case "Track2":
            case "Track4":
            case "Track6":
            case "Track8":
            case "Track10":
            case "Track12":
            case "Track14":
            case "Track16":
            case "Track18":
            case "Track20":
                {
                    musicAssetName = "Sound/Music/MusicTrack2";
                    break;
                }
        }

        AudioClip audioClip = Resources.Load(musicAssetName) as AudioClip;
        audio.clip = audioClip;
        audio.volume = Singletone<PlayerData>.instance.MusicVolume;
        audio.loop = true;

        audio.Play();
	
	}


}
