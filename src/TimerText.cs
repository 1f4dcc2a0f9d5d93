/*
 * Displays GameControl's Timer as a whole number, truncated toward zero, and rewrites the Text
 * only when that integer changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerText : MonoBehaviour {

	private Text timerText;
	
	// Use this for initialization
	void Start () {
		timerText = GetComponent<Text>();
		timerText.text = ((int)GameControl.instance.Timer).ToString();
	}

	// Update is called once per frame
	private void Update () {
		if(int.Parse(timerText.text) != (int)GameControl.instance.Timer){
			timerText.text = ((int) GameControl.instance.Timer).ToString();
		}
	}
}
