/*
 * Shows end-of-level statistics read from PlayerPrefs and drives three touch buttons: replay, quit
 * and next. Start fills the four texts once, waits a second, then plays the "Next" animation on
 * the next button. In Update, a touch that begins on a button swaps in its pressed image and may
 * play a click. A touch that ends on a button resets the time scale, clears the enemy flags and
 * loads a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Win : MonoBehaviour {
	
	public GUITexture rePlay;
	public GUITexture quit;
	public GUITexture next;

	public Texture2D[] rePlaySelectors;
	public Texture2D[] quitSelectors;
	public Texture2D[] nextSelectors;
	
	object bulletUsed; 
	object injured; 
	
	object killed; 	
	int timer;
    
	public GUIText bullets ;	
	public GUIText injuries ;	
	public GUIText killings ;	
	public GUIText duration ;
	
	public AudioClip button_click;
	
	public IEnumerator Start()
	{	
		bulletUsed = PlayerPrefs.GetInt("bulletUsed");		
		bullets.text = string.Empty + bulletUsed;		
		
		injured = PlayerPrefs.GetInt("kitUsed");		
		injuries.text =  string.Empty + injured;		
		
		killed = PlayerPrefs.GetInt("killed");		
		killings.text =  string.Empty +  killed ;
		Debug.Log(PlayerPrefs.GetInt("killed"));

       	timer = PlayerPrefs.GetInt("duration");
       	
       	// Splits whole seconds into minutes and remainder; a stored 125 gives 2 and 5, shown as "2
       	// : 5" with no zero padding.
       	int minutes=(timer/60);
        int seconds=(timer%60);
        
        duration.text = string.Empty + minutes + " : " + seconds;	
        
        yield return new WaitForSeconds(1);
        next.animation.Play("Next");   		

	}
	
	public void Update()
	{	
	
		//select a button
		if (Input.touchCount > 0)
		{
			foreach(Touch t in Input.touches)
			{
		    	// Buttons are tested in the order replay, quit, next, so one touch changes at most
		    	// one button.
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
		     				else
		     				if (next.HitTest(t.position))
		     				{	
		     					if(PlayerPrefs.GetInt("ON") == 0)
		     					audio.PlayOneShot(button_click);
		     					
		     					next.texture = nextSelectors[1];
		     				}

     		
		     		}
		     	//if button not being touch a.k.a released, go back to normal
		     	else if(t.phase == TouchPhase.Ended)
		     			{
		    					   	
		     					if (rePlay.HitTest(t.position))
		     					{
			     					// Time.timeScale is global and keeps its value across scene
			     					// loads, so it is set back to 1 before each load.
			     					Time.timeScale = 1;
			     							     			
			     					clearData();
			     					
			     					Application.LoadLevel(Application.loadedLevel);
		     					}
		     					else
		     					if (quit.HitTest(t.position))
		     					{
			     					Time.timeScale = 1;
			     					
			     					clearData();
			     					
			     					Application.LoadLevel("MainMenu");
		     					}
		     					else
		     					if (next.HitTest(t.position))
		     					{
			     					Time.timeScale = 1;
			     					
			     					clearData();
			     					
			     					SelectLevel.mission_no = true;
			     					// Stops the "Next" animation started in Start, then sets a
			     					// fixed scale on the button before leaving the scene.
			     					next.animation.Stop(); 
									next.transform.localScale = new Vector3(0.085f,0.13f, 1);		
			     					Application.LoadLevel("SelectLevel");
		     					}
		     					// Runs for every ended touch, hit or not, so a press released off
		     					// a button still returns all three to their normal images.
		     					rePlay.texture = rePlaySelectors[0];
		     					next.texture = nextSelectors[0];
		     					quit.texture = quitSelectors[0];
		     				}
		     	}		     
		     	
		}
	
	}
	
	//To clear data bit
	public void clearData()
	{
		// Static fields keep their values across scene loads, so all seven enemy done flags are
		// set back to false before each load.
		Enemy1.done1 = false;
  		Enemy2.done2 = false;
  		Enemy3.done3 = false;
  		Enemy4.done4 = false;
  		Enemy5.done5 = false;
		Enemy6.done6 = false;
		Enemy7.done7 = false;
	}
	
}
