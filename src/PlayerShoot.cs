using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
    public float booletSpeed;
    public float playerSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // Reads the player's speed once, at spawn.
        playerSpeed = GameObject.Find("Player").GetComponent<PlayerController>().speed;
    }

    // Update is called once per frame
    void Update()
    {
        // The shot always travels at twice the player's run speed on x, keeping gravity's y
        // velocity.
        GetComponent<Rigidbody>().velocity = new Vector2(playerSpeed*2, GetComponent<Rigidbody>().velocity.y);
    }

}
