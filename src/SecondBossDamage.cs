/*
 * Hit zone for a boss. Each Bullet-tagged trigger costs the shared bossController one hp and is
 * destroyed. The hp bar fill is bossHp over the starting health. Once hp is zero or less, the
 * parent object is destroyed after 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class SecondBossDamage : MonoBehaviour
{
    public Transform bossHpBar;
    private float MaxValue;
    private float CorrentValue;
    bool isGot;

      // Start is called before the first frame update
    void Start()
    {
        
        
        
    }
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Bullet"){
            GameObject.Find("bossController").GetComponent<bossController>().bossHp--;
            Destroy(other.gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Captured once: a starting health of 10 gives 1000, so 4 hp left fills 400/1000 = 0.4.
        if(MaxValue == 0 && !isGot){
            MaxValue = GameObject.Find("bossController").GetComponent<bossController>().MaxValue*100;
            isGot = true;
        }
        
        CorrentValue = GameObject.Find("bossController").GetComponent<bossController>().bossHp*100;
        
        bossHpBar.GetComponent<Image>().fillAmount = CorrentValue / MaxValue ;
        if(GameObject.Find("bossController").GetComponent<bossController>().bossHp <= 0){
            Destroy(transform.parent.gameObject, 5f);
            
        }
    }
}
