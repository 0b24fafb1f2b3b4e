/*
 * Drives a multi-step task editor built from NGUI panels by showing and hiding scene objects in
 * response to button callbacks. Awake looks up each panel by its scene name and then hides most of
 * them. Each public Onclick method switches a fixed set of panels on or off, moving the user from
 * the task list through the name, trigger condition, behavior and end steps and back. The
 * left-menu entries come in pairs, a plain object and an Active object, and the methods that set
 * the menu show the Active copy of the current step and the plain copy of the others. The
 * inspector arrays c_ConObject and c_Xingweiguanli hold further sub-panels addressed by index,
 * while c_clickObjet and c_zhezhao track a highlighted item.
 */
using UnityEngine;

public class RenWuBianJiScript : MonoBehaviour {
	
	//-----编辑界面纠结的命令-----//
	private GameObject  c_InputbehaviornameObject;
	private GameObject  c_maskBackground;
	private GameObject  c_ModifyTaskObject;
	
	private GameObject  c_ConditionsObject;
	private GameObject  c_RobotBehaviorBackground;
	private GameObject  c_StarBehaviorObject;
	
	
	//------行为功定义------//
	private GameObject c_Behaviorobject;
	
	private GameObject c_Behaviorclassobject;			//-----行为分类界面----//
	private GameObject c_Behaviorattributeobject;			//-----行为属性界面-----//
	
	private GameObject c_Behaviornameobject;							//----行为名字部分命令
	
	
	
	
	//-------结束行为定义-----//
	private GameObject c_EndBehavioractionObject;
	private GameObject c_EndBehaviorattributeObject;
	//-------保存任务-------//
	private GameObject c_SavetaskObject;
	//-------退出元素编辑界面-----//
	private GameObject c_TuichuButton;
	
	
	
	//------任务编辑界面定义-----//
	private GameObject c_TastModifyBackground;
	
	/// <summary>
	/// Left-menu entries: each step has a plain object and an _Active twin, and the switching
	/// methods show one of each pair and hide the other.
	/// </summary>
	private GameObject c_name;
	private GameObject c_name_Active;
	private GameObject c_triggercondition;
	private GameObject c_triggercondition_Active;
	
	
	private GameObject c_behavior;
	private GameObject c_behavior_Active;
	
	
	private GameObject c_end;
	private GameObject c_end_Active;
	
	
	//-------编辑界面父物体，将整个页面隐藏-----//
	private GameObject c_titleObject;
	//------返回按钮-----------//
	private GameObject c_Backbutton;
	private GameObject c_RobotBehaviorBackgroundObject;
	
	
	
	///--------任务列表控制-----//
	private GameObject c_TastlistObject;
	private GameObject c_listObject;					//----列表物体-----//
	private GameObject c_taskListLabel;
	private GameObject c_DeleteButton;
	private GameObject c_CreateButton;
	private GameObject  c_ModifyButton;
	
	
	
	
	//点击高亮不消失，组合时清理
	GameObject c_click_target;
	
	/// <summary>
	/// Items that can be highlighted. OnClick_GaoLiangDisable matches the touched object against
	/// these, and Onclick_DeleteButton finds the highlighted one by its position.
	/// </summary>
	public GameObject[] c_clickObjet;
	
	/// <summary>
	/// Found under the scene name zhezhang in Awake. It marks the selected item by being moved onto
	/// that item's position, and that position is the only record of which item is selected.
	/// </summary>
	private GameObject c_zhezhao;
	
	/// <summary>
	/// Trigger-condition sub-panels set in the inspector. Indices 0 and 1 are shown together by
	/// OnclickConditionsObject and index 2 by Onclick_Shibie, so with fewer than three entries
	/// those calls throw IndexOutOfRangeException.
	/// </summary>
	public GameObject[] c_ConObject;
	
	/// <summary>
	/// Behavior-management panels opened by index 0 through 10 by the Onclick_fanhuizhi handlers,
	/// so all eleven handlers work only if the array has at least eleven entries.
	/// </summary>
	public GameObject[] c_Xingweiguanli;
	
	// Use this for initialization
	void Awake () 
	{
		// Every lookup runs before anything is hidden, because GameObject.Find returns only active
		// objects and would give null for a panel that was already switched off.
		c_InputbehaviornameObject = GameObject.Find("Input behavior name Object");
		c_maskBackground = GameObject.Find("mask Background");
		c_ModifyTaskObject = GameObject.Find("Modify taskObject");
		
		c_ConditionsObject = GameObject.Find("ConditionsObject");
		c_RobotBehaviorBackground = GameObject.Find("Robot Behavior Background");
		c_StarBehaviorObject = GameObject.Find("Star Behavior Object");
		
		//-----行为----//
		c_Behaviorobject = GameObject.Find("Behavior object");	
		
		c_Behaviorclassobject = GameObject.Find("Behavior class object");	
		c_Behaviorattributeobject = GameObject.Find("Behavior attribute object");	
		c_Behaviornameobject = GameObject.Find("Behavior name object");	
		
		
		
		c_EndBehavioractionObject = GameObject.Find("End Behavior action Object");	
		c_EndBehaviorattributeObject = GameObject.Find("End Behavior attribute Object");	
		c_SavetaskObject = GameObject.Find("Save task Object");
		
		c_TuichuButton = GameObject.Find("Tuichu Button");
		c_TastModifyBackground = GameObject.Find("Tast Modify Background");
	
		//---左侧菜单部分---//
		c_name = GameObject.Find("name");
		c_name_Active = GameObject.Find("name Active");
		c_triggercondition = GameObject.Find("trigger condition");
		c_triggercondition_Active = GameObject.Find("trigger condition Active");
	
	    c_behavior = GameObject.Find("behavior");
		c_behavior_Active = GameObject.Find("behavior Active");

		c_end = GameObject.Find("end");
		c_end_Active = GameObject.Find("end Active");
		
		c_titleObject = GameObject.Find("titleObject");
		c_Backbutton = GameObject.Find("Back Button");
		c_RobotBehaviorBackgroundObject = GameObject.Find("Robot BehaviorBackground Object");
		c_DeleteButton = GameObject.Find("DeleteButton");
		c_TastlistObject = GameObject.Find("Tast list Object");
		c_zhezhao = GameObject.Find("zhezhang");
			
		
		//tasklist
		c_listObject = GameObject.Find("List Object");
		c_taskListLabel = GameObject.Find("task list label");
		
		// Start with the editor closed. Objects not listed here, such as the task list and the
		// left-menu entries, keep whatever state the scene gave them.
		NGUITools.SetActive(c_titleObject,false);
		NGUITools.SetActive(c_InputbehaviornameObject,false);
		NGUITools.SetActive (c_maskBackground, false);
		NGUITools.SetActive (c_ModifyTaskObject, false);
		NGUITools.SetActive (c_RobotBehaviorBackground, false);
		
		NGUITools.SetActive (c_StarBehaviorObject, false);
		NGUITools.SetActive (c_Behaviorobject, false);
		NGUITools.SetActive (c_Behaviorclassobject, false);
		NGUITools.SetActive (c_Behaviorattributeobject, false);
		NGUITools.SetActive (c_Behaviornameobject, false);
		
		NGUITools.SetActive (c_EndBehavioractionObject, false);
		NGUITools.SetActive (c_EndBehaviorattributeObject, false);
		NGUITools.SetActive (c_SavetaskObject, false);
		NGUITools.SetActive (c_Backbutton, false);
		
		
		// These loops walk whole arrays, so an empty array is harmless here even though later
		// handlers index the arrays directly.
		for(int i = 0;i < c_ConObject.Length;i++)
		{
			NGUITools.SetActive (c_ConObject[i], false); 
		}
		
		for(int i = 0;i < c_Xingweiguanli.Length;i++)
		{
			NGUITools.SetActive (c_Xingweiguanli[i], false); 
		}
	}
	
	public void BackButton()
	{
		Application.LoadLevel ("ChangJing1");
	}
	
	
	//输入按钮点击后弹出的输入静态行为名字界面//
	public void OnclickInputbehaviornameObject()
	{
		// Opens the name step from the task list: it shows the editor root, marks the name entry
		// active, hides the task list, and shows the back button, input panel and mask.
		NGUITools.SetActive(c_titleObject,true);
		
		NGUITools.SetActive (c_name, false);
		NGUITools.SetActive (c_name_Active, true);
		NGUITools.SetActive (c_triggercondition, true);
		NGUITools.SetActive (c_triggercondition_Active, false);
		NGUITools.SetActive (c_behavior, true);
		NGUITools.SetActive (c_behavior_Active, false);
		NGUITools.SetActive (c_end, true);
		NGUITools.SetActive (c_end_Active, false);
		NGUITools.SetActive (c_TastlistObject, false);
		NGUITools.SetActive (c_Backbutton, true);
		
		NGUITools.SetActive (c_InputbehaviornameObject , true);
		NGUITools.SetActive (c_maskBackground, true);
	}
	
	
	//输入返回到编辑界面//
	public void OnclickInputbehaviornameBack()
	{
		// Returns to the name step from the edit panel. It hides c_ModifyTaskObject and
		// c_RobotBehaviorBackground but leaves the mask and editor root as they were.
		NGUITools.SetActive (c_name, false);
		NGUITools.SetActive (c_name_Active, true);
		NGUITools.SetActive (c_triggercondition, true);
		NGUITools.SetActive (c_triggercondition_Active, false);
		NGUITools.SetActive (c_behavior, true);
		NGUITools.SetActive (c_behavior_Active, false);
		NGUITools.SetActive (c_end, true);
		NGUITools.SetActive (c_end_Active, false);
		NGUITools.SetActive (c_ModifyTaskObject, false);
		NGUITools.SetActive (c_RobotBehaviorBackground, false);
		NGUITools.SetActive (c_InputbehaviornameObject, true);
	}
	
	//输入返回到主界面//
	public void OnclickBackZhucaidan()
	{
		// Closes the name step and shows the task list again. This reverses
		// OnclickInputbehaviornameObject for the back button, title, list, input panel and mask,
		// while the menu entries keep their state.
		NGUITools.SetActive(c_Backbutton,false);
		NGUITools.SetActive(c_titleObject,false);
		NGUITools.SetActive(c_TastlistObject,true);
		
		NGUITools.SetActive (c_InputbehaviornameObject, false);
		NGUITools.SetActive (c_maskBackground, false);
	}
	
	//点击编辑界面，弹出编辑界面//
	public void OnclickModifytaskObject()
	{
		// Moves from the name step to the edit panel with the trigger-condition entry marked
		// active, and keeps the mask on behind it.
		NGUITools.SetActive (c_ModifyTaskObject, true);
		
		NGUITools.SetActive (c_maskBackground, true);
		NGUITools.SetActive (c_InputbehaviornameObject, false);
		
		//------左侧菜单显示--------//
		NGUITools.SetActive (c_name, true);
		NGUITools.SetActive (c_name_Active, false);
		
		NGUITools.SetActive (c_triggercondition_Active, true);
		NGUITools.SetActive (c_triggercondition, false);
	
		NGUITools.SetActive (c_behavior, true);
		NGUITools.SetActive (c_behavior_Active, false);
		NGUITools.SetActive (c_end, true);
		NGUITools.SetActive (c_end_Active, false);
	}
	
	
	
	//触发条件-----//
	//-----点击触发条件按钮-----//
	public void OnclickConditionsObject()
	{
		//---弹出具体操作按钮---//
		
		NGUITools.SetActive (c_ConObject[0], true);
		
		//----激活如何识别按钮物体----//
		NGUITools.SetActive (c_ConObject[1], true);
		
		
		
		//----激活背景遮罩----//
		NGUITools.SetActive (c_maskBackground, true);
		
		//----隐藏编辑页面----//
		NGUITools.SetActive (c_ModifyTaskObject, false);
	}
	
	//----开始行为按钮----//
	public void OnclickStarBehaviorObject()
	{
		//----显示的按钮隐藏----//
		for(int i = 0;i < c_ConObject.Length;i++)
		{
			// Clears every trigger-condition panel first so that none stays visible behind the
			// behavior panel.
			NGUITools.SetActive (c_ConObject[i], false); 
		}
		//----弹出开始行为控制面板----//
		
		NGUITools.SetActive (c_RobotBehaviorBackground, true);
		NGUITools.SetActive (c_maskBackground, true);
		
		NGUITools.SetActive (c_StarBehaviorObject, true);
		
		NGUITools.SetActive (c_RobotBehaviorBackgroundObject, true);
		
		NGUITools.SetActive (c_name, true);
		NGUITools.SetActive (c_name_Active, false);
		NGUITools.SetActive (c_triggercondition_Active, false);
		NGUITools.SetActive (c_triggercondition, true);
		
		
		// Behavior becomes the active menu entry, and trigger condition goes back to its plain
		// form.
		NGUITools.SetActive (c_behavior, false);
		NGUITools.SetActive (c_behavior_Active, true);
		
		NGUITools.SetActive (c_end, true);
		NGUITools.SetActive (c_end_Active, false);
	}
	
	
	//点击行为按钮，弹出行为界面//


	public void OnclickBehaviorObject()
	{
		// Only shows the behavior panel; every other panel is left as it was.
		NGUITools.SetActive (c_Behaviorobject, true);
	}
	
	//点击行为分类，弹出行为物理属性列表//
	public void OnclickBehaviorCalssObject()
	{
		// The behavior chain runs from Behaviorobject to class, then attribute, then name, and
		// each forward step hides the panel before it.
		NGUITools.SetActive (c_Behaviorobject, false);
		NGUITools.SetActive (c_Behaviorclassobject, true);
	}
	
	public void OnclickBehaviorAttributeoObject()
	{
		NGUITools.SetActive (c_Behaviorclassobject, false);
		NGUITools.SetActive (c_Behaviorattributeobject, true);
	}
	
	public void OnclickBehaviorNameObject()
	{
		NGUITools.SetActive (c_Behaviorattributeobject, false);
		// Also hides the class panel, so the name panel can be reached straight from the class
		// panel as well as from the attribute panel.
		NGUITools.SetActive (c_Behaviorclassobject, false);
		NGUITools.SetActive (c_Behaviornameobject, true);
	}
	
	
	//---结束行为条件-----//
	
	public void OnclickEndBehaviorAcitonObject()
	{
		// Closes the start-behavior panel as the end-behavior chain begins;
		// OnclickEndBehavioraction_Back reopens it.
		NGUITools.SetActive (c_StarBehaviorObject, false);
		
		NGUITools.SetActive (c_Behaviornameobject, false);
		NGUITools.SetActive (c_EndBehavioractionObject, true);
	}
	
	public void OnclickEndBehaviorAttributeObject()
	{
		// Second end step: swaps the action panel for the attribute panel and marks end as the
		// active menu entry.
		NGUITools.SetActive (c_EndBehavioractionObject, false);
		NGUITools.SetActive (c_EndBehaviorattributeObject, true);
		
		NGUITools.SetActive (c_name, true);
		NGUITools.SetActive (c_name_Active, false);
		NGUITools.SetActive (c_triggercondition, true);
		NGUITools.SetActive (c_triggercondition_Active, false);
		NGUITools.SetActive (c_behavior, true);
		NGUITools.SetActive (c_behavior_Active, false);
		
		NGUITools.SetActive (c_end, false);
		NGUITools.SetActive (c_end_Active, true);
	}
	//-----保存界面-----//
	public void OnclickSavetaskObject()
	{
		// Shows the save panel on top of the current one; OnclickSavetask_Next closes it again.
		NGUITools.SetActive (c_SavetaskObject, true);
	}
	//--保存点击下一步---//
	public void OnclickSavetask_Next()
	{
		// Finishes the flow by closing the editor root, save panel, end-attribute panel, behavior
		// background, mask and back button, then returning to the task list. This method stores no
		// data.
		NGUITools.SetActive (c_titleObject, false);
		NGUITools.SetActive (c_SavetaskObject, false);
		NGUITools.SetActive (c_EndBehaviorattributeObject, false);
		NGUITools.SetActive (c_RobotBehaviorBackground, false);
		NGUITools.SetActive (c_maskBackground,false);
		NGUITools.SetActive (c_Backbutton, false);
		NGUITools.SetActive (c_TastlistObject, true);
	}
		
	
	//-------**返回按钮**-----//
	//----触发条件返回----//
	public void OnclickConditions_Back()
	{
		//----显示的按钮隐藏----//
		for(int i = 0;i < c_ConObject.Length;i++)
		{
			// Leaves the condition panels and reopens the edit panel; the mask stays on.
			NGUITools.SetActive (c_ConObject[i], false); 
		}
		NGUITools.SetActive (c_ModifyTaskObject, true);
	}
	
	//----开始行为返回----//
	public void OnclickRobotBehavior_Back()
	{
		//----显示的按钮隐藏----//
		for(int i = 0;i < c_ConObject.Length;i++)
		{
			// Undoes OnclickStarBehaviorObject for the condition, start and background panels and
			// reopens the edit panel. The menu entries and c_RobotBehaviorBackgroundObject are
			// left as they are.
			NGUITools.SetActive (c_ConObject[i], false); 
		}
		NGUITools.SetActive (c_StarBehaviorObject, false);
		NGUITools.SetActive (c_RobotBehaviorBackground, false);
		NGUITools.SetActive (c_ModifyTaskObject, true);
		
	}
	
	//-------点击分类返回行为界面-----//
	public void OnclickBehaviorclass_Back()
	{
		// Each _Back method reverses one forward step of the behavior chain by showing the
		// previous panel and hiding the current one.
		NGUITools.SetActive (c_Behaviorobject, true);
		NGUITools.SetActive (c_Behaviorclassobject, false);
	}
	
	
	//------点击属性返回类-----//
	public void OnclickBehaviorattribute_Back()
	{
		NGUITools.SetActive (c_Behaviorclassobject, true);
		NGUITools.SetActive (c_Behaviorattributeobject, false);
	}
	
	
	
	public void OnclickBehaviorname_Back()
	{
		// The name panel goes back to the class panel, not the attribute panel, which matches
		// OnclickBehaviorNameObject hiding both.
		NGUITools.SetActive (c_Behaviorclassobject, true);
		NGUITools.SetActive (c_Behaviornameobject, false);
	}
	
		
	//----结束行为返回按钮----//
	public void OnclickEndBehavioraction_Back()
	{
		NGUITools.SetActive (c_EndBehavioractionObject, false);
		NGUITools.SetActive (c_StarBehaviorObject, true);
	}
	//----结束行为属性返回按钮----//
	public void OnclickEndBehaviorattribute_Back()
	{
		NGUITools.SetActive (c_EndBehaviorattributeObject, false);
		NGUITools.SetActive (c_EndBehavioractionObject, true);
	}
	
	

	//--父物体背景的返回按钮逻辑--//
	public void Onclick_BackButton()
	{
		
         
		// Root back button: closes the name, edit, condition and behavior-background panels and
		// the mask, and shows the task list. Panels deeper in the behavior and end chains are not
		// touched here.
		NGUITools.SetActive (c_InputbehaviornameObject, false);
		NGUITools.SetActive (c_ModifyTaskObject, false);

		for (int i = 0;i < c_ConObject.Length;i++) 
		{
			NGUITools.SetActive (c_ConObject[i],false);
		}
		NGUITools.SetActive (c_TastlistObject, true);
		NGUITools.SetActive (c_RobotBehaviorBackground, false);
		
		NGUITools.SetActive (c_Backbutton, false);
		NGUITools.SetActive (c_titleObject, false);
		NGUITools.SetActive (c_RobotBehaviorBackgroundObject, false);
		NGUITools.SetActive (c_maskBackground, false);
		
	}
	
	//点击物体，高亮显示//
	public void OnClick_GaoLiangDisable()
	{
		// UICamera.currentTouch.current is the object under the touch that raised this callback.
		// The loop moves c_zhezhao onto it only when it is one of c_clickObjet, so any other click
		// stores a target but moves nothing.
		c_click_target = UICamera.currentTouch.current;

		foreach(GameObject item in c_clickObjet)
		{
			if(c_click_target == item)
			{
				c_zhezhao.transform.position = item.transform.position ;
			}
		}
		
		Debug.Log("c_click     " + c_click_target);
	}
	
	/// <summary>
	/// ----高亮按钮部分----//
	/// </summary>
	public void Onclick_DeleteButton()
	{
		// The selection is found by comparing positions: any item whose position equals
		// c_zhezhao's has its child Label cleared, so two items at the same position would both be
		// cleared.
		foreach(GameObject item in c_clickObjet)
		{
			if(c_zhezhao.transform.position == item.transform.position)
			{
				// Each matched item needs a child named Label that has a UILabel, or this line
				// throws.
				UILabel labString = item.transform.FindChild ("Label").GetComponent<UILabel>();
				labString.text = string.Empty;
			}
			
		}
	}
	
	
	
	
	
	/// <summary>
	/// ---------如何识别----//
	/// </summary>
	public void Onclick_Shibie()
	{
		// Swaps the first two condition panels for the third: index 2 is shown and indices 0 and 1
		// are hidden, with the mask on and the edit panel hidden.
		NGUITools.SetActive (c_ConObject[2], true);
		
		for(int i = 0;i < 2;i++)
		{
			NGUITools.SetActive (c_ConObject[i], false); 
		}
		
		NGUITools.SetActive (c_maskBackground, true);
		NGUITools.SetActive (c_ModifyTaskObject, false);
	}
	
	
	
	
	
	#region 控制面板返回键
	/// <summary>
	/// Each of these handlers only forwards its fixed index, 0 through 10, to
	/// Onclick_xingweiguanli.
	/// </summary>
	public  void Onclick_fanhuizhi0()
	{
		Onclick_xingweiguanli(0);
		
	}
  	public  void Onclick_fanhuizhi1()
	{
		Onclick_xingweiguanli(1);
	}
	public  void Onclick_fanhuizhi2()
	 {
		Onclick_xingweiguanli(2);
	}
	public  void Onclick_fanhuizhi3()
	 {
		Onclick_xingweiguanli(3);
	}
	 public  void Onclick_fanhuizhi4()
	 {
		Onclick_xingweiguanli(4);
	 }
	
	 public  void Onclick_fanhuizhi5()
	 {
		Onclick_xingweiguanli(5);
	 }
	
	public  void Onclick_fanhuizhi6()
	 {
		Onclick_xingweiguanli(6);
	 }
	
	public  void Onclick_fanhuizhi7()
	 {
		Onclick_xingweiguanli(7);
	 }
	
	public  void Onclick_fanhuizhi8()
	 {
		Onclick_xingweiguanli(8);
	 }
	
	public  void Onclick_fanhuizhi9()
	 {
		Onclick_xingweiguanli(9);
	 }
	
	public  void Onclick_fanhuizhi10()
	 {
		Onclick_xingweiguanli(10);	
	 }
	
	 public  void Onclick_xingweiguanli(int i)
	{
		// Opens one panel and hides the class panel without closing other management panels. For
		// example, Onclick_fanhuizhi3 followed by Onclick_fanhuizhi5 leaves indices 3 and 5 both
		// shown until Onclick_CloseXingweiguanli runs.
		NGUITools.SetActive (c_Xingweiguanli[i], true);
		NGUITools.SetActive (c_Behaviorclassobject, false);
	}
	
	#endregion
	
	public void Onclick_CloseXingweiguanli()
	{
		// Hides every management panel, whichever one was opened, then returns to the class panel.
		for(int i = 0; i < c_Xingweiguanli.Length;i++)
		{
			NGUITools.SetActive (c_Xingweiguanli[i], false);
		}
		
		NGUITools.SetActive (c_Behaviorclassobject, true);
	}
	
	
	
	
	
	
}
