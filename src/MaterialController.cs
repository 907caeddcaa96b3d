using UnityEngine;
/// <summary>
/// Класс предназначен для присвоения материалов в зависимости от слоя
/// </summary>
public class MaterialController : MonoBehaviour
{
    public Material[] materials;
    public SpriteRenderer rend;

    public int layerNumber;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
        rend.enabled = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        // switchLayer indexes materials, so it must stay between 0 and materials.Length - 1. It is
        // re-read every frame.
        layerNumber = GameObject.Find("Player").GetComponent<PlayerController>().switchLayer;
        rend.sharedMaterial = materials[layerNumber];
    }
}
