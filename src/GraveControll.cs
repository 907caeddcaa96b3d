using UnityEngine;

/// <summary>
/// Этот класс отвечает за то, чтобы старые могилки пропали
/// </summary>
public class GraveControll : MonoBehaviour
{
    public int graveMax;
    public int graveIndex;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Anything tagged Boss that enters this trigger is destroyed.
        if (other.gameObject.tag == "Boss")
        {
            Destroy(other.gameObject);
        }
        // A grave is removed only while the shared count is above graveMax, and each removal
        // lowers that count by one.
        if(other.gameObject.tag == "Grave" && graveIndex > graveMax)
        {
            GameObject.Find("VariableController").GetComponent<VariableController>().graveIndex--;
            Destroy(other.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The count is refreshed from VariableController every frame.
        graveIndex = GameObject.Find("VariableController").GetComponent<VariableController>().graveIndex;
    }
}
