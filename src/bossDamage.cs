/*
 * Hit zone for a boss. Each Bullet-tagged trigger lowers the shared bossController's bossHp by one
 * and is destroyed. The bar fill shows bossHp against the starting health captured on the first
 * Update: 3 of 12 gives 0.25.
 */
using UnityEngine;
using UnityEngine.UI;

public class bossDamage : MonoBehaviour
{
    public GameObject eye;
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
       if(MaxValue == 0 && !isGot){
            MaxValue = GameObject.Find("bossController").GetComponent<bossController>().MaxValue*100;
            isGot = true;
        }
        
        CorrentValue = GameObject.Find("bossController").GetComponent<bossController>().bossHp*100;
        
        bossHpBar.GetComponent<Image>().fillAmount = CorrentValue / MaxValue ;
    
    }
}
