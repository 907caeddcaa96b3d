/*
 * Slows the player to 2.5 when they enter the finish trigger; when they leave it, restores speed 5
 * and calls MenuController.NextLevel.
 */
using UnityEngine;

/// <summary>
/// Класс реализует появление финишного гейта 
/// </summary>
public class FinishPointController : MonoBehaviour
{
    public GameObject menuControll;
    public bool finish;
    public bool bossFinish;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
           finish = true;
            // bossFinish becomes true only while the boss still has hp above zero; nothing in this
            // class sets it back to false.
            if(GameObject.Find("bossController").GetComponent<bossController>().bossHp > 0)
            {
                bossFinish = true;
            }
            if (GameObject.Find("bossController").GetComponent<bossController>().bossHp > 0)
            {
                bossFinish = true;
            }
            // The player is found by the name "Player" here, not through the collider that
            // entered.
            GameObject.Find("Player").GetComponent<PlayerController>().speed = 2.5f; // Игрок пошел дальше по инерции замедляясь
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            finish = false;
            GameObject.Find("Player").GetComponent<PlayerController>().speed = 5;
            menuControll.GetComponent<MenuController>().NextLevel(); // Разрешает переход на следующий уровень и показывет статистику
        }
    }
}
