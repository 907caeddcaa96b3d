/*
 * Spawns a boss at spawnPoint when the player enters this trigger and none is alive. The boss
 * moves only vertically: it eases toward target's height, then waits timeLeft seconds once it sits
 * exactly at target's position. After that it eases toward target2's height and is destroyed 5
 * seconds later.
 */
using UnityEngine;

public class SecondBossSpawn : MonoBehaviour
{
    public GameObject bossPref;
    public Transform spawnPoint;
    public Transform target;
    public Transform target2;
    private GameObject bossLive;
    public float tDump;
    public float timeLeft;
    private bool timeTOtimer;
    private bool nextPoint;
    public float smoothTime = 0.3f;
    public float yVelocity = 5f;
   void OnTriggerEnter(Collider other){
        // The bossLive check stops a second entry from spawning another boss while one exists; the
        // flags reset so each new boss starts at the first phase.
        if(other.gameObject.tag == "Player" && bossLive == null){
            bossLive = Instantiate(bossPref);
            bossLive.transform.position = spawnPoint.position;
            timeTOtimer = false;
            nextPoint = false;
        }
    }
    void Start()
    {
        // tDump counts down from timeLeft and is restored to it when it expires, ready for the
        // next boss.
        tDump = timeLeft;
    }

    void Update()
    {
        if (bossLive != null){  
            // SmoothDamp moves only y; yVelocity is the damping state SmoothDamp carries from one
            // frame to the next. It heads to target until it is sent on to target2.
            if(nextPoint == false){
                float newPosition = Mathf.SmoothDamp(bossLive.transform.position.y, target.position.y, ref yVelocity, smoothTime) ;
                bossLive.transform.position = new Vector3(bossLive.transform.position.x,newPosition,bossLive.transform.position.z);
            }
            // This compares the full position, x and z included, with target's; Vector3 equality
            // allows only a tiny tolerance.
            if(bossLive.transform.position == target.transform.position){
                timeTOtimer = true;
            }
            if(timeTOtimer == true){
                tDump -= Time.deltaTime;
            if(tDump < 0){
                tDump = timeLeft;
                nextPoint = true;
            }

            }
            if(nextPoint == true){
                float newPosition = Mathf.SmoothDamp(bossLive.transform.position.y, target2.position.y, ref yVelocity, smoothTime) ;
                bossLive.transform.position = new Vector3(bossLive.transform.position.x, newPosition, bossLive.transform.position.z);
                Destroy(bossLive, 5);
           } 
        }
    }
}
