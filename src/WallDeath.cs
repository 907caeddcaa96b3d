/*
 * Raises the shared death flag when this object touches a Wall-tagged trigger, and destroys any
 * Bullet-tagged object that touches it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WallDeath : MonoBehaviour
{
   void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Wall"){
            GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath = true;
            Debug.Log("Работает");
        }
        if(other.gameObject.tag == "Bullet"){
            Destroy(other.gameObject);
        }
    } 
}
