/*
 * Drives the auto-running player. Every frame it moves right, raycasts down for ground, and
 * handles a jump with one extra air jump, shooting with a cooldown, and switching between three
 * depth layers. A layer switch updates numLayer and layersZ, launches the body up by tpHeight and
 * sets tpStart. The move to the new z and a downward push happen only on collision with an object
 * named "Roof". Death is read each frame from the shared VariableController's playerDeath, which
 * spawns the death prefab and destroys this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public float speed = 10;
    public float jumpHeigt = 200;
    float rayLength = 1;
    public bool onGround;
    /// <summary>
    /// Length of the shooting cooldown, copied into buffTime at Start and after each cooldown ends.
    /// </summary>
    public float timeRemaining = 5;
    /// <summary>
    /// Length of the lockout after a layer switch, copied into tDump.
    /// </summary>
    private float timeLeft = 3;
    bool canDoubleJump;
    public GameObject playerDeathPrefab;
    public Transform booletPoint;
    public GameObject boolet;
    public GameObject defender;
    private Animator anim;
    private Animator eyeAnim;
    public int fireCount = 0;
    public float buffTime;
    public bool isShoot;
    
    /// <summary>
    /// Target layer from 0 to 2, changed on key press; switchLayer only takes this value on hitting
    /// the Roof, so the two differ while a switch is in flight.
    /// </summary>
    public int numLayer;
    bool tpStart;
    public float tpHeight;
    /// <summary>
    /// Z offset of the target layer, 5 units per layer: layer 2 gives 10.
    /// </summary>
    float layersZ;
    public int switchLayer;

    public bool teleportationOn;

    /// <summary>
    /// Counts down from timeLeft while teleportationOn, blocking another switch until it drops
    /// below zero; RadialBarController reads it to fill its bar.
    /// </summary>
    public float tDump;

    public bool isDead;

    AudioSource source;

    public AudioClip tpSound;
    public AudioClip jumpSound;
    public AudioClip shootSound;
    void Awake(){
        source = GetComponent<AudioSource>();
    }
    void Start(){
        anim = GameObject.Find("PlayerSprite").GetComponent<Animator>();
        eyeAnim = GameObject.Find("SpriteEye").GetComponent<Animator>();
        buffTime = timeRemaining;
        tDump = timeLeft;
    }

    void OnCollisionEnter(Collision col){
        if(col.gameObject.name == "Roof"){
            GetComponent<Rigidbody>().AddForce(Vector3.down * (tpHeight / 3));
            switchLayer = numLayer;
            // The jump to the target z happens here on hitting the Roof, not when the key is
            // pressed.
            transform.position = new Vector3(transform.position.x, transform.position.y, layersZ);
            tpStart = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        SceneManager.LoadScene(0);
        isDead = GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath;

        if (isDead){
            
            GameObject.Find("VariableController").GetComponent<VariableController>().killedPlayer++;
            GameObject.Find("VariableController").GetComponent<VariableController>().graveIndex++;
            GameObject death = Instantiate(playerDeathPrefab, transform.position, transform.rotation);
            Debug.Log(death.transform.position.x);
            Destroy(gameObject);
        }
        if(teleportationOn == true){
            tDump-=Time.deltaTime;
            if(tDump < 0){
                teleportationOn = false;
                tDump = timeLeft;
            }
        }
        // These layer-index checks run before the launch checks below, which set teleportationOn,
        // so on the same key press both still see it false and both fire.
        if(Input.GetKeyDown(KeyCode.W) && teleportationOn == false && onGround && numLayer < 2){
            numLayer++;
            layersZ+=5;
        }
        if(Input.GetKeyDown(KeyCode.S) && teleportationOn == false && onGround && numLayer != 0){
            layersZ-=5;
            numLayer--;    
        }
        // Example: at layer 0, W sets numLayer 1 and layersZ 5, then this launches; switchLayer
        // stays 0 until the Roof hit.
        if(Input.GetKeyDown(KeyCode.W) && onGround == true && teleportationOn == false && switchLayer != 2){
            source.PlayOneShot(tpSound);
            teleportationOn = true;
            GetComponent<Rigidbody>().AddForce(Vector3.up * tpHeight);
            tpStart = true;
        }
        if(Input.GetKeyDown(KeyCode.S) && onGround == true && teleportationOn == false && switchLayer != 0){
            source.PlayOneShot(tpSound);
            teleportationOn = true;
            GetComponent<Rigidbody>().AddForce(Vector3.up * tpHeight);
            tpStart = true;
        }
        
        

        // The cooldown starts on the third shot; when buffTime drops below zero, fireCount returns
        // to 0 and buffTime is refilled.
        if(isShoot){
            buffTime -= Time.deltaTime;
            if(buffTime < 0)
            {
                buffTime = timeRemaining;
                fireCount = 0;
                isShoot = false;
            }
        }

        // The limit is fireCount < 4, so a fourth click before the cooldown ends still fires
        // (fireCount 4), after which shooting stops until the reset.
        if(fireCount < 4 && Input.GetMouseButtonDown(0)){
            source.PlayOneShot(shootSound);
            fireCount++;
            if(fireCount == 3){
                isShoot = true;

            }
            // Bullets take the rotation of the object tagged Defender and are pushed along their
            // own right axis with force 500.
            Quaternion defenderAngle = GameObject.FindGameObjectWithTag("Defender").transform.rotation ;
            GameObject shoot = Instantiate(boolet, booletPoint.position, defenderAngle);
            shoot.GetComponent<Rigidbody>().AddForce(shoot.transform.right * 500);
        } 
        
        // Uses fixedDeltaTime inside Update, so the distance per frame is speed times the fixed
        // step regardless of frame time.
        gameObject.transform.Translate(Vector3.right * speed * Time.fixedDeltaTime);

        RaycastHit hit;
        Vector3 origin = transform.position + GetComponent<BoxCollider>().center;
        Debug.DrawRay(origin, Vector3.down * rayLength, Color.red, 1f);
        
        // Ground is any hit below the collider centre within rayLength that is not tagged Player.
        if (Physics.Raycast (origin, Vector3.down, out hit, rayLength)) {
            // A hit on a Player-tagged object leaves onGround as it was rather than setting it
            // false.
            if(hit.transform.gameObject.tag != "Player"){
                onGround = true;
            }
            
        }else{
            onGround = false;
        }

        // A grounded jump arms one air jump; only that air jump clears canDoubleJump.
        if (Input.GetKeyDown("space") && onGround) {
                source.PlayOneShot(jumpSound);
                GetComponent<Rigidbody>().AddForce(Vector3.up * jumpHeigt);
                canDoubleJump = true; 
        }
        else{
            if(Input.GetKeyDown("space") && onGround == false && canDoubleJump){
                source.PlayOneShot(jumpSound);
                GetComponent<Rigidbody>().AddForce(Vector3.up * jumpHeigt);
                canDoubleJump = false;
            }
        }
        
        // The animators follow the ground state and tpStart, which stays true from launch until
        // the Roof collision.
        anim.SetBool("isJump", !onGround);
        anim.SetBool("isTeleport", tpStart);
        eyeAnim.SetBool("isTeleport", tpStart);
    }
}
