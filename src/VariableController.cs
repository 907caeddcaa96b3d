using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shared state that survives scene loads: the death flag and kill counters.
/// </summary>
public class VariableController : MonoBehaviour
{
    public bool playerDeath;
    public int killedEnemy;
    public int killedPlayer;
    public int graveIndex;
    private void OnLevelWasLoaded(int level)
    {
        // Clears the death flag on each level load so a new scene does not start dead.
        playerDeath = false;
    }
    void Awake(){
        // Locks the frame rate to 60, which sets the player's per-frame movement.
        Application.targetFrameRate = 60;
        DontDestroyOnLoad(this);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
