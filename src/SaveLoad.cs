/*
 * Every frame, stores the loaded scene name under "level" unless it is "MainMenu". It then copies
 * the saved name into the menu controller's gameContinue, so ContinueGame reopens the last level
 * played.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveLoad : MonoBehaviour
{
    public string lvlname;
    public GameObject MainMenu;
    // Update is called once per frame
    void Update()
    {
        lvlname = PlayerPrefs.GetString("level");
        savePosition();
        loadLevel();
    }
    public void savePosition()
    {
        if (Application.loadedLevelName != "MainMenu")
        {
            PlayerPrefs.SetString("level", Application.loadedLevelName);
        }
    }
    public void loadLevel()
    {
        if (PlayerPrefs.HasKey("level"))
        {
            MainMenu.GetComponent<MenuController>().gameContinue = PlayerPrefs.GetString("level");
        }
    }
}
