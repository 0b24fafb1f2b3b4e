/*
 * Two public handlers, each only logging its own name to the console.
 */
using UnityEngine;

public class Behavior_Script : MonoBehaviour {
	public void Behavior_daiji () {	
		print ("Behavior_daiji");
	}

	public void Behavior_zhidingdian () {	
		print ("Behavior_zhidingdian");
	}
}
