/*
 * Dissolves a character once the player enters. The trigger stops her audio, plays clip 0,
 * schedules clip 1 two seconds later, and turns on head tracking on the neck. Update then lowers
 * the material's _Progress from 0.8 to 0 over ten seconds. Below 0.5 it shows the key spark and
 * starts the end cutscene once. Below 0.01 it hides the girl and this object, and enables the next
 * cutscene trigger.
 */
using UnityEngine;

public class girl : MonoBehaviour
{
    public GameObject neck;
    public Material MatGirl;
    public GameObject Girl;
    public AudioClip[] soundclip;
    float timer;
    public bool vanish;
    public bool girlend = true;
    public GameObject KeySpark;
    public CinemaDirector.Cutscene SchoolGirlEnd;
    public GameObject Zombie2CutsceneTrigger;


    // Start is called before the first frame update
    void Start()
    {
        vanish = false;
        MatGirl.SetFloat("_Progress", 0.8f);
        girlend = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (MatGirl.GetFloat("_Progress") > 0.01f && vanish)
        {
            // Dividing by 10 makes timer reach 1 after ten seconds. For example, after 5 seconds
            // the Lerp gives 0.4.
            timer += Time.deltaTime/10;
            MatGirl.SetFloat("_Progress",Mathf.Lerp(0.8f,0f,timer));
            print("i am girl 0");
        }
        if (MatGirl.GetFloat("_Progress") < 0.5f && vanish && KeySpark != null)
        {
            KeySpark.SetActive(true);
            // The flag ensures the cutscene plays once, though this block runs every frame while
            // _Progress stays under 0.5.
            if (girlend)
            {
                SchoolGirlEnd.Play();
                girlend = false;
            }
        }
        if (MatGirl.GetFloat("_Progress") < 0.01f && vanish)
        {
            vanish = false;
            Girl.SetActive(false);
            // Deactivating this object stops Update, so none of these checks run again.
            gameObject.SetActive(false);
            if (Zombie2CutsceneTrigger)
            {
                Zombie2CutsceneTrigger.SetActive(true);
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            vanish = true;
            Girl.GetComponent<AudioSource>().Stop();
            Girl.GetComponent<AudioSource>().PlayOneShot(soundclip[0]);
            Invoke("playaudio", 2);
            neck.GetComponent<lookAtTarget>().enabled = true;
        }
    }
    void playaudio()
    {
        Girl.GetComponent<AudioSource>().PlayOneShot(soundclip[1]);
    }
}
