/*
 * Handles a menu button: it shows a pressed texture on touch or mouse down and a released texture
 * on release, and on release it loads a scene chosen by btnsType (Play loads SelectLevel, next
 * loads Credits).
 */
using UnityEngine;

public class EnumButton : MonoBehaviour {
public MenuButtons btnsType = MenuButtons.Play;
public GUITexture btn_guitexture;
public Texture2D[] btn_tex2d;

void Start (){

}

void Update (){

	if (Input.touchCount > 0)
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				// btn_tex2d[0] is the pressed look and [1] the released look, so the array needs
				// two entries. The action fires only when a touch ends over the button.
				if (btn_guitexture.HitTest(touch.position))
				{
					btn_guitexture.texture = btn_tex2d[0];
				}
			}
			if (touch.phase == TouchPhase.Ended)
			{
				if (btn_guitexture.HitTest(touch.position))
				{
					btn_guitexture.texture = btn_tex2d[1];
					performAction();
				}
			}
		}
	}
}

void OnMouseDown(){
	btn_guitexture.texture = btn_tex2d[0];
}

void OnMouseUp(){
	btn_guitexture.texture = btn_tex2d[1];
	performAction();
}
void performAction(){
	
	switch(btnsType){
		case MenuButtons.Play:
			Application.LoadLevel("SelectLevel");
			break;
		case MenuButtons.next:
			Application.LoadLevel("Credits");
			break;
	
}
}
}
