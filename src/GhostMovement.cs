/*
 * Runs a ghost enemy that teleports and has a health bar. Start schedules teleport after one
 * second, and each teleport call schedules the next one two seconds later. Each call picks one of
 * four points at random, never the previous one, and counts attackNum down. When the count reaches
 * zero the ghost moves to attackPoint and plays its attack, and the count resets to 7. Damage
 * lowers CurrentHealth and calls Die at zero. Die fires OnDeath and stops the teleport loop.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GhostMovement : MonoBehaviour
{
    public Image healthBar;
    public float MaxHealth;
   public GameObject HealthCanvas;
    public UnityEvent OnDeath;
    public GameObject ghost;
    public GameObject Parent;
    public GameObject[] points;
    /// <summary>
    /// Index from 0 to 3 into points, so points needs at least four entries.
    /// </summary>
    public int pointNum;
    public int attackNum;
    public GameObject attackPoint;
    public  GameObject Player;
    public int getdamage;
    public int damage;
    public float CurrentHealth;
    private AudioSource aud;
    public AudioClip switchSound;
    public GameObject audio;
    Animator anim;
    /// <summary>
    /// Starts at 0, so the first teleport never lands on points[0].
    /// </summary>
    int lastPointNum;
    void Start()
    {   
        Invoke("teleport", 1);
        anim = ghost.GetComponent<Animator>();
        Player = GameObject.FindGameObjectWithTag("Player");

    }
    void Update()
    {
        // Recomputed every frame, so Damage does not need to touch the UI.
        healthBar.fillAmount = CurrentHealth / MaxHealth;
    }
    public void teleport()
    {
        pointNum = Random.Range(0, 4);
        // The decrement comes before the repeat check, so each rejected repeat also counts toward
        // the next attack.
        attackNum--;
        // Retries by recursion until a new index comes up. The return stops the outer call from
        // going on with the repeated value.
        if(pointNum == lastPointNum) { teleport(); return; }
        
        // Example: after the reset to 7, calls with counts 6 down to 1 teleport to points, and the
        // seventh call attacks, unless repeats shorten this.
        if(attackNum <= 0)
        {
            ghost.transform.position = attackPoint.transform.position;
            attackNum = 7;
            // Parented to attackPoint during the attack. The else branch moves it back under
            // Parent.
            ghost.transform.SetParent(attackPoint.transform);
            // The sound comes from a new copy of the audio object placed at this object's
            // position, not at the ghost's.
            GameObject obj = Instantiate(audio, transform.position, transform.rotation);
            obj.GetComponent<AudioSource>().PlayOneShot(switchSound);
            anim.SetTrigger("isAttack 0");
            Invoke("teleport", 2);
            gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;
        }
        else
        {
            gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = true;
            ghost.transform.SetParent(Parent.transform);
            switch (pointNum)
            {
                case 0:
                    ghost.transform.position = points[pointNum].transform.position;
                    GameObject obj = Instantiate(audio, transform.position, transform.rotation);
                    obj.GetComponent<AudioSource>().PlayOneShot(switchSound);
                    break;
                case 1:
                    ghost.transform.position = points[pointNum].transform.position;
                    GameObject obj1 = Instantiate(audio, transform.position, transform.rotation);
                    obj1.GetComponent<AudioSource>().PlayOneShot(switchSound);
                    break;
                case 2:
                    ghost.transform.position = points[pointNum].transform.position;
                    GameObject obj2 = Instantiate(audio, transform.position, transform.rotation);
                    obj2.GetComponent<AudioSource>().PlayOneShot(switchSound);
                    break;
                case 3:
                    ghost.transform.position = points[pointNum].transform.position;
                    GameObject obj3 = Instantiate(audio, transform.position, transform.rotation);
                    obj3.GetComponent<AudioSource>().PlayOneShot(switchSound);
                    break;
            }
            Invoke("teleport", 2);
        }
        // Also recorded after an attack, so the next teleport avoids that index as well.
        lastPointNum = pointNum;
    }
    public void EndAttack()
    {
        // Needs an HDK_PlayerHealth component on the Player object.
        Player.GetComponent<HDK_PlayerHealth>().TakeDamage(damage);
    }
    public void Damage(int getdamage)
    {
        // Hits at zero health or below are ignored, so Die runs only once.
        if (CurrentHealth > 0)
        {
            CurrentHealth -= getdamage;
            if(CurrentHealth <= 0)
            {
                Die();
            }
        }

    }
    public void Die()
    {
        OnDeath.Invoke();
        anim.SetTrigger("isDeath");
        gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;
        // Without this the self-scheduling teleport loop would keep moving the ghost after death.
        CancelInvoke("teleport");
    }
}
