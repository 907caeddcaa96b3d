using UnityEngine;

/// <summary>
/// Класс реализует следование защитника за игроком в игровом мире
/// </summary>
public class DefenderFollow : MonoBehaviour
{
    public GameObject defenderObj;
    public GameObject player;
    private Vector3 specificVector;

    public float smoothSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This object takes the player's depth each frame.
        transform.position = new Vector3(transform.position.x, transform.position.y, player.transform.position.z);
        specificVector = new Vector3(transform.position.x, transform.position.y, defenderObj.transform.position.z);
        // The defender eases toward this x and y but keeps its own z. With smoothSpeed 5 at 0.02 s
        // per frame, it closes 10% of the gap each frame.
        defenderObj.transform.position = Vector3.Lerp(defenderObj.transform.position, specificVector  , smoothSpeed * Time.deltaTime);
    }
}
