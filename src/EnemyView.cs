using UnityEngine;

public class EnemyView : MonoBehaviour
{
    public bool isShoot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// There is one flag and no count: it is true from the player entering the area until the
    /// player leaves it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            isShoot = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            isShoot = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
