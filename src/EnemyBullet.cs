/*
 * Moves a robot bullet straight along the direction given by SetDirection, destroys it when it
 * leaves the main camera's view or touches a Wall, and on touching the Player sets
 * VariableController's playerDeath flag.
 */
using UnityEngine;

/// <summary>
/// Класс отвечает за пулю робота
/// </summary>
public class EnemyBullet : MonoBehaviour
{
    private float speed;
    private Vector3 _direction;
    private bool isReady;
    private GameObject player;
    private GameObject bulletPoint;
    private float angleBetween;
    private Vector3 offset;
    private Vector3 pointPos;
    /// <summary>
    /// Awake runs during Instantiate, before EnemyController calls SetDirection, so isReady stays
    /// false until a direction arrives.
    /// </summary>
    void Awake()
    {
        speed = 5f;
        isReady = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath = true;
            Destroy(gameObject);
        }

        if (other.gameObject.tag == "Wall")
        {
            Destroy(gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        pointPos = player.transform.position;
        offset = transform.position;
        offset.x = offset.x - pointPos.x;
        offset.y = offset.y - pointPos.y;
        // Angle of the vector from the player to the bullet; for example, a bullet directly to the
        // right of the player gives offset (1, 0) and 0 degrees.
        angleBetween = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angleBetween);
    }

    public void SetDirection(Vector3 direction) // Получение направление пули 
    {
        // Normalized so that speed alone sets the distance covered per second, 5 units here.
        _direction = direction.normalized;
        isReady = true;    
    }
    // Update is called once per frame
    void Update()
    {
        if (isReady)
        {
            Vector3 position = transform.position;
            position += _direction * speed * Time.deltaTime;
            transform.position = position;
            Vector2 positionOnScreen = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 maxPosition = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
            // Viewport points (0,0) and (1,1) are the lower-left and upper-right screen corners in
            // world space.
            if (transform.position.x < positionOnScreen.x || transform.position.x > maxPosition.x || transform.position.y < positionOnScreen.y || transform.position.y > maxPosition.y)
            {
                Destroy(gameObject);
            }
        }
    }
}
