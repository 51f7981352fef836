using UnityEngine;

public class Screenshots : MonoBehaviour {
    private int counter = 1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.S))
        {
            // Files are named 1.png, 2.png, and so on; the counter restarts at 1 each run.
            Application.CaptureScreenshot(counter + ".png");
            counter++;
        }
	}
}
