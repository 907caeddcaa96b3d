using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Класс реализует статистику уровня
/// </summary>
public class FinishStatsController : MonoBehaviour
{
    public Transform killedEnemyText;
    public Transform deathPlayerText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both texts are refreshed every frame, so the numbers follow VariableController as it
        // changes. Each transform needs a Text component.
        var killedEnemies = GameObject.Find("VariableController").GetComponent<VariableController>().killedEnemy; // Получение количество мертвых роботов из другого класса
        killedEnemyText.GetComponent<Text>().text = killedEnemies.ToString();
        var deathPlayers = GameObject.Find("VariableController").GetComponent<VariableController>().killedPlayer; // Получение количество мертвых игроков 
        deathPlayerText.GetComponent<Text>().text = deathPlayers.ToString();
    }
}
