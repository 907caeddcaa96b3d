using UnityEngine;
/// <summary>
/// Класс отвечает за расположения и граффику вокруг кхлоров на 2 слоях
/// </summary>
public class BuildingsControll : MonoBehaviour
{

    private float playerSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // Speed is read once at start, so later changes such as the pause setting it to 0 are not
        // seen.
        playerSpeed = GameObject.Find("Player").GetComponent<PlayerController>().speed;
    }

    // Update is called once per frame
    void Update()
    {
        // Only buildings at exactly z 15 or z 20 move and get restyled; any other depth is left as
        // placed. With player speed 5 the factor is -0.5 here and -1 at z 20.
        if (transform.position.z == 15)
        {
            gameObject.transform.Translate(Vector3.right *(-playerSpeed + 4.5f) * Time.deltaTime);
            transform.localScale = new Vector3(0.8f,0.8f);
            gameObject.GetComponent<SpriteRenderer>().color = new Color32(55, 71, 79, 255);
        }

        if (transform.position.z == 20)
        {
            transform.localScale = new Vector3(0.5f,0.5f);
            gameObject.transform.Translate(Vector3.right * (-playerSpeed + 4f ) * Time.deltaTime);
            gameObject.GetComponent<SpriteRenderer>().color = new Color32(69, 90, 100, 255);
        }
    }
}
