/*
 * Plays background music and sound effects through the one AudioSource on its own object, and
 * exposes the instance through the static inst property so other scripts can call it.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    private static SoundMgr instance;
    AudioSource _audio;
    public AudioClip[] seSound;
    public AudioClip[] bgmSound;

    public static SoundMgr inst{
        get{
            return instance;
        }
    }

     void Awake(){
         // Each Awake overwrites the static reference, so inst returns whichever instance woke
         // last.
         instance = this;
         _audio = gameObject.GetComponent<AudioSource>();
     }

    public void PlayerBGM(short soundNumber, bool isLoop = true){
        _audio.clip = bgmSound[soundNumber];
        _audio.loop = isLoop;
        _audio.Play();
    }

    public void ShotSound(short soundName){
        _audio.PlayOneShot(seSound[soundName]);
    }
}
