using UnityEngine;

[System.Serializable]
public class Tracking : MonoBehaviour {

	public Transform target; //the object we will be locating
	
	public Tracking()
	{
	}
	

	public void Start () {
	}
	
	public void Update ()
	{
		Vector3 screenPos = Camera.main.WorldToViewportPoint(target.position); //viewport position of the target
		Vector3 pos = transform.position;
		pos.x = screenPos.x; //collect that point then assign to x			
		pos.y = (screenPos.y + 0.045f); //collect that point, slightly raised, then assign to y
		pos.z = screenPos.z; //collect that point then assign to z
		transform.position = pos;
		
		if(Camera.main.fieldOfView == 20)
		{
			pos.y = (screenPos.y + 0.14f);
			transform.position = pos;
		}
	}
}
