using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public GameObject EnemyBullet; // Префаб пули
    public GameObject ViewOfEnemy;  // Область в котором робот виден игроку
    public GameObject BulletPoint; // Точка из которой вылетает пуля
    private bool isCanFire;
    public float fireRate = 1;
    public int reSize;
    // Start is called before the first frame update
    void Start()
    {
        // The first shot is attempted after 2 seconds, then every fireRate seconds. fireRate is
        // read only here, and ticks while the robot is not seen are skipped.
        InvokeRepeating("FireEnemyBullet", 2f, fireRate); // Спавн выстрела через каждые fireRate секунд
    }
    /// <summary>
    /// Each time contact with a wall ends, the wall grows 0.1 in y scale per reSize step, so reSize
    /// 3 adds 0.3. Repeated exits add up.
    /// </summary>
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "Wall") // Выход робота за пределы закрытой стены
        {
            for(var i = 0; i< reSize; i++)
            collision.transform.localScale += new Vector3(0, 0.1f, 0); // Подгон стены под увеличину робота
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Visibility is copied each frame from the EnemyView on ViewOfEnemy.
        isCanFire = ViewOfEnemy.GetComponent<EnemyView>().isShoot; // Присвоение булевого значения из другого класса о том, виден ли робот игроку
    }

    private void FireEnemyBullet()
        // Метод отвечает за спавн пули робота
    {
        GameObject player = GameObject.Find("Player");

        if(player != null && isCanFire)
        {
            GameObject bullet = Instantiate(this.EnemyBullet);
            bullet.transform.position = BulletPoint.transform.position;
            // The direction is cast to Vector2, which drops z, so the bullet travels only in the
            // x/y plane.
            Vector2 direction = player.transform.position - bullet.transform.position;
            bullet.GetComponent<EnemyBullet>().SetDirection(direction);
        }
    }
}
