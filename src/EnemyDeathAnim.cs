/*
 * Tints every sprite in eBody each frame by the layer number that BulletControl sets when it
 * spawns this death effect, and destroys the effect after timeOfLife seconds.
 */
using UnityEngine;

/// <summary>
/// Класс реализует графическую часть смерти робота
/// </summary>
public class EnemyDeathAnim : MonoBehaviour
{
    public GameObject[] eBody;
    public int LayerNumber;
    public float timeOfLife = 5;
    // Start is called before the first frame update
    void Start()
    {
        // Scheduled once, with a default delay of 5 seconds.
        Destroy(gameObject, timeOfLife);
    }

    // Update is called once per frame
    void Update()
    {
        // Layers 1 and 2 get the same tints that BuildingsControll gives objects at z 15 and 20;
        // any other value falls back to the layer 0 colour.
        switch(LayerNumber)
        {
            case 0:
                for (int i = 0; i < eBody.Length; i++)
                {
                    eBody[i].GetComponent<SpriteRenderer>().color = new Color32(38, 50, 56, 255);
                }
                break;
            case 1:
                for (int i = 0; i < eBody.Length; i++)
                {
                    eBody[i].GetComponent<SpriteRenderer>().color = new Color32(55, 71, 79, 255);
                }
                break;
            case 2:
                for (int i = 0; i < eBody.Length; i++)
                {
                    eBody[i].GetComponent<SpriteRenderer>().color = new Color32(69, 90, 100, 255);
                }
                break;
            default:
                for (int i = 0; i < eBody.Length; i++)
                {
                    eBody[i].GetComponent<SpriteRenderer>().color = new Color32(38, 50, 56, 255);
                }
                break;
        }
    }
}
