/*
 * Animates the second boss and applies its contact effects. Each frame, each of the three eyes is
 * rotated in z to the angle of the line from the player's last known position to that eye. The two
 * saws spin in opposite directions at rotationSpeed. Touching a Ground-tagged trigger copies that
 * ground's material onto the body; touching the player destroys it and raises the shared death
 * flag.
 */
using UnityEngine;

public class SecondBossController : MonoBehaviour
{
    public GameObject middleEye;
    public GameObject leftEye;
    public GameObject rightEye;
    public GameObject saw1;
    public GameObject saw2;
    GameObject player;
    public GameObject body;
    float angleBetween_1;
    float angleBetween_2;
    float angleBetween_3;
    Vector3 EyePos_1;
    Vector3 EyePos_2;
    Vector3 EyePos_3;
    Vector3 pointPos;

    public float angleSaw;
    public float rotationSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider other){
        if (other.gameObject.tag == "Ground"){
            body.GetComponent<Renderer>().sharedMaterial = other.GetComponent<Renderer>().sharedMaterial;
        } 
        if (other.gameObject.tag == "Player"){
            Destroy(other.gameObject);
            GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        player = GameObject.Find("Player");

        // pointPos keeps its last value once the player is gone, so the eyes hold their last
        // angle.
        if (player != null) pointPos = player.transform.position;


        EyePos_1 = leftEye.transform.position;
        // Only x and y are offset; Atan2 below uses just y and x, so z plays no part.
        EyePos_1.x = EyePos_1.x - pointPos.x;
        EyePos_1.y = EyePos_1.y - pointPos.y;
        
        
        EyePos_2 = rightEye.transform.position;
        EyePos_2.x = EyePos_2.x - pointPos.x;
        EyePos_2.y = EyePos_2.y - pointPos.y;

        EyePos_3 = middleEye.transform.position;
        EyePos_3.x = EyePos_3.x - pointPos.x;
        EyePos_3.y = EyePos_3.y - pointPos.y;


        // Eye minus player points from the player to the eye: an eye directly to the player's
        // right gives 0 degrees, one directly above gives 90.
        angleBetween_1 = Mathf.Atan2(EyePos_1.y, EyePos_1.x) * Mathf.Rad2Deg;
        angleBetween_2 = Mathf.Atan2(EyePos_2.y, EyePos_2.x) * Mathf.Rad2Deg;
        angleBetween_3 = Mathf.Atan2(EyePos_3.y, EyePos_3.x) * Mathf.Rad2Deg;

        leftEye.transform.rotation = Quaternion.Euler(0f, 0f, angleBetween_1);
        rightEye.transform.rotation = Quaternion.Euler(0f, 0f, angleBetween_2);
        middleEye.transform.rotation = Quaternion.Euler(0f, 0f, angleBetween_3);

        // angleSaw grows by elapsed seconds; after 2 s with rotationSpeed 90, saw1 sits at 180
        // degrees and saw2 at -180.
        angleSaw += Time.deltaTime;

        saw1.transform.rotation = Quaternion.Euler(0f, 0f, angleSaw*rotationSpeed);
        saw2.transform.rotation = Quaternion.Euler(0f, 0f, -angleSaw*rotationSpeed);
    }
}
