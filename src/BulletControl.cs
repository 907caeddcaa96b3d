using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Класс отвечает за пулю игрока
/// </summary>
public class BulletControl : MonoBehaviour
{
    public GameObject enemyDeathPref;
    public int layerNum;
    // Start is called before the first frame update
    void Start()
    {
        // The layer is taken when the bullet spawns, so the death effect gets the colour of the
        // layer the shot came from, even if the player switches layer afterwards.
        layerNum = GameObject.Find("Player").GetComponent<PlayerController>().numLayer; // Получения номера слоя в котором находится игрок во время выстрела

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Wall" || other.gameObject.tag == "Ground" || other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }

        // Each enemy hit counts one kill and leaves a death effect 0.23 above the enemy. Then the
        // bullet and the enemy are both destroyed.
        if (other.gameObject.tag == "Enemy")
        {
            GameObject.Find("VariableController").GetComponent<VariableController>().killedEnemy++;
            GameObject enemyDeath = Instantiate(enemyDeathPref, new Vector3(other.transform.position.x, other.transform.position.y + 0.23f, other.transform.position.z), other.transform.rotation);
            enemyDeath.GetComponent<EnemyDeathAnim>().LayerNumber = layerNum;
            Destroy(gameObject);
            Destroy(other.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Viewport corners (0,0) and (1,1) in world space mark the visible area. A bullet leaving
        // it on any side is removed.
        Vector2 positionOnScreen = Camera.main.ViewportToWorldPoint(new Vector2(0,0));
        Vector2 maxPosition = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        if (transform.position.x < positionOnScreen.x || transform.position.x > maxPosition.x || transform.position.y < positionOnScreen.y || transform.position.y > maxPosition.y)
        {
            Destroy(gameObject);
        }
    }
}
