/*
 * Plays one of four sound clips on this object's AudioSource when other code calls the static
 * musicClip_Action with a code from 1 to 4. The action is bound in Start, so it stays null until
 * an instance has started, and after that it targets the instance that started last.
 */
using System;
using UnityEngine;

public class AudioSourceFootBallScript : MonoBehaviour
{

    public AudioClip HeCai_audioclip;

    public AudioClip ShaoZi_audioclip;

    public AudioClip TiQiu_audioclip;

    public AudioClip LuoDI_audioclip;

    private AudioSource _aud;

    public static Action<int> musicClip_Action;

    // Start is called before the first frame update
    void Start()
    {
        _aud = transform.GetComponent<AudioSource>();

        musicClip_Action = delegate (int a)
        {
               switch (a)
               {
                   case 1:
                       _aud.PlayOneShot(this.HeCai_audioclip);
                   break;

                   case 2:
                       _aud.PlayOneShot(this.ShaoZi_audioclip);
                       break;

                   case 3:
                       _aud.PlayOneShot(TiQiu_audioclip);
                       break;

                case 4:
                    _aud.PlayOneShot(LuoDI_audioclip);
                    break;

                   // Codes outside 1 to 4 play nothing.
                   default:

                    break;
               }
        };
    }

}
