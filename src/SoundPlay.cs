using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundPlay : MonoBehaviour {

 // подключить пеер
public AudioSource Sound;
 //массив треков
public AudioClip[] Clip;
 //клип ударов
public AudioClip clipstels;
 //время клипа
public float cliptime;
 //кол-во в массиве аудиофайло
public float ClipCount;
public GameObject money;

// Use this for initialization
void Start () {
        PlayM();
    }
    
    public void PlayM () {
         // The float index is truncated, so ClipCount bounds which tracks can be picked.
         Sound.clip = Clip[(int)Random.Range(0, ClipCount)];
   //беру случайный клип
        Sound.Play();
        StartCoroutine(wait());
    }

    /// <summary>
    /// Waits out the track, plays the heartbeat clip, waits that out too, and then PlayM starts again.
    /// </summary>
    public IEnumerator wait () {
        yield return new WaitForSeconds(Sound.clip.length);
        Sound.clip = clipstels;
         // ставлю клип удары сердца
        Sound.Play();
   // запускаю его
        yield return new WaitForSeconds(Sound.clip.length);
        PlayM();
    }
    
}
