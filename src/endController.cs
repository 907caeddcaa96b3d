using UnityEngine;
using UnityEngine.SceneManagement;

public class endController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Anything except Ground stops colliding with this object, so it passes through.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag != "Ground") {
            Physics.IgnoreCollision(other.GetComponent<Collider>(), GetComponent<Collider>());
        } 
    }
}
