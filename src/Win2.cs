/*
 * Shows end-of-level statistics read from PlayerPrefs, with only replay and quit buttons. Start
 * fills the four texts once. A touch that begins on a button swaps in its pressed image and may
 * play a click. A touch that ends on one clears three enemy flags and loads either
 * "counterStrike1" or "MainMenu".
 */
using UnityEngine;

[System.Serializable]
public class Win2 : MonoBehaviour {
	
	public GUITexture rePlay;
	public GUITexture quit;
	public GUITexture next;

	
	public Texture2D[] rePlaySelectors;
	public Texture2D[] quitSelectors;
	
	object bulletUsed; 
	object injured; 
	
	object killed; 	
	int timer;
	
	public GUIText bullets ;	
	public GUIText injuries ;	
	public GUIText killings ;	
	public GUIText duration ;
	
	public AudioClip button_click;
	
	public void Start()
	{	
		bulletUsed = PlayerPrefs.GetInt("bulletUsed");		
		bullets.text = string.Empty + bulletUsed;		
		
		injured = PlayerPrefs.GetInt("kitUsed");		
		injuries.text =  string.Empty + injured;		
		
		killed = PlayerPrefs.GetInt("killed");		
		killings.text =  string.Empty +  killed ;
		Debug.Log(PlayerPrefs.GetInt("killed"));
		
		
		timer = PlayerPrefs.GetInt("duration");
       	
       	// A stored 59 shows "0 : 59" and 60 shows "1 : 0", since the seconds are not zero-padded.
       	int minutes=(timer/60);
        int seconds=(timer%60);
        
        duration.text = string.Empty + minutes + " : " + seconds;	
  

	}
	
	public void Update()
	{	
	
		//select a button
		if (Input.touchCount > 0)
		{
			foreach(Touch t in Input.touches)
			{
		    	// Touches in the moved or stationary phases match neither branch and leave the
		    	// textures unchanged.
		    	if(t.phase == TouchPhase.Began)
		      		{
		     				//if replay button being touch
		     				if (rePlay.HitTest(t.position))
		     				{
		     					if(PlayerPrefs.GetInt("ON") == 0)
		     					audio.PlayOneShot(button_click);
		     					
		     					rePlay.texture = rePlaySelectors[1];
		     				}
		     				else
		     				if (quit.HitTest(t.position))
		     				{	
		     					if(PlayerPrefs.GetInt("ON") == 0)
		     					audio.PlayOneShot(button_click);
		     					
		     					quit.texture = quitSelectors[1];
		     				}

     		
		     		}
		     	//if button not being touch a.k.a released, go back to normal
		     	else if(t.phase == TouchPhase.Ended)
		     			{
		    					   	
		     					// Static flags outlive a scene load, so the done flags of Enemy1
		     					// to Enemy3 are cleared before either load.
		     					if (rePlay.HitTest(t.position))
		     					{
		     						//value back to initial
     							Enemy1.done1 = false;
			     				Enemy2.done2 = false;
			     				Enemy3.done3 = false;
			     				Application.LoadLevel("counterStrike1");
		     					}
		     					else
		     					if (quit.HitTest(t.position))
		     					{
		     						Enemy1.done1 = false;
			     					Enemy2.done2 = false;
			     					Enemy3.done3 = false;
			     					Application.LoadLevel("MainMenu");
		     					}
		     					// Any ended touch, on a button or not, returns both buttons to
		     					// their normal images.
		     					rePlay.texture = rePlaySelectors[0];
		     					quit.texture = quitSelectors[0];
		     				}
		     	}		     
		     	
		}
	
	}	
	
}
