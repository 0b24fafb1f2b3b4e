/*
 * Stops AIPath movement on a collider named robot when it enters this trigger, or on robot_xiaoyou
 * once MainButtonScript.AIpath has stayed true for ten seconds. In both cases it clears that flag
 * and the timer.
 */
using UnityEngine;

public class Triger : MonoBehaviour {
	
	public GameObject robot_xiaoyou;
	public GameObject xingdongdian;
	private float time;
	private bool otherAI;
	
	void Update () 
	{
		
		if(MainButtonScript.AIpath)
		{
			time += Time.deltaTime;
			print(time);
			xiaoyou_StopAIpath();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.collider.name == "robot")    //---碰撞到机器人---//
		{
			Debug.Log("robotCollider");
			other.GetComponent<AIPath>().enabled = false;
			MainButtonScript.AIpath = false;
			time = 0;
		}
		
	}
	
	void xiaoyou_StopAIpath()
	{
		if (time >= 10.0f)
		{
			print("time  " + time );
			robot_xiaoyou.GetComponent<AIPath>().enabled = false;
			MainButtonScript.AIpath = false ; 
			time = 0;
		}
	}
	
}
