/*
 * Sets the "tutoFlag" PlayerPrefs value to 1 when the player enters this trigger.
 */
using UnityEngine;

public class TutorialControll : MonoBehaviour
{
    void OnTriggerEnter(Collider other) { 
        if (other.gameObject.tag == "Player"){
           PlayerPrefs.SetInt("tutoFlag", 1);
        }
    }
      
   }
