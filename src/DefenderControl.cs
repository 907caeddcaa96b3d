/*
 * While canBlink is set, counts buffTime down from timeRemaining and turns the animator's isBlink
 * on below zero, then counts back up and turns it off above timeRemaining; with the default 5 one
 * cycle takes about ten seconds.
 */
using UnityEngine;

public class DefenderControl : MonoBehaviour
{
    public bool canBlink;
    public float buffTime;
    public bool isBlink;
    public float timeRemaining = 5;

    void Start()
    {
        buffTime = timeRemaining;
    }

    // Update is called once per frame
    void Update()
    {
        if (canBlink)
        {
            // Looked up every frame, on this object or one of its children.
            Animator defenderAnim = GetComponentInChildren<Animator>();
            if (!isBlink)
            {
                buffTime -= Time.deltaTime;
                if (buffTime < 0)
                {
                    isBlink = true;
                    defenderAnim.SetBool("isBlink", isBlink);
                }
            }
            else
            {
                buffTime += Time.deltaTime;
                if (buffTime > timeRemaining)
                {
                    buffTime = timeRemaining;
                    isBlink = false;
                    defenderAnim.SetBool("isBlink", isBlink);
                }
            }
        }
    } 
}
