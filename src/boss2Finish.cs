/*
 * Spawns the boss prefab when anything enters this trigger while the boss still has hp and no
 * spawned copy exists. The boss appears 3 units below the player found at Start and is pushed up
 * with force 400.
 */
using UnityEngine;

public class boss2Finish : MonoBehaviour
{
    public GameObject bossPref;
    GameObject player;
    GameObject go;
    void Start()
    {
        player = GameObject.Find("Player");
    }
    
    void OnTriggerEnter(Collider other) {
        if (GameObject.Find("bossController").GetComponent<bossController>().bossHp > 0 && go == null){
            go = Instantiate(bossPref);
            go.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - 3, player.transform.position.z);
            go.GetComponent<Rigidbody>().AddForce(Vector3.up * 400);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
