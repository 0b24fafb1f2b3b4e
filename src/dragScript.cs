/*
 * Extends NGUI's drag-and-drop item so that map spots can be dragged onto a slot and recorded in
 * SpotsManager. OnDragStart refuses every drag while MainButtonScript.c_SpotDragBool is set, then
 * applies the interactable, touch and restriction checks. On release onto an object tagged
 * BorderCS, the spot registered at the parent's old position is removed and the item is reparented
 * onto that surface. A new FunctionSpot with the surface's local position and m_spotType is then
 * added unless MainButtonScript.addspot is set. On any other surface the item only moves halfway
 * back toward zero.
 */
using UnityEngine;

public class dragScript : UIDragDropItem {
	
	public byte m_spotType ;
	public GameObject Rename ;
	
	public bool pressClose;	
	
	MainButtonScript  main = new MainButtonScript();
	
	protected override void OnDragStart()
	{
		
		if(MainButtonScript.c_SpotDragBool)
		{
			Debug.Log("Return,haha");
			return;	
		}
		

		if(!interactable) return;

		if (!enabled || mTouch != UICamera.currentTouch) return;

		if (restriction != Restriction.None)
		{
			if (restriction == Restriction.Horizontal)
			{
				Vector2 totalDelta = mTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) < Mathf.Abs(totalDelta.y)) return;
			}
			else if(restriction == Restriction.Vertical)
			{
				Vector2 totalDelta = mTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) > Mathf.Abs(totalDelta.y)) return;
			}
			else if (restriction == Restriction.PressAndHold)
			{
				return;
			}
		}
		StartDragging();
	}
	
	protected override void OnDragDropRelease (GameObject surface)
	{
		base.OnDragDropRelease (surface);
		
		//--------位置重叠物体虽然删除，但是地图上的对象没有删除，下面是解决这个问题---------//
		
		if(surface.tag == "BorderCS")				//----右侧弹出框-----//
		{
			
			// Looks up the spot by the parent's position before reparenting, because afterwards
			// the parent is the surface and the old position is lost.
			FunctionSpot oldSpot = SpotsManager.Find(this.transform.parent.localPosition);
			print(this.transform.name);
			//----指针赋空操作------//
			if(oldSpot != null)
			{
				SpotsManager.RemoveSpot(oldSpot);
			}
			
			this.transform.parent = surface.transform;
			this.transform.localPosition = Vector3.zero;

			
			FunctionSpot newSpot = new FunctionSpot();
			newSpot.fx = surface.transform.localPosition.x;
			newSpot.fy = surface.transform.localPosition.y;
			newSpot.fz = surface.transform.localPosition.z;
			newSpot.spotName = "新建点";
			newSpot.spotType = m_spotType;
			
			if(!MainButtonScript.addspot)
			SpotsManager.AddSpot( newSpot);	
		}
		else
		{
			// Lerp with 0.5 moves halfway, so a local position of (10, 0, 0) becomes (5, 0, 0).
			transform.localPosition = Vector3.Lerp(transform.localPosition,Vector3.zero,0.5f);
		}
		
	}
}
