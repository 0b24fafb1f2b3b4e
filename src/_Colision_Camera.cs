/*
 * Pushes the camera forward when it hits a wall and resets it after it leaves. Entering a trigger
 * tagged qiangbi moves the local position 3.5 units along z. Leaving it sets Pengzhuangqi, and
 * Update then adds up time until more than two seconds have passed and puts the camera at (0, 4,
 * -6). Staying inside a wall clears the flag, which pauses the countdown.
 */
using UnityEngine;

public class _Colision_Camera : MonoBehaviour {
	
	private bool Pengzhuangqi;
	private float time;
	// Use this for initialization
	void Start () {
		Pengzhuangqi = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Pengzhuangqi)
		{
			time += Time.deltaTime;
			print("time " + time);
			
			if(time > 2.0f )
			{
				print ("if time >5");
				gameObject.transform.localPosition = new Vector3(0,4.0f,-6.0f);			//---距离上次 ， 上次的偏移量-----//
				print ("time2 " + time );
				Pengzhuangqi = false;
				time = 0;
				
				print ("Pengzhuangqi  "+Pengzhuangqi);
				print ("xixihahaha");
			}
		}
		
	}
				
	void OnTriggerEnter(Collider other)
	{
		// Ignored while the reset countdown runs, so entering a wall during that time does not
		// push the camera again.
		if (other.collider.tag == "qiangbi" && !Pengzhuangqi)			//-----处于墙裙时----//
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x , gameObject.transform.localPosition.y ,
				gameObject.transform.localPosition.z + 3.5f);
		}
		
	}	
	
	void OnTriggerStay(Collider other)
	{
		if (other.collider.tag == "qiangbi")			//-----处于墙裙时----//
		{
			Pengzhuangqi = false;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		Debug.Log ("OnTriggerExit");
		if (other.collider.tag == "qiangbi")			//---离开墙群时----//
		{
			Debug.Log ("OnTriggerExitHAHA");
			Pengzhuangqi = true;
		}
	}
	
}
