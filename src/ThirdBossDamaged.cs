/*
 * Tracks Bullet-tagged objects in this trigger. triggerFlag turns true on entry and false when one
 * leaves, and the last bullet is kept in bUllet. Only an object named "Heart" takes one hp off the
 * shared bossController and destroys the bullet.
 */
using UnityEngine;

public class ThirdBossDamaged : MonoBehaviour
{
    public bool triggerFlag = false;
    public GameObject bUllet;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Bullet"){
            
            triggerFlag = true;
            Debug.Log("Влетела");
            if(gameObject.name == "Heart"){
                GameObject.Find("bossController").GetComponent<bossController>().bossHp--;
                Destroy(other.gameObject);
            }
            bUllet = other.gameObject;
        }
    }
    private void OnTriggerExit(Collider other) {
        if(other.gameObject.tag == "Bullet"){
            triggerFlag = false;
            Debug.Log("Вылетела");
        }
    }
    // Update is called once per frame
    void Update()
    {
       
        
    }
}
