/*
 * Spawns scenery ahead of the player on two independent countdowns. When a timer runs out, two
 * random prefabs from its array are placed 40 and 50 units ahead of the player, the second 1.33
 * lower and 5 units deeper in z. The timer is then reset to 2 seconds. Both timers start at 0.5,
 * so the first batch appears half a second in.
 */
using UnityEngine;

public class ParallaxBg : MonoBehaviour
{

    public GameObject player;
    public GameObject[] buildings;
    public GameObject[] otherObj;
    float buildingsSpawnTimer = 0.5f;
    float otherObjSpawnTimer = 0.5f;
    // Update is called once per frame
    void Update()
    {
        otherObjSpawnTimer -= Time.deltaTime;
        buildingsSpawnTimer -= Time.deltaTime;

        // Resetting the timer inside the spawn method stops this from firing again on the next
        // frame.
        if (buildingsSpawnTimer < 0.01)
        {
            SpawnBuildings();
        }

        if (otherObjSpawnTimer < 0.01)
        {
            SpawnOtherObj();
        }
    }

    void SpawnOtherObj()
    {
        Instantiate(otherObj[Random.Range(0, otherObj.Length)], new Vector3(player.transform.position.x + 40, transform.position.y, transform.position.z), Quaternion.identity);
        Instantiate(otherObj[Random.Range(0, otherObj.Length)], new Vector3(player.transform.position.x + 50, transform.position.y - 1.33f, transform.position.z + 5), Quaternion.identity);
        otherObjSpawnTimer = 2f;
    }

    void SpawnBuildings()
    {
        Instantiate(buildings[Random.Range(0, buildings.Length)], new Vector3(player.transform.position.x + 40, transform.position.y, transform.position.z), Quaternion.identity);
        Instantiate(buildings[Random.Range(0, buildings.Length)], new Vector3(player.transform.position.x + 50, transform.position.y - 1.33f, transform.position.z + 5), Quaternion.identity);
        buildingsSpawnTimer = 2f;
    }
}
