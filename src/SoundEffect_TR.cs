/*
 * Plays clip_Sound once from the attached AudioSource on Start and destroys the object after
 * time_Destroy seconds. The sound is cut off if that time is shorter than the clip.
 */
using UnityEngine;

public class SoundEffect_TR : MonoBehaviour
{
    public float time_Destroy;

    public AudioClip clip_Sound;

    AudioSource source_Sound;

    void Start()
    {
        source_Sound = gameObject.GetComponent<AudioSource>();
        source_Sound.clip = clip_Sound;
        source_Sound.volume = 1f;
        source_Sound.loop = false;
        source_Sound.Play();

        Destroy(gameObject, time_Destroy);
    }
}
