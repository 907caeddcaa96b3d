using UnityEngine;
/// <summary>
/// Класс реализует поведение первого босса
/// </summary>
public class FirstBossController : MonoBehaviour
{
    public GameObject body;
    public GameObject eye;
    public GameObject heart;
    public GameObject saw;
    private GameObject player;
    public float bossSpeed;
    private float angleBetween;
    private Vector3 offset;
    private Vector3 pointPos;

    public float angleSaw;
    public float rotationSpeed;

    public bool bossDead;

    private Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // A single downward force of 10000 at start presses the boss onto the ground.
        rb.AddForce(Vector3.down * 10000); // Прижимание босса к граунду
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Wall")
        {
            // Each wall the boss touches is excluded from further collision with it.
            Physics.IgnoreCollision(other.GetComponent<Collider>(), GetComponent<Collider>()); // Проход босса через стены
        }

        if (other.gameObject.tag == "Player")
        {
            // Touching the player sets the death flag and destroys the player object.
            GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath = true;
            Destroy(other.gameObject);
        }
    }
    private void OnCollisionStay(Collision collision)
    {
        // Once the boss is dead, collision with the ground piece it touches is switched off.
        if(collision.gameObject.tag == "Ground" && bossDead)
        {
            Physics.IgnoreCollision(collision.collider, GetComponent<Collider>()); // После смерти босса ползет по граунду до конца уровня 
        }

        // The boss moves left only while it touches the ground. This runs in the physics step,
        // hence fixedDeltaTime.
        if (collision.gameObject.tag == "Ground")
        {
            gameObject.transform.Translate(Vector3.left * bossSpeed * Time.fixedDeltaTime);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The eye angle uses the vector from the player to the eye. Straight below the eye gives
        // 90°.
        player = GameObject.Find("Player");
        if (player != null) pointPos = player.transform.position;
        offset = eye.transform.position;
        offset.x = offset.x - pointPos.x;
        offset.y = offset.y - pointPos.y;
        angleBetween = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
        eye.transform.rotation = Quaternion.Euler(0f, 0f, angleBetween); // Глаз смотрит на игрока

        // angleSaw counts seconds, so rotationSpeed is in degrees per second: 360 gives one turn
        // per second.
        angleSaw += Time.deltaTime;
        saw.transform.rotation = Quaternion.Euler(0f, 0f, angleSaw * rotationSpeed); // Пила крутится 
        // Once boss HP reaches 0 or less, the boss is marked dead and destroyed after 5 seconds.
        if (GameObject.Find("bossController").GetComponent<bossController>().bossHp <= 0)
        {
            bossDead = true;
            Destroy(gameObject, 5);
        }
    }
}
