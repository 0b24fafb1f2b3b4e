/*
 * Each frame, whenever border has no children left, Update adds a fresh ChildObjet copy under it
 * through NGUITools.AddChild.
 */
using UnityEngine;

public class DragParent : MonoBehaviour {

	public GameObject border;
	public GameObject ChildObjet;

	private MainButtonScript main;
	// Use this for initialization
	void Awake () 
	{
	
	}
	void Update()
	{
		if(border.transform.childCount==0)
		  {
				NGUITools.AddChild(border,ChildObjet);
		  }
	}
}
