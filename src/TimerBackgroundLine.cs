using UnityEngine;
using UnityEngine.UI;

public class TimerBackgroundLine : MonoBehaviour {
    private Image timerBackgroundLine;
    
    // Use this for initialization
    void Start () {
        timerBackgroundLine = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
        timerBackgroundLine.fillAmount = GameControl.instance.Timer / GameControl.instance.GetLevelTime();
    }
}
