using UnityEngine;

public class FPS : MonoBehaviour {
	

    public float updateInterval = 0.5F;
    private float accum = 0f; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
 
	// Use this for initialization
	void Start () 
	{
        // Without a GUIText there is nowhere to show the rate, so the script turns itself off.
        if( !guiText )
        {
            enabled = false;
            return;
         }
         timeleft = updateInterval;  	
	}
	
	// Update is called once per frame
	void Update () 
	{
         timeleft -= Time.deltaTime;
         // timeScale/deltaTime is this frame's rate. For example, deltaTime 0.02 at timeScale 1
         // adds 50.
         accum += Time.timeScale/Time.deltaTime;
         ++frames;
         // Interval ended - update GUI text and start new interval
		
         if( timeleft <= 0.0 )
         {
             // display two fractional digits (f2 format)
			
			 float fpsAccum = accum/frames;
             guiText.text = System.String.Format ("{0:F2} FPS",fpsAccum);

			 // Below 10 shows red, 10 up to 30 shows yellow, and 30 or more shows green.
			 if(fpsAccum < 10)
				guiText.material.color = Color.red;
		     else 
		 		if(fpsAccum < 30)
			 		guiText.material.color = Color.yellow;
			 	else
			     	guiText.material.color = Color.green;
             timeleft = updateInterval;
             accum = 0.0F;
             frames = 0;
         }

	}
}
