/*
 * Holds the shared boss state. At Start it picks the boss by scene name: "0_3", "0_6" and "0_9"
 * give index 0, 1 and 2, and any other name gives 0. It then sets bossHp and MaxValue from
 * healthPoints; the damage scripts decrement bossHp and read MaxValue. In 0_3, bosses spawn at a
 * random point every timeLeft seconds until the finish point's bossFinish flag, then one appears
 * above the player. In 0_6, one rises from below the player after bossFinish. In 0_9, zero hp
 * starts the ending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class bossController : MonoBehaviour
{
    public GameObject[] bosses;
    public int[] healthPoints;
    public Transform[] points;
    [HideInInspector]
    public int bossHp;
    public GameObject FinishPoint;
    private float tDump;
    [HideInInspector]
    public float timeLeft;
    [HideInInspector]
    public int pointSelect;
    GameObject go;
    int bossSelector;
    [HideInInspector]
    public string correntScene;
    [HideInInspector]
    public float MaxValue;
    [HideInInspector]
    float timeLeftpref = 4;
    [HideInInspector]
    float tdumpref;

    // Start is called before the first frame update
    void Start()
    {
        correntScene = SceneManager.GetActiveScene().name;
        tDump = timeLeft;
        tdumpref = timeLeftpref;
        switch (correntScene){
            case "0_3":
                bossSelector = 0;
                break;
            case "0_6":
                bossSelector = 1;
                break;
            case "0_9":
                bossSelector = 2;
                break;
            default:
                bossSelector = 0;
                break;
        }
        // Health is read after the switch, so each boss level starts with its own entry.
        bossHp = healthPoints[bossSelector];
        MaxValue = bossHp;
    }

    // Update is called once per frame
    void Update()
    {
        var player = GameObject.Find("Player");
        if(correntScene == "0_3" ){

            // Both spawn branches require bossHp > 1, so with 1 hp left no further bosses appear.
            if(GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath == false && bossHp > 1 ){
                if(FinishPoint.GetComponent<FinishPointController>().bossFinish){
                    if(go == null){
                        go = Instantiate(bosses[bossSelector]);
                        // go holds only the last spawned object, so in this phase a new boss
                        // appears only after the previous one has been destroyed.
                        go.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 20, player.transform.position.z);
                    }
                }else{
                    tDump -= Time.deltaTime;
                    if(tDump < 0){
                        // The int overload of Random.Range excludes the upper bound, so only
                        // points 0, 1 and 2 are used, and points needs at least three entries.
                        pointSelect = Random.Range(0, 3);
                        go = Instantiate(bosses[bossSelector]);
                        go.transform.position = new Vector3(points[pointSelect].position.x, points[pointSelect].position.y, player.transform.position.z);
                        tDump = timeLeft; 
                    
                    }
                }
            }
        }
        if(correntScene == "0_6"){
            if(GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath == false && bossHp > 1 && FinishPoint.GetComponent<FinishPointController>().bossFinish){
                    if(go == null){
                        go = Instantiate(bosses[bossSelector]);
                        go.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - 5, player.transform.position.z);
                        go.GetComponent<Rigidbody>().AddForce(Vector3.up * 400);
                    }
        }
        }
        if(correntScene == "0_9"){
            // Once the final boss reaches zero, after 4 seconds all saved progress is erased
            // and the main menu loads.
            if(GameObject.Find("VariableController").GetComponent<VariableController>().playerDeath == false && bossHp <= 0){
                tdumpref -= Time.deltaTime;
                if(tdumpref < 0){
                    PlayerPrefs.DeleteAll();
                    SceneManager.LoadScene("MainMenu");
                }
            }
        }
    }
}
