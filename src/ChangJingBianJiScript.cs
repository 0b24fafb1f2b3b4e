/*
 * Drives the scene-layout editor's UI: Awake finds the header buttons and dialogs by name and
 * hides them, and each public handler then shows or hides NGUI panels, resets the camera, or moves
 * the robot. Clicking a layout opens a button panel with a mask, and from there the update, delete
 * and cancel dialogs. The back button returns to the main scene and gives the robot a new
 * Rigidbody, with Y position and all rotation frozen and a huge drag so it barely drifts. The
 * private ceshichangjing flag links picking the grey-hall preview to where the robot is placed
 * later.
 */
using UnityEngine;

public class ChangJingBianJiScript : MonoBehaviour {
	
	public GameObject c_CommonObjet;					//通用对象
	public GameObject c_SceneList;						//导航面板
	private GameObject c_BrowseScenebutton;			//预览按钮
	private GameObject c_DefaultScenebutton;			//默认布局按钮
	private GameObject c_DeleteSceneButton;			//删除布局按钮
	//布局更新按钮
	private GameObject c_SceneUpdateButtonObjet;		//布局更新按钮父物体 状态：SetActive ==false  or  SetActive ==true
	private GameObject c_DeleteScene;					//删除场景界面
	private GameObject c_UpdateScene;					//更新场景界面
	private GameObject c_UpdateButton;					//更新布局按钮
	private GameObject c_MaskBackground;				//遮罩背景
	//控制机器人移动
	public GameObject c_robot;							//控制机器人上下移动
	public Camera c_mainCamera;							//控制摄像机移动
	public GameObject c_huanying;						//垂直视图移动
	public Transform c_robotTransform;					//机器人的transform组建用来控制机器人的旋转
	public GameObject c_BorwerObjet;					//控制机器人运动指示器父物体
	public GameObject c_ScenebottombuttonObject; 		//底部按钮对象
	private Vector3 c_robotPositon;						//控制机器人初始位置数组

	public GameObject[] Object_Zhuchangjing;			//下层 预览图片、betton类型的图片、按钮初始化物体集合
	public GameObject zhuchangjing;						//主场景 在背景替换的时候禁用 在反回主场景时启用
	public GameObject[] c_Yulantu;						//预览图			状态：SetActive ==false  or  SetActive ==true
	public GameObject[] FirstCamera_or_ThredCamera;		//第一士兵场景或第三士兵场景	
	public GameObject[] Jihuo_Object;					//介绍激活面板	编辑场景时			
	public GameObject[] changjingliebiao_object;		//场景列表对象
	public GameObject[] liulanchangjing2;				//浏览场景2

	private bool ceshichangjing;

	public static bool GangtiQuxiao=false ;				//刚体取消

	private float m_fSpeed = 0.1f;
	//在进行场景编辑前需要做的初始化工作
	void Awake ()
	{
		//实例化场景抬头按钮
		c_BrowseScenebutton=GameObject.Find("Browse Scene button");
		// GameObject.Find matches only active objects by exact name, so each of these must be
		// active in the loaded hierarchy when Awake runs, or its field stays null.
		c_DefaultScenebutton=GameObject.Find("Default Scene button");
		c_DeleteSceneButton=GameObject.Find("Delete Scene button");
		//实例化布局更新按钮父物体初始为没激活
		c_SceneUpdateButtonObjet=GameObject.Find("Scene Update Button Object");
		//实例化删除场景界面
		c_DeleteScene=GameObject.Find("Delete Scene");
		//实例化更新场景界面
		c_UpdateScene =GameObject.Find("Updete Scene");
		//实例化更新按钮
		c_UpdateButton=GameObject.Find("Update Button");
		//实例化遮罩背景
		c_MaskBackground=GameObject.Find("Mask Background");

		//机器人控制物体父物体
		NGUITools.SetActive (c_BorwerObjet,false);
		//布局更新按钮父物体初始为没激活
		NGUITools.SetActive(c_SceneUpdateButtonObjet,false);
		NGUITools.SetActive(c_MaskBackground,false);
		NGUITools.SetActive(c_DeleteScene,false);
		NGUITools.SetActive(c_UpdateScene,false) ;

		// c_Yulantu needs at least two entries: index 0 is the main-background preview shown by
		// default, and index 1 is the grey-hall preview.
		NGUITools.SetActive(c_Yulantu[0],true);
		NGUITools.SetActive(c_Yulantu[1],false) ;

	}
	//点击返回按钮
	public void OnclickBackButton()
	{
		//摄像机预览退出
		c_mainCamera.targetTexture =null;
		//士兵返回初始位置
		c_robotTransform.localPosition= new Vector3(-2.5f, 0f,5.5f);
		//摄像机返回初视野
		c_mainCamera.fieldOfView=60;
		//摄像机返回初始位置
		Vector3 defaultCamerapos= new Vector3 (0f, 4f, -6f);
		// The camera is reset to the same field of view, 60, from which the zoom buttons step.
		c_mainCamera.gameObject.transform.localPosition=defaultCamerapos;
		//场景编辑页面状态全部关闭
		NGUITools.SetActive(c_CommonObjet,false);
		NGUITools.SetActive(c_SceneList,false);
		NGUITools.SetActive (c_ScenebottombuttonObject, false);
		//非编辑页面状态全部关闭
		NGUITools.SetActive(c_SceneUpdateButtonObjet,false);
		NGUITools.SetActive(c_DeleteScene,false);
		NGUITools.SetActive(c_UpdateScene,false) ;
		NGUITools.SetActive (c_BorwerObjet, false);
		//显示主场景对象
		NGUITools.SetActive(zhuchangjing,true);
		NGUITools.SetActive(c_huanying,true);


		//第一 第三士兵 都激活
		NGUITools.SetActive (FirstCamera_or_ThredCamera[0],false);
		// FirstCamera_or_ThredCamera needs at least three entries: index 0 is hidden, and indexes
		// 1 and 2 are shown.
		NGUITools.SetActive (FirstCamera_or_ThredCamera[1],true);
		NGUITools.SetActive (FirstCamera_or_ThredCamera[2],true);


		//重新给Robot增加组建
		c_robot.AddComponent<Rigidbody>();
		//取消旋转力矩 垂直不受力
		c_robot.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		//刚体空气阻力增大
		c_robot.GetComponent<Rigidbody> ().drag = 1e+27f;
	}
	//*-在布局更新上点击时*-
	public void OnclickBrowseScenebutton()
	{
		//隐藏布局页面
		NGUITools.SetActive(Object_Zhuchangjing[2],false);
		//显示布局更新按钮
		NGUITools.SetActive(c_SceneUpdateButtonObjet,true);
		// The mask stays on after OnclickSceneUpdateButton hides this panel, and only the cancel
		// handlers turn it off.
		NGUITools.SetActive(c_MaskBackground,true);
		//关闭预览图
		for(int i=0;i<c_Yulantu.Length;i++)
		{
			// Every preview is hidden here, and none is shown again until Onclick_ZiguangYulan or
			// Onclick_HuitangYulan runs.
			NGUITools.SetActive(c_Yulantu[i],false);
		}
	}
	//*-在布局删除上点击时*-
	public void OnclickDeleteScenebutton()
	{
		//显示删除场景界面
		NGUITools.SetActive(c_DeleteScene,true);
		NGUITools.SetActive(c_MaskBackground,true);
	}
	//*-在布局更新点击时*-
	public void OnclickSceneUpdateButton()
	{
		//隐藏布局按钮父物体
		NGUITools.SetActive(c_SceneUpdateButtonObjet,false);
		//显示更新场界面
		NGUITools.SetActive(c_UpdateScene,true);
		//激活正在修改介绍激活面板
		for(int i=0;i<Jihuo_Object.Length;i++)
		{
			// Every Jihuo_Object must carry a UIButton. They stay disabled until
			// OnclickUpdateScenceCancelButton enables them again.
			Jihuo_Object[i].GetComponent<UIButton>().isEnabled=false;
		}
	}
	//*-在更新场景界面的左下角取消按钮上点击*-
	public void OnclickUpdateScenceCancelButton()
	{
		//关闭场景更新界面
		NGUITools.SetActive(c_UpdateScene,false);
		NGUITools.SetActive(c_MaskBackground,false);
		//激活正在修改介绍激活面板
		for(int i=0;i<Jihuo_Object.Length;i++)
		{
			Jihuo_Object[i].GetComponent<UIButton>().isEnabled=true;
		}
	}
	//*-在布局界面背景上点击时关闭布局界面*-
	public void OnclickButtonObjectCancelButton()
	{
		// Only the panel and the mask close here; the previews hidden by OnclickBrowseScenebutton
		// stay hidden.
		NGUITools.SetActive(c_SceneUpdateButtonObjet,false);
		NGUITools.SetActive(c_MaskBackground,false);
	}
	//*-点击删除场景页面右下角的取消按钮*-
	public void OnclickDeleteCancelButton()
	{
		NGUITools.SetActive(c_DeleteScene,false);
		NGUITools.SetActive(c_MaskBackground,false);
		NGUITools.SetActive (c_BorwerObjet, false);
	}
	//*-点击删除场景页面右下角的确定按钮*-
	public void OnclickQueDingButton()
	{
		// This hides exactly what OnclickDeleteCancelButton hides. Removing the shown preview is
		// done by Onclick_DeleteChangjing.
		NGUITools.SetActive(c_DeleteScene,false);
		NGUITools.SetActive(c_MaskBackground,false);
		NGUITools.SetActive (c_BorwerObjet, false);

	}
	//*-点击机器人的减按钮*-
	public void Onclick_ZreduceButton()
	{
		// A wider field of view zooms out. From 60, six clicks reach 120 (110 passes the check and
		// becomes 120), and the next click does nothing.
		if(c_mainCamera.fieldOfView<120)
		{
			c_mainCamera.fieldOfView+=10;
		}
	}
	//*-点击机器人的加按钮*-
	public void Onclick_ZincreaseButton()
	{
		// The lower bound mirrors the zoom-out one: from 20, one click gives 10, and at 10 nothing
		// changes.
		if(c_mainCamera.fieldOfView>10)
		{
			c_mainCamera.fieldOfView-=10;
		}
	}
	//Y轴加
	public void Onclick_YincreaseButton()
	{
		// The robot moves 0.1 along its own up axis, and the world y is checked before the step,
		// so it can end slightly past 1 (0.95 becomes 1.05 when up is world up).
		if(c_robot.transform.position.y<1)
		{
			c_robot.transform.position+=c_robot.transform.up*m_fSpeed;
		}
	}

	//Y轴减
	public void Onclick_YreduceButton()
	{
		// For the same reason it can end just below 0, for example 0.05 becomes -0.05.
		if(c_robot.transform.position.y>0)
		{
			c_robot.transform.position-=c_robot.transform.up*m_fSpeed;
		}
	}

	//底部机器人控制按钮
	public void Onclick_BorwerObject()
	{
		//士兵控制机器人按钮激活
		NGUITools.SetActive (c_BorwerObjet,true);
		//布局按钮父物体隐藏
		NGUITools.SetActive (c_SceneUpdateButtonObjet,false);
		NGUITools.SetActive(c_DeleteScene,false);
		//机器人加
		GangtiQuxiao = true;
		MainButtonScript.c_yidong=false;
		// Every Object_Zhuchangjing entry is hidden here, including index 2, which the preview
		// buttons show again.
		for(int i=0;i<Object_Zhuchangjing.Length;i++)
		{
			//两个预览图隐藏  
			NGUITools.SetActive(Object_Zhuchangjing[i],false);
		}
		//机器人控制父物体激活时需要修改位置
		if(ceshichangjing==true)
		{
			Debug.Log("ceshichangjing2");
			// ceshichangjing is set only by Onclick_HuitangYulan and cleared only by
			// Onclick_ReturnChangjing. With it set, the robot starts at z 20 instead of the
			// default 5.5 that OnclickBackButton also uses.
			c_robotTransform.localPosition= new Vector3(-2.5f, 0f,20f);
		}
		else
		{
			c_robotTransform.localPosition= new Vector3(-2.5f, 0f,5.5f);
		}

	}

	//主背景预览按钮
	public void Onclick_ZiguangYulan()
	{
		//激活主背景预览图
		NGUITools.SetActive(c_Yulantu[0],true);
		// Exactly one preview is active after this call; Onclick_DeleteChangjing relies on
		// activeSelf to tell which one to delete.
		NGUITools.SetActive(c_Yulantu[1],false) ;
		NGUITools.SetActive(Object_Zhuchangjing[2],true);
		//关闭布局更新按钮
		NGUITools.SetActive(c_SceneUpdateButtonObjet,false);
	}

	//灰堂背景预览按钮
	public void Onclick_HuitangYulan()
	{
		//激活灰堂背景预览图
		NGUITools.SetActive(c_Yulantu[0],false);
		NGUITools.SetActive(c_Yulantu[1],true);
		NGUITools.SetActive(Object_Zhuchangjing[2],true);
		//关闭布局更新按钮
		NGUITools.SetActive(c_SceneUpdateButtonObjet,false);

		// The flag changes only the robot's start position in Onclick_BorwerObject.
		ceshichangjing=true;

	}
	//删除场景
	public void Onclick_DeleteChangjing()
	{

		//删除预览对象
		for(int i=0;i<c_Yulantu.Length;i++)
		{
	
			// A destroyed GameObject compares equal to null in Unity, so slots emptied by an
			// earlier delete are skipped on later calls.
			if(c_Yulantu[i]==null)
			{
				continue;
			}
			if(c_Yulantu[i].activeSelf==true)
			{
				Destroy(c_Yulantu[i]);
				//按钮上面文字删除
				UILabel label=changjingliebiao_object[i].GetComponentInChildren<UILabel>();
				Debug.Log("label"+label);
				label.text=string.Empty;
			}

		}

	}
	//返回场景
	public void Onclick_ReturnChangjing()
	{
		//公共物体显示
		NGUITools.SetActive(c_CommonObjet,true);
		//场景列表面板显示
		NGUITools.SetActive(c_SceneList,true);
		// This undoes what Onclick_BorwerObject set: the editor panels come back, both static
		// flags flip back, and the grey-hall choice is forgotten.
		NGUITools.SetActive (c_ScenebottombuttonObject, true);
		NGUITools.SetActive (c_BorwerObjet, false);
		GangtiQuxiao = false;
		ceshichangjing = false;
		MainButtonScript.c_yidong = true;
	}
}
