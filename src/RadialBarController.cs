/*
 * Updates the HUD ring each frame. The bar and label take one colour and text per player layer,
 * plus a finish style ("GJ") once FinishPoint reports finish. The bar's fill tracks the player's
 * layer-switch lockout timer tDump against the first tDump value read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RadialBarController : MonoBehaviour
{
    public Transform LoadingBar;
    public Transform LayerNumeration;
    public Transform fpsText;
    private float MaxValue;
    private float CorrentValue;
    bool isGot;

    public int LayerNumber;
    // Update is called once per frame

    void Update()
    {
        if (GameObject.Find("FinishPoint").GetComponent<FinishPointController>().finish)
        {
            // 3 is not a real layer; it only selects the finish styling below.
            LayerNumber = 3;
        }
        else
        {
            LayerNumber = GameObject.Find("Player").GetComponent<PlayerController>().numLayer;
        }
        // Labels are the layer index plus one: numLayer 0 shows "1".
        switch (LayerNumber){
            case 0:
                LoadingBar.GetComponent<Image>().color = new Color32(38, 50, 56, 255);
                LayerNumeration.GetComponent<Text>().text = "1";
                LayerNumeration.GetComponent<Text>().color = new Color32(38, 50, 56, 255);
            break;
            case 1:
                LoadingBar.GetComponent<Image>().color = new Color32(55, 71, 79, 255);
                LayerNumeration.GetComponent<Text>().text = "2";
                LayerNumeration.GetComponent<Text>().color = new Color32(55, 71, 79, 255);
            break;
            case 2:
                LoadingBar.GetComponent<Image>().color = new Color32(69, 90, 100, 255);
                LayerNumeration.GetComponent<Text>().text = "3";
                LayerNumeration.GetComponent<Text>().color = new Color32(69, 90, 100, 255);
            break;
            case 3:
                LoadingBar.GetComponent<Image>().color = new Color32(245, 245, 245, 255);
                LayerNumeration.GetComponent<Text>().text = "GJ";
                LayerNumeration.GetComponent<Text>().color = new Color32(255, 118, 64, 255);
            break;
            // Any other value only resets the bar colour and leaves the label text as it was.
            default:
                LoadingBar.GetComponent<Image>().color = new Color32(38, 50, 56, 255);
            break;
        }

        // MaxValue is captured once, on the first Update, from whatever tDump holds then; with
        // tDump at 3 that gives 300.
        if(MaxValue == 0 && !isGot){
            MaxValue = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().tDump*100;
            isGot = true;
        }
        
        // Halfway through a 3-second lockout the fill is 150/300 = 0.5; when idle, tDump rests at
        // timeLeft, so the ring is full.
        CorrentValue = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().tDump*100;
        
            LoadingBar.GetComponent<Image>().fillAmount = CorrentValue / MaxValue ;
    }
}
