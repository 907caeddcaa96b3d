/*
 * Switches between the death menu and the game interface every frame from the playerDeath flag on
 * VariableController, and toggles a pause panel with P by setting both the player's speed and
 * Time.timeScale to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DeathMenu : MonoBehaviour
{
    // Отвечает за отображение меню паузы, окончания игры и игрового интерфейса
    public bool playerDeath;
    public GameObject menu;
    public GameObject gui;
    public GameObject pause;

    /// <summary>
    /// Player speed cached in Start and written back to the player when the game is unpaused.
    /// </summary>
    private float playerSpeed;
    [HideInInspector] public string correntScene;

    private bool isShowingDeathMenu;
    private bool isShowingGui;
    private bool isShowingPause;

    void Start()
    {
        playerSpeed = GameObject.Find("Player").GetComponent<PlayerController>().speed; // Получение скорости игрока
        correntScene = SceneManager.GetActiveScene().name; // Получения текущей сцены
    }

    // Update is called once per frame
    void Update()
    {
        // The pause panel's visibility is applied here every frame, so a change made further down
        // shows on the next frame.
        pause.SetActive(isShowingPause);
        playerDeath = GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath;
        if (!playerDeath)
        {
            isShowingDeathMenu = false;
            isShowingGui = true;
            menu.SetActive(isShowingDeathMenu);
            gui.SetActive(isShowingGui);
        }
        else
        {
            isShowingDeathMenu = true;
            isShowingGui = false;
            menu.SetActive(isShowingDeathMenu);
            gui.SetActive(isShowingGui);
        }

        if (Input.GetKeyDown(KeyCode.P)&& !playerDeath) // меню паузы
        {
            // In the scene named "0_9", P is ignored once the boss's hp is zero or below; this
            // lookup needs an object named "bossController" in that scene.
            if (correntScene == "0_9" && GameObject.Find("bossController").GetComponent<bossController>().bossHp <= 0)
                { }
            else 
            {
                pause.SetActive(isShowingPause);
                // Time.timeScale only switches between exactly 1 and 0 here, so this test decides
                // between pausing and resuming.
                if (Time.timeScale == 1)
                {
                    isShowingPause = true;
                    GameObject.Find("Player").GetComponent<PlayerController>().speed = 0;
                    Time.timeScale = 0;

                }
                else
                {
                    isShowingPause = false;
                    GameObject.Find("Player").GetComponent<PlayerController>().speed = playerSpeed;
                    Time.timeScale = 1;
                }
            }
        }
    }
}
