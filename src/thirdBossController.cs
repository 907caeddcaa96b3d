/*
 * Runs a boss fight: it aims two turrets at the player, spins three arms, pulses a heart and ends
 * the fight when the boss dies. Start schedules FireEnemyBullet, which fires one bullet from each
 * turret toward the object named "Player". Each frame, Update runs BossDamage and then alternates
 * between NormalRotation for timeLeft seconds and BackwardRotation, which eases the arms back
 * until l1 has stayed close to identity for another timeLeft seconds. When the bossController's
 * bossHp reaches zero or below, Update spawns theEnd above the camera, stops the player and
 * destroys this object.
 */
using UnityEngine;

public class thirdBossController : MonoBehaviour
{
    public GameObject EnemyBullet;

    public GameObject heart;
    public GameObject l1, l2, l3, t1, t2, l1Box,l2Box,l3Box;
    private GameObject player,endWindow;
    private float angleBetween_1, angleBetween_2, angleBetween_3;
    private Vector3 TurretPos_1, TurretPos_2, pointPos;
    [HideInInspector]
    public float angleSaw;
    public float rotationSpeed;
    public float fireRate;
    public bool boxCollFalg;
    [HideInInspector]
    public bool sortOfRotation;
    private Quaternion endAngle;
    [HideInInspector]
    public float tDump, zeroPointNumber, timeEnd;
    public float xMin, xMax, yMin, yMax;
    public GameObject theEnd;
    public float timeLeft = 5f;
    public float fadeSpeed = 10.0f;

    public float delayTime = 0.5f;    //遅延時間

    float elapsedTime;                //かぞえるようの変数

    bool switcher;
    // Start is called before the first frame update
    void Start()
    {
        // The first volley comes 2 seconds after Start and then repeats every fireRate seconds;
        // fireRate is read only here, so changing it later does not change the schedule.
        InvokeRepeating("FireEnemyBullet", 2f, fireRate);
        sortOfRotation = false;
        // tDump counts down the spin phase and timeEnd counts down the settle phase; both start
        // from timeLeft, for example 5 seconds.
        tDump = timeLeft;
        timeEnd = tDump;
        endAngle = Quaternion.identity;
        zeroPointNumber = 13f;
    }

    void NormalRotation()
    {
        // angleSaw adds up spin time, so the arm angle is that time multiplied by rotationSpeed;
        // after 2 s at rotationSpeed 90, l1 and l3 sit at 180° and l2 sits at -180°.
        angleSaw += Time.deltaTime;
        l1.transform.rotation = Quaternion.Euler(0, 0, angleSaw * rotationSpeed);
        l2.transform.rotation = Quaternion.Euler(0, 0, -(angleSaw * rotationSpeed));
        l3.transform.rotation = Quaternion.Euler(0, 0, angleSaw * rotationSpeed);
    }

    void BackwardRotation()
    {
        // A Slerp factor of deltaTime*2 moves each arm only a fraction of the remaining gap per
        // frame, about 3% at 60 fps, so the arms ease toward identity.
        l1.transform.rotation = Quaternion.Slerp(l1.transform.rotation, endAngle, Time.deltaTime * 2);
        l2.transform.rotation = Quaternion.Slerp(l2.transform.rotation, endAngle, Time.deltaTime * 2);
        l3.transform.rotation = Quaternion.Slerp(l3.transform.rotation, endAngle, Time.deltaTime * 2);
        // rotation.z is the quaternion component sin(angle/2), not degrees, so it rounds to 0 only
        // when l1 is within roughly 60° of identity; l2 and l3 are not checked.
        zeroPointNumber = Mathf.Round(l1.transform.rotation.z);
        if (zeroPointNumber == 0)
        {
            // The settle timer only ticks while l1 counts as near zero. When it runs out, the spin
            // restarts from angleSaw 0, so the arms jump to angle 0.
            timeEnd -= Time.deltaTime;
            if (timeEnd < 0)
            {
                sortOfRotation = false;
                tDump = timeLeft;
                angleSaw = 0;
            }
        }
    }
    void BossDamage()
    {
        // Each box and each arm must carry a ThirdBossDamaged component, or the GetComponent chain
        // throws.
        if(l1Box.GetComponent<ThirdBossDamaged>().triggerFlag)
        {
            boxCollFalg = true;
        }
        else
        {
            boxCollFalg = false;
        }
        // The later checks keep a true flag, so boxCollFalg is true while any of the three boxes
        // holds a bullet.
        if(l2Box.GetComponent<ThirdBossDamaged>().triggerFlag || boxCollFalg)
        {
            boxCollFalg = true;
        }
        else
        {
            boxCollFalg = false;
        }
        if(l3Box.GetComponent<ThirdBossDamaged>().triggerFlag || boxCollFalg)
        {
            boxCollFalg = true;
        }
        else
        {
            boxCollFalg = false;
        }
        // Arm bullets are destroyed only when no box holds a bullet at the same time.
        if (l1.GetComponent<ThirdBossDamaged>().triggerFlag && boxCollFalg==false)
        {

            Destroy(l1.GetComponent<ThirdBossDamaged>().bUllet);
        }
        if (l2.GetComponent<ThirdBossDamaged>().triggerFlag && boxCollFalg == false)
        {

            Destroy(l2.GetComponent<ThirdBossDamaged>().bUllet);
        }
        if (l3.GetComponent<ThirdBossDamaged>().triggerFlag && boxCollFalg == false)
        {

            Destroy(l3.GetComponent<ThirdBossDamaged>().bUllet);
        }
    }
    void FireEnemyBullet()
    {
        GameObject playerObject = GameObject.Find("Player");

        // プレイヤーを取得できたら、弾を撃つ
        if (playerObject != null)
        {
            // 弾（EnemyBullet.prefab）を作って
            GameObject bullet = Instantiate(EnemyBullet);
            // Enemyの位置に移動させて
            bullet.transform.position = t1.transform.position;
            // プレイヤーの位置に向かって発射する
            Vector2 direction = playerObject.transform.position - bullet.transform.position;
            bullet.GetComponent<EnemyBullet>().SetDirection(direction);

            GameObject bullet2 = Instantiate(EnemyBullet);
            bullet2.transform.position = t2.transform.position;
            Vector2 direction2 = playerObject.transform.position - bullet2.transform.position;
            bullet2.GetComponent<EnemyBullet>().SetDirection(direction2);
        }
    }
    // Update is called once per frame
    void Update()
    {
        BossDamage();
        player = GameObject.Find("Player");
        // If the player is missing, pointPos keeps the last known position, or zero before the
        // player is first found.
        if (player != null) pointPos = player.transform.position;

        TurretPos_1 = t1.transform.position;
        // Subtracting the player position from the turret position gives the player-to-turret
        // vector, so Atan2 turns the turret's local x axis along that line.
        TurretPos_1.x = TurretPos_1.x - pointPos.x;
        TurretPos_1.y = TurretPos_1.y - pointPos.y;

        TurretPos_2 = t2.transform.position;
        TurretPos_2.x = TurretPos_2.x - pointPos.x;
        TurretPos_2.y = TurretPos_2.y - pointPos.y;

        angleBetween_1 = Mathf.Atan2(TurretPos_1.y, TurretPos_1.x) * Mathf.Rad2Deg;
        angleBetween_2 = Mathf.Atan2(TurretPos_2.y, TurretPos_2.x) * Mathf.Rad2Deg;

        t1.transform.rotation = Quaternion.Euler(0, 0, angleBetween_1);
        t2.transform.rotation = Quaternion.Euler(0, 0, angleBetween_2);
        if (sortOfRotation==false)
        {
            NormalRotation();
            tDump -= Time.deltaTime;
            if (tDump < 0)
            {
                sortOfRotation = true;
                timeEnd = timeLeft;
            }
        }
        else
        {
            BackwardRotation();
        }
        // switcher flips every delayTime seconds; at 0.5, the heart grows for half a second and
        // then shrinks for half a second.
        elapsedTime += Time.deltaTime;
        if (elapsedTime >= delayTime)
        {
            switcher = !switcher;
            elapsedTime = 0;
        }

        // At fadeSpeed 10 and 60 fps, the Lerp factor is about 0.17, so each frame closes about
        // 17% of the gap to the target scale; Lerp clamps any factor above 1, which makes the
        // scale snap.
        if (switcher)
        {
            //スムーズにハートが大きくする
            heart.transform.localScale = new Vector3(
                Mathf.Lerp(heart.transform.localScale.x, xMax, fadeSpeed * Time.deltaTime),
                Mathf.Lerp(heart.transform.localScale.y, yMax, fadeSpeed * Time.deltaTime),
                heart.transform.localScale.z);
                
        }
        else
        {
            //スムーズにハートが小さくする
            heart.transform.localScale = new Vector3(
                Mathf.Lerp(heart.transform.localScale.x, xMin, fadeSpeed * Time.deltaTime),
                Mathf.Lerp(heart.transform.localScale.y, yMin, fadeSpeed * Time.deltaTime),
                heart.transform.localScale.z);
        }
        //Bossの場所調整
        transform.position = new Vector3(
            transform.position.x,
            transform.position.y,
           pointPos.z  );
        //Bossが倒されたらスコアウインドウ表示
        if (GameObject.Find("bossController").GetComponent<bossController>().bossHp <= 0)
        {

            // The null check prevents a second end window from being created. Because of Destroy,
            // this block runs at most once anyway.
            if (endWindow == null)
            {
                endWindow = Instantiate(theEnd);
                endWindow.transform.position = new Vector3(Camera.main.transform.position.x,
                    Camera.main.transform.position.y+20,
                    -1
                    );
                // This line needs "Player" to exist; if Find returns null, it throws.
                GameObject.Find("Player").GetComponent<PlayerController>().speed = 0;
            }
            Destroy(gameObject);
        }
    }
}
