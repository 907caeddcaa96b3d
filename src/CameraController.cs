using UnityEngine;

/// <summary>
/// Отвечает за камеру
/// </summary>
public class CameraController : MonoBehaviour
{
    public PlayerController thePlayer;
    private Vector3 lastPlayerPosition;
    private float distanceToMove;

    // Start is called before the first frame update
    void Start()
    {
        // The player is looked up only once. Null is checked below because the boss can destroy
        // the player object.
        thePlayer = FindObjectOfType<PlayerController>(); // получение объекта игрока
        lastPlayerPosition = thePlayer.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (thePlayer != null)
        {
            // Only x follows the player, by the change since the last frame, so the starting
            // offset between camera and player is kept.
            distanceToMove = thePlayer.transform.position.x - lastPlayerPosition.x;
            transform.position = new Vector3(transform.position.x + distanceToMove, transform.position.y, transform.position.z);
            lastPlayerPosition = thePlayer.transform.position;

        }
    }
}
