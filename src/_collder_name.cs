using UnityEngine;

/// <summary>
/// Logs the collider name of the assigned robot every frame. robot must be set in the Inspector.
/// </summary>
public class _collder_name : MonoBehaviour {
	
	public GameObject robot;				//试探--可删除


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		print ("collider.name " + robot.collider.name);
	}
}
