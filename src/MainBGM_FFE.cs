/*
 * Plays clip_SoundBGM on a loop from the attached AudioSource. When signal_ForIntro is 0, it also
 * looks up MainClientUI_FFE and sets the volume every frame from its soundOn flag, 1 or 0. Any
 * other value keeps full volume and skips the lookup. Start and Update both test this flag, so it
 * must not change from nonzero to 0 after Start.
 */
using UnityEngine;

public class MainBGM_FFE : MonoBehaviour
{
    public AudioClip clip_SoundBGM;

    AudioSource source_SoundBGM;

    // Scripts Space
    MainClientUI_FFE mainClientUI;

    public int signal_ForIntro;

    void Start()
    {
        source_SoundBGM = GetComponent<AudioSource>();
        source_SoundBGM.clip = clip_SoundBGM;
        source_SoundBGM.volume = 1f;
        source_SoundBGM.loop = true;
        source_SoundBGM.Play();

        // ---- For Title ---- //
        if (signal_ForIntro == 0)
        {
            mainClientUI = GameObject.Find("MainClientUI_FFE").GetComponent<MainClientUI_FFE>();
        }
    }

    void Update()
    {
        // ---- For Title ---- //
        if (signal_ForIntro == 0)
        {
            if (mainClientUI.soundOn == true)
            {
                source_SoundBGM.volume = 1f;
            }

            else
            {
                source_SoundBGM.volume = 0f;
            }
        }
    }
}
