/*
 * Shows the average frame rate on screen, refreshed every half second.
 */
using UnityEngine;


public class fps : MonoBehaviour
{
    public fps()
    {
    }
   
	/// <summary>
	/// These are static, so all instances share one running total.
	/// </summary>
	private static float accum = 0;
	private static float frames = 0;
	/// <summary>
	/// It starts at 0, so the first frame already publishes a value.
	/// </summary>
	private static float timeleft;
	private float nowframe ;
    private void printFrame()
    {
        float fps = 0;
		timeleft -= Time.deltaTime;
		// Each frame adds its own time-scaled rate, e.g. 60 at 1/60s with timeScale 1.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if( timeleft <= 0.0 )
        {
			fps = accum/frames;	
			nowframe = fps;
			timeleft = 0.5f;
			accum = 0.0f;
			frames = 0.0f;
		}

    }
	
	void Update(){
		printFrame();		
	}
	
	void OnGUI(){
		GUI.color = Color.yellow;
		GUI.Label(new Rect(10, 10, 100, 100), "" + nowframe.ToString("f2"));	
	}
}
