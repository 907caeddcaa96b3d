/*
 * Handles scene navigation from menu screens. Each Update polls the number keys 1 to 9 and loads
 * the scene at that build index. It also hides the continue button while PlayerPrefs holds no
 * "level" key. Every public method except QuitGame loads a scene named by an Inspector string
 * field. ContinueGame uses gameContinue, which SaveLoad fills from the saved level name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public string nextLvl;
    public string prevLvl;
    public string restartLvl;
    public string mainMenuToGame;
    public string mainMenu;
    public string gameContinue;
    public GameObject buttonC;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            SceneManager.LoadScene(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            SceneManager.LoadScene(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            SceneManager.LoadScene(3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            SceneManager.LoadScene(4);
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            SceneManager.LoadScene(5);
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            SceneManager.LoadScene(6);
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            SceneManager.LoadScene(7);
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            SceneManager.LoadScene(8);
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            SceneManager.LoadScene(9);
        }

        // PlayerPrefs persists between runs, so once any non-menu scene has been saved this check
        // stops turning the button off.
        if (!PlayerPrefs.HasKey("level")){
            buttonC.SetActive(false);
        }

    }


    public void Restart()
    {
        SceneManager.LoadScene(restartLvl);
        // LoadScene only queues the load, so this still runs in the current frame and clears the
        // death flag on the persistent VariableController before the new scene starts.
        GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath = false;

    }
    public void PlayGame()
    {
        SceneManager.LoadScene(mainMenuToGame);
    }
    public void NextLevel()
    {
        SceneManager.LoadScene(nextLvl);
    }
    public void Exit()
    {
        SceneManager.LoadScene(mainMenu);
    }
    public void ContinueGame()
    {
        SceneManager.LoadScene(gameContinue);
    }
    public void QuitGame()
    { 
        Application.Quit();
    }
}
