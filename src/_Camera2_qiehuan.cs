/*
 * While the static _Camera_Manger.camera_selete flag is set, turns camera[1] toward the robot for
 * five seconds, then clears the flag and switches back to camera[0].
 */
using UnityEngine;

public class _Camera2_qiehuan : MonoBehaviour {

	float time;
	_Camera_Manger manger = new _Camera_Manger (); 
	public GameObject[] camera;
	public GameObject robot;
	void Start () {
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (_Camera_Manger.camera_selete) {
			time+=Time.deltaTime;
			camera [1].transform.rotation = Quaternion.Lerp (camera [1].transform.rotation, Quaternion.Euler (0, -90, 0),0.2f);
			camera[1].transform.LookAt(robot.transform);
			// time advances only while the flag is set and is reset here, so each new trigger gets
			// a full five seconds.
			if(time>5){
				time=0;
				_Camera_Manger.camera_selete=false;
				Close_camera1();
			}
		}

	}

	public void Close_camera1(){
		NGUITools.SetActive(camera[0], true);
		NGUITools.SetActive(camera[1],false);
	}


}
