using UnityEngine;

public class _Camera_Manger : MonoBehaviour {
	
	
	public GameObject[]camera;
	float time;
	public static bool camera_selete;
	// Use this for initialization
	void Start () {
		time=0;
		// The flag is static, so it is reset here rather than kept from an earlier load.
		camera_selete = false;
	}
	
	// Update is called once per frame
	void Update () {
		}
	/// <summary>
	/// Fires every physics step while touching a qiangbi collider, so camera 1 stays active and the
	/// flag is set again.
	/// </summary>
	void OnTriggerStay(Collider other){
		if(other.collider.tag=="qiangbi"){
			camera_selete=true;
			Close_camera2();
		}
		
	}
	
	public void Close_camera2(){
		NGUITools.SetActive( camera[1], true);
		NGUITools.SetActive( camera[0],false);
	}
}
