/*
 * Plays clips from the sounds array on this object's AudioSource. PlaySound counts calls down and
 * plays a random clip only when the counter reaches zero; the other methods play fixed indexes 0
 * to 3.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    public AudioClip[] sounds;
    AudioSource aud;
    /// <summary>
    /// Reset to 3 after each play. With the default, calls one and two stay silent and call three
    /// plays; set to 1 in the inspector, the first call plays.
    /// </summary>
    public int count = 3;
    public float AudioVolume;
    // Start is called before the first frame update
    void Start()
    {
        // PlaySound, playSound2 and playSound3 use this cached source, so they rely on Start
        // having run.
        aud= gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlaySound()
    {
        if (sounds.Length > 0)
        {
            print("monstrsound=========");

            count--;
            if (count<=0)
            {
                print("soundPlay*&*&&*&");
                // The integer overload of Random.Range excludes its maximum, so any index from 0
                // to Length−1 can be picked.
                aud.clip = sounds[Random.Range(0,sounds.Length)];
                aud.volume = AudioVolume;

                aud.Play();
                count = 3;
            }
            print(sounds.Length);
        }
    }
    public void playSound()
    {
        if (sounds.Length>0)
        {
            // playSound and playSound1 replace the clip and call Play, cutting off whatever the
            // source was playing. playSound2 and playSound3 use PlayOneShot, which layers over it.
            GetComponent<AudioSource>().clip = sounds[0];
            GetComponent<AudioSource>().Play();
            print("voice");
        }

    }
    public void playSound1()
    {
        if (sounds.Length > 0)
        {
            GetComponent<AudioSource>().clip = sounds[1];
            GetComponent<AudioSource>().Play();
        }

    }
    public void playSound2()
    {
        if (sounds.Length > 0)
        {
            
                aud.PlayOneShot(sounds[2]);
          
        }

    }
    public void playSound3()
    {
        aud.PlayOneShot(sounds[3]);
    }
}
