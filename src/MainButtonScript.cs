/*
 * Drives a robot model in the scene and a Bluetooth-linked robot from NGUI buttons and WASD keys.
 * It also runs the camera views, map zoom, action-button cooldowns and a point-editing map grid
 * backed by SpotsManager. Awake looks up scene objects by name before hiding them, loads saved
 * spots, then builds the grid. Button handlers only set press flags; Update reads them each frame
 * to move the model, and sends a direction code once per press or release. Whether c_MapChakan is
 * active decides if a grid click edits a point or sends the robot there, and scene-leaving
 * handlers store the robot position in PlayerPrefs for Start to restore.
 */
using UnityEngine;
using System.Collections;

public class MainButtonScript : MonoBehaviour
{
	public GameObject m_objPanelMenu = null;
	public GameObject m_objRobot = null;					//机器人
	public GameObject m_objRobotAction = null;				//机器人播放动作人
	public GameObject c_robothuanying = null;				//机器人欢迎按钮
	public GameObject c_Zhuchangjing=null;					//主场景
	public GameObject c_CommonObject = null;				//公共按钮panel
	public GameObject c_SceneList = null;					// 改变按钮场景被显示
	public GameObject c_ScenebottombuttonObject = null;		// 切换场景时的都被显示情景按钮panel
	public GameObject c_BorwerObject = null;				// 进入编辑模式时打开
	public GameObject c_SceneUpdateButtonObjet = null;		//场景编辑按钮
	public GameObject c_DeleteScene = null;					//进入编辑模式声明场景按钮
	public GameObject c_UpdateScene = null;					//进入场景编辑时生命的场景按钮
	public GameObject c_Quad=null;							//地图分辨率

	public GameObject XiaoyouHello_Object = null;			//小优提示按钮panel
	public GameObject tishi_Object = null;					//场景编辑按钮panel
	public GameObject[] rightButton = null;
	/// <summary>
	/// Index 0 is the back button shown in map edit mode and index 1 the one shown in map view
	/// mode, so the array needs at least two entries.
	/// </summary>
	public GameObject[] c_backbutton2=null;					//返回按钮2

    /// <summary>
    /// Chooses the control path: while false, movement and rotation act on the local model; while
    /// true, rotation sends Bluetooth rotation codes instead of turning the model.
    /// </summary>
    private bool m_bConnectRobot = false;

	private const float MAX_SPEED = 0.04f;				// 最大速度

	/// <summary>
	/// Drag and force factor for physics movement. The speed buttons keep it between 1 and 5 in
	/// steps of m_fSpeedStep, and OnclickChangjingbianji puts it back to 3.
	/// </summary>
	private float m_fSpeed = 3f;							//速度
	/// <summary>
	/// Distance moved per frame in direct-transform mode, so real speed follows frame rate: at 60
	/// frames per second it is 2.4 units per second.
	/// </summary>
	private float m_fSpeed2 = 0.04f;						//速度
	private float m_fSpeedStep = 1f;						//速度调节级
	private float m_fSpeedStep2 = 0.1f;						//速度调节级
	
	private BtTrans m_btTrans = null;						// 蓝牙传输类
	private Animator animatorRobot = null;					// 动画机
	private float mapFov=0.5f;								// 贴图大小变量
	/// <summary>
	/// mapmin and mapmax are compared with the map camera's farClipPlane, not its field of view,
	/// when deciding whether zooming is allowed.
	/// </summary>
	private float mapmax=6f;								// 贴图最大值变量
	private float mapmin=3f;								// 贴图最小值变量
	private int count;										//声明一个int类型的变量
    private float time;
    private float time2;

    private float FieldOfViewMax = 115f;					//地图FielaOfview最大值
	private float FieldOfViewMin = 85f;						//地图FielaOfview最小值
	private float FieldOfViewStep = 10f;					//每次放大多少
	/// <summary>
	/// Yaw in degrees built up while a rotate button is held, 5 per frame. It is written as an
	/// absolute local rotation, so holding right for 18 frames from 0 gives a yaw of 90 degrees.
	/// </summary>
	private float fAngel = 0;								// 机器人的旋转速度
	private UISprite CDsprite1 = null;						//CD【cha 抛掷】图
	private UISprite CDsprite2 = null;						//CD【发送、】图
	private UISprite CDsprite3 = null;						//CD【欢迎】图
	/// <summary>
	/// Each cooldown sprite drains 2 / coldTime of its fill per second, so with 2 it drains 1 per
	/// second.
	/// </summary>
	private float coldTime = 2f;							// CD时间
	private bool isColding = false;							//CD【cha 抛掷】bool
	private bool OnClickHuanying = false;					//按下【cha 抛掷】bool
	private bool isColding2 = false;						//CD【cha 发送】bool
	private bool OnClickJingli = false;						//按下【cha 发送】bool
	private bool isColding3 = false;						//CD【cha 欢迎】bool
	private bool OnClickWoshou = false;						// 按下【cha 欢迎】bool

    private Camera MapCamera=null;							//地图的camera
	private Camera MainCamera=null;							//主camera
	private Camera UiCamera=null;							//特效camera
    private GameObject ButtonObjet=null;					//按钮类
	private GameObject MapbianjiLabel=null;					//地图编辑按钮
	private GameObject FirstPersonButton=null;				//第一视间
	private GameObject ThredPersonButton=null;				//第三视角
	private GameObject FindMapRightButton=null;				// 查看地图中定位右边的按钮

	private GameObject c_BorderSc=null;						//地图小方框
	private GameObject c_Plane=null;						//创建出击点plane
	private GameObject c_ModifyInputField=null;				//修改名字的文本框
	private GameObject c_bianjiMapSprite=null;				//编辑状态地图遮罩
	private GameObject c_objSpot=null;						//编辑点上的碰撞点
	private GameObject c_RenameObject=null;					//命名的panel名称
	private GameObject c_bordercs=null; 					//小方框的编辑图片
	private GameObject c_NameEditor=null;					//修改的panel
	private GameObject c_DeletePoint=null;					//修改点删除按钮
	private GameObject c_chongmingming=null;				//修改点显示点名
	private GameObject c_MapSprite=null;					//地图遮罩
	private GameObject c_MapChakan=null;					//定位点plane
	private GameObject c_MemberSpot=null;					//成员点
	private GameObject c_SpecailSpot=null;					//其他点
	private GameObject c_MapSpot=null;						//地图定位点
	private GameObject c_StartPointSpot=null;				//启动点
	private GameObject c_MapTexturePlane=null;				//地图贴图
	private UILabel c_RenameLabel=null;						//名字

	private GameObject go;									// 预设list删除的物体
	private bool m_bUpButtonPress = false;					// 状态：是否向前
	private bool m_bDownButtonPress = false;				// 状态：是否向后
	private bool m_bLeftButtonPress = false;				// 状态：是否向左
	private bool m_bRightButtonPress = false;				// 状态：是否向右
	private bool m_bLeftRotationPress = false;				// 状态：是否原地顺时针旋转
	private bool m_bRightRotationPress = false;				// 状态：是否原地逆时针旋转
	/// <summary>
	/// One-shot flag set by every press and release handler and cleared in Update right before the
	/// current action code is sent over Bluetooth. The robot therefore gets one message per change
	/// instead of one per frame. Keyboard movement never sets it, so WASD moves only the model.
	/// </summary>
	private bool m_bBtnActionChange = false;				// 状态：是否按钮变化

	private bool c_EditorPosition=false;					// 状态：是否移动点位置
	private bool c_Chazhi=false;							// 状态：是否查看地图点
	private bool c_Shijiaoqiehuan=false;					// 状态：是否视角切换
	private bool c_RotateBool=false;						// 状态：是否选转106按钮
	private bool c_diyishijiao_True=false;					// 状态：是否第一视角被选中
	/// <summary>
	/// These static flags are shared with other scripts and keep their values across scene loads.
	/// c_yidong gates WASD input and is false while the map is being edited.
	/// </summary>
	public static bool c_SpotDragBool=false;				// 状态：是否点击点
	public static bool c_yidong=true;						// 状态：是否移动
	public static bool AIpath=false;						// 状态：是否AI路线
	public static bool addspot=false;						// 状态：是否启动
	/// <summary>
	/// Static so it survives Application.LoadLevel; once set, the next Start of this script
	/// restores the robot position saved in PlayerPrefs.
	/// </summary>
	private static bool c_RobotBoolPosition=false;			// 状态：是否场景变换

	public  MeshFilter MF;									// 预设的开始出击点
	private GameObject spotObj;								// 预设出击点也list
	private	static int cout;								// 预设出击点总数量

    /// <summary>
    /// GameObject.Find only returns active objects, so every lookup here has to run before the
    /// NGUITools.SetActive calls below hide those objects. Public fields looked up here replace any
    /// value set in the Inspector.
    /// </summary>
    void Awake()													// 加载渲染
	{ 
		m_objPanelMenu = GameObject.Find ("MenuPanel");				// 查找、点击视角变换按钮
        m_objRobot = GameObject.Find("robot");						// 机器人
		m_objRobotAction = GameObject.Find ("huanying");		    // 机器人对象
		FirstPersonButton = GameObject.Find ("First PersonButton");	// 第一视角对象
		ThredPersonButton = GameObject.Find ("Thred PersonButton");	// 第三视角对象
		MapCamera = GameObject.Find ("Map Camera").GetComponent<Camera> ();		// 获取地图camera
		MainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();	// 获取主camera
		c_MapTexturePlane = GameObject.Find ("MapTexturePlane");			//地图贴图
		c_MapChakan = GameObject.Find ("MapChakan");						//查看点panel
		c_MapSprite = GameObject.Find ("MapSprite");						//地图画面
		c_BorderSc = GameObject.Find ("bordercs");							//界面上平面（用以创建点击点）
		c_Plane = GameObject.Find ("bianjiPoint");							//创建出点击点的父类对象
		c_bianjiMapSprite = GameObject.Find ("bianjiMap sprite");			//地图遮罩
		c_NameEditor=GameObject.Find("NameEditor");							//点修改panel
		c_DeletePoint=GameObject.Find("DeletePoint");						//修改panel中删除按钮
 		c_RenameObject=GameObject.Find("RenameObject");						//按钮上命名panel
		c_chongmingming=GameObject.Find("chongmingming");					//修改panel中人名显示
		c_bordercs=GameObject.Find("bordercs"); 							//地图上方框对象
		c_RenameLabel = GameObject.Find("RenameLabel").GetComponent<UILabel>();	//人名

		CDsprite1 = GameObject.Find("CDSprite1").GetComponent<UISprite>();	// 【cha 抛掷】CD   按钮|CD 
		CDsprite2 = GameObject.Find("CDSprite2").GetComponent<UISprite>();	// 【cha 欢迎】CD   按钮|CD 
		CDsprite3 = GameObject.Find("CDSprite3").GetComponent<UISprite>();	// 【cha 发送】CD   按钮|CD 
		ButtonObjet=GameObject.Find("ButtonObject");						// 全局按钮panel
		MapbianjiLabel=GameObject.Find("MapbianjiLabel");					// 地图编辑按钮

		c_MemberSpot=GameObject.Find("MemberSpot");							// 成员点
		c_SpecailSpot=GameObject.Find("SpecailSpot");						// 备用point
		c_MapSpot=GameObject.Find("MapSpot");								// 地图point
		c_StartPointSpot=GameObject.Find("StartPointSpot");					// 启动point

		animatorRobot = m_objRobotAction.GetComponent<Animator> ();			// 动画对象

		NGUITools.SetActive (ThredPersonButton, false);				//隐藏第三视角按钮
		NGUITools.SetActive (MapbianjiLabel, false);				//隐藏地图编辑按钮
		NGUITools.SetActive (c_NameEditor, false);					//隐藏点修改panel~~————点击点修改panel
		NGUITools.SetActive (c_DeletePoint, false);					//隐藏修改panel中删除按钮
		NGUITools.SetActive (c_chongmingming, false);				//隐藏修改panel中更名
		NGUITools.SetActive (c_RenameObject, false);				//隐藏地图编辑状态下修改panel
		NGUITools.SetActive (c_MapChakan, false);					//隐藏查看panel
		NGUITools.SetActive (c_MapSprite, false);					//隐藏地图遮罩
		NGUITools.SetActive (c_Plane, false);						//隐藏点击点
		NGUITools.SetActive (c_bianjiMapSprite, false);				//隐藏编辑状态下地图
		NGUITools.SetActive (c_ModifyInputField, false);			//隐藏地图输出框
		NGUITools.SetActive (XiaoyouHello_Object, false);			//隐藏【小优】按钮panel页面
		NGUITools.SetActive (tishi_Object, false);					//隐藏提示按钮panel
		NGUITools.SetActive (c_CommonObject, false);				//不创建按机器人--切换场景按钮
		NGUITools.SetActive (c_SceneList, false);					//不创建按场景--切换场景按钮
		NGUITools.SetActive (c_ScenebottombuttonObject,false);		//不创建切换场景共用的panel
		m_bUpButtonPress = false;
		m_bDownButtonPress = false;
		m_bLeftButtonPress = false;
		m_bRightButtonPress = false;
		m_bLeftRotationPress = false;
		m_bRightRotationPress = false;
		m_bBtnActionChange = false;
		isColding = false;
		OnClickHuanying = false;
		OnClickJingli = false;
		c_EditorPosition=false;
		c_Shijiaoqiehuan=false;
		c_RotateBool=false;
		c_diyishijiao_True=false;
		c_SpotDragBool=false;

		// RestoreSpots has to run before Shilihua, because Shilihua uses the loaded list to decide
		// whether to add a default start point and which marker to place in each grid cell.
		m_btTrans = GameObject.Find ("BlueTooth").GetComponent<BtTrans> ();	// 获取蓝牙传输类
		SpotsManager.RestoreSpots ();										//将所有数据保存在SpotsManager.s_listSpots里面
		Shilihua ();
		HideMenu ();														//隐藏切换视角按钮
	}

	/// <summary>
	/// Runs after Awake. PlayerPrefs.GetFloat returns 0 for a missing key, but all three keys are
	/// written before c_RobotBoolPosition is set, so the values read are the ones last saved.
	/// </summary>
	void Start ()
	{		
		//开始
		if (c_RobotBoolPosition) 
		{
			Debug.Log ("delog");
			float Robotx=PlayerPrefs.GetFloat("Robotx");
			float Roboty=PlayerPrefs.GetFloat("Roboty");
			float Robotz=PlayerPrefs.GetFloat("Robotz");						//车初始位置设置Vector3(Robotx,roboty,robotz);

            m_objRobot.transform.position = new Vector3(Robotx, Roboty, Robotz);
		}

    }

    
	/// <summary>
	/// Per-frame loop: hides menus on taps outside the UI, moves the model from held buttons or
	/// keys, picks one action code, sends it if a press or release happened, and advances the three
	/// cooldown sprites.
	/// </summary>
	void Update ()
	{
        time += Time.deltaTime;
        time2 += Time.deltaTime;
        if(time2 > 1)
        {
            time2 = 0;
        }

        //视角变换
        if (Input.touchCount != 0 || Input.GetMouseButtonDown(0))
			{
            if (!UICamera.Raycast (Input.mousePosition)) 
			{
				HideMenu ();
				NGUITools.SetActive(c_DeletePoint,false);
				NGUITools.SetActive(c_NameEditor,false);
				NGUITools.SetActive(c_chongmingming,false);
			}
		}
		// Stays NO_DIRECTION when no direction is held. Sending it after a release tells the robot
		// to stop.
		byte actionCode = (byte)MOVE_DIRECTION.NO_DIRECTION;
		//机器的Update
        if (m_bUpButtonPress || Input.GetKey(KeyCode.W)&&c_yidong)                  //音响前进按钮  
        {
			//音箱指令
			if (!m_bConnectRobot) 
			{
				// Parenting the map camera to the robot makes it follow the model from the first
				// move on.
				MapCamera.transform.parent = m_objRobot.transform;					//地图上的摄像机
				//如果能被selsct，则进行模型变换
				if (ChangJingBianJiScript.GangtiQuxiao)
				{
					// The bound is tested before the step, so the model can end up to one
					// m_fSpeed2 step past it: moving straight ahead from local z 22.99, one more
					// frame gives 23.03.
					if(m_objRobot.transform.localPosition.z<=23f) 					//z坐标的边界控制
						{
							m_objRobot.transform.position += m_objRobot.transform.forward * m_fSpeed2;	//前进
							
						}
				}
				if(!ChangJingBianJiScript.GangtiQuxiao)
				{
					// Drag is set to the speed and the force to speed times drag, so force grows
					// with the square of speed: at 3 the force is 9, at 5 it is 25. Resetting drag
					// here also ends any brake drag from Onclick_BrakeButton.
					m_objRobot.rigidbody.drag = 1 * m_fSpeed;
					m_objRobot.rigidbody.AddRelativeForce(Vector3.forward * m_fSpeed * m_objRobot.rigidbody.drag);
				}
				
				// Once a rotate button click has set c_RotateBool, forward movement makes the
				// camera follow in both views; the other three directions do so only in third
				// person.
				if(c_RotateBool){
					
					OnClickResetCameraButton();	//机器人和摄影机同步
				}
			}

			// Diagonals win because left and right only set LEFT_DIR or RIGHT_DIR when neither up
			// nor down is held.
			actionCode = (byte)MOVE_DIRECTION.UP_DIR;
			// Holding left or right while moving forward turns the code into a diagonal. Left is
			// checked first, so holding both gives UP_AND_LEFT_DIR.
			if (m_bLeftButtonPress) 
			{
				actionCode = (byte)MOVE_DIRECTION.UP_AND_LEFT_DIR;
			}
			else if (m_bRightButtonPress) 
			{
				actionCode = (byte)MOVE_DIRECTION.UP_AND_RIGHT_DIR;
				
			}
		}
		if (m_bDownButtonPress || Input.GetKey(KeyCode.S)&&c_yidong)
		{
			//音箱指令
			if (!m_bConnectRobot) 
			{
				MapCamera.transform.parent = m_objRobot.transform;
				if (ChangJingBianJiScript.GangtiQuxiao)
				{
					// Backward steps stop once local z reaches 1.5, the lower end of the 1.5 to 23
					// range kept together with the forward check.
					if(m_objRobot.transform.localPosition.z>=1.5f) 					//z坐标的边界控制
						{
							m_objRobot.transform.position += m_objRobot.transform.forward * -m_fSpeed2;
						}
				}
				if(!ChangJingBianJiScript.GangtiQuxiao)
				{
					m_objRobot.rigidbody.drag = 1 * m_fSpeed;
					m_objRobot.rigidbody.AddRelativeForce(Vector3.forward * -m_fSpeed * m_objRobot.rigidbody.drag);
				}
				if(!c_Shijiaoqiehuan)
				{
					if(c_RotateBool)
					{
					OnClickResetCameraButton();
					}
				}
			}
			actionCode = (byte)MOVE_DIRECTION.DOWN_DIR;
			if (m_bLeftButtonPress) 
			{
				actionCode = (byte)MOVE_DIRECTION.DOWN_AND_LEFT_DIR;
			}
			else if (m_bRightButtonPress) 
			{
				actionCode = (byte)MOVE_DIRECTION.DOWN_AND_RIGHT_DIR;
			}
		}
		if (m_bLeftButtonPress || Input.GetKey(KeyCode.A)&&c_yidong)
		{
			//音箱指令
			if (!m_bConnectRobot) 
			{
				MapCamera.transform.parent = m_objRobot.transform;
				if (ChangJingBianJiScript.GangtiQuxiao)
				{
					// Sideways steps keep local x roughly between -6.5 and 3.5, tested before each
					// step as for z.
					if(m_objRobot.transform.localPosition.x>=-6.5f) 								//x坐标的边界控制
						{
							m_objRobot.transform.position += m_objRobot.transform.right * -m_fSpeed2;
						}
				}
				if(!ChangJingBianJiScript.GangtiQuxiao)	
				{
					m_objRobot.rigidbody.drag = 1 * m_fSpeed;
					m_objRobot.rigidbody.AddRelativeForce(Vector3.right * -m_fSpeed * m_objRobot.rigidbody.drag);
				}
				

				if(!c_Shijiaoqiehuan)
				{
					if(c_RotateBool)
					{
						OnClickResetCameraButton();
					}
				}
			}
			if (m_bUpButtonPress == false && m_bDownButtonPress == false)
			{
				actionCode = (byte)MOVE_DIRECTION.LEFT_DIR;
			}
		}
		if (m_bRightButtonPress || Input.GetKey(KeyCode.D)&&c_yidong)
		{
			//音箱指令
			if (!m_bConnectRobot) 
			{
				MapCamera.transform.parent = m_objRobot.transform;
				if (ChangJingBianJiScript.GangtiQuxiao)
				{
					if(m_objRobot.transform.localPosition.x<=3.5f) 								//x坐标的边界控制
					{
						m_objRobot.transform.position += m_objRobot.transform.right * m_fSpeed2;
					}
				}
				if(!ChangJingBianJiScript.GangtiQuxiao)
				{
					m_objRobot.rigidbody.drag = 1 * m_fSpeed;
					m_objRobot.rigidbody.AddRelativeForce(Vector3.right * m_fSpeed * m_objRobot.rigidbody.drag);
				}
				if(!c_Shijiaoqiehuan)
				{
					if(c_RotateBool)
					{
						
						OnClickResetCameraButton();
					}
				}
			}
			if (m_bUpButtonPress == false && m_bDownButtonPress == false)
			{
				actionCode = (byte)MOVE_DIRECTION.RIGHT_DIR;
			}
		}

		//左转
		if (m_bLeftRotationPress)
		{
			if (m_bConnectRobot) 
			{
				actionCode = (byte)MOVE_DIRECTION.LEFT_ROTATION;
			}
			else
			{
				// At 5 degrees per frame a full turn takes 72 frames.
				fAngel -= 5;
				m_objRobot.transform.localRotation = Quaternion.Euler(0, fAngel, 0);
			}
		}
		//右转
		else if (m_bRightRotationPress)
		{
			if (m_bConnectRobot) 
			{
				Debug.Log("m_bRightRotationPress");
				actionCode = (byte)MOVE_DIRECTION.RIGHT_ROTATION;
			}
			else
			{
				fAngel += 5;
				m_objRobot.transform.localRotation = Quaternion.Euler(0, fAngel, 0);
			}
		}
		
		//状态发生变化
		if (m_bBtnActionChange) 
		{
			//状态复位
			m_bBtnActionChange = false;
			//发送行动指令
			m_btTrans.SEND_BT_CM_SET_ROBOT_POSITON_MOVE_REQUEST(actionCode, 20);
		}
		
		// A click starts the cooldown only when none is running. A click during cooldown finds
		// OnClickHuanying already true, and the flag is cleared when the cooldown ends, so that
		// click has no effect.
		if (OnClickHuanying && !isColding)
		{
			CDsprite1.fillAmount = 1;
			isColding = true;
		}
		
		// With coldTime 2 the fill drops 1 per second and reaches the 0.05 cut-off after about
		// 0.95 seconds. It then snaps to 0, and the button can start a new cooldown.
		if (isColding)
		{
			CDsprite1.fillAmount -= (2f / coldTime) * Time.deltaTime;
			if (CDsprite1.fillAmount <= 0.05f)
			{
				isColding = false;
				CDsprite1.fillAmount = 0;
				OnClickHuanying = false;
			}
		}
		
		// The second sprite follows the same start-then-drain steps, driven by OnClickJingli and
		// isColding2.
		if (OnClickJingli && !isColding2)
		{
			CDsprite2.fillAmount = 1;
			isColding2 = true;
		}
		
		if (isColding2)
		{
			
			CDsprite2.fillAmount -= (2f / coldTime) * Time.deltaTime;
			isColding = true;
			if (CDsprite2.fillAmount <= 0.05f)
			{
				isColding2 = false;
				isColding = false;
				CDsprite2.fillAmount = 0;
				OnClickJingli = false;
			}
		}
		
		
		if (OnClickWoshou && !isColding3)
		{
			
			CDsprite3.fillAmount = 1;
			isColding3 = true;
		}
		
		if (isColding3)
		{	
			CDsprite3.fillAmount -= (2f / coldTime) * Time.deltaTime;
			isColding = true;
			if (CDsprite3.fillAmount <= 0.05f)
			{
				isColding3 = false;
				CDsprite3.fillAmount = 0;
				OnClickWoshou = false;
			}
		}
	}
	
	/// <summary>
	/// Called by each direction press and by taps on empty screen.
	/// </summary>
	void HideMenu() // 触屏就隐藏失去目标的按钮
	{
		NGUITools.SetActive (m_objPanelMenu, false);												
	}
	void ShowMenu()
	{
		NGUITools.SetActive (m_objPanelMenu, true);
	}


	/// <summary>
	/// Toggles the menu panel from its current activeSelf state.
	/// </summary>
	public void OnMenuButtonClick()  // 点击触发事件display一个创造按钮
	{
		if (m_objPanelMenu.activeSelf) 
		{
			HideMenu ();
		}
		else
		{
			ShowMenu ();
		}
	}
	
	public void OnHideMenu()  
	{
		HideMenu ();
	}
	
	/// <summary>
	/// Press and release handlers for the four direction buttons only change flags; Update does the
	/// moving on the following frames. Each press also hides the menu.
	/// </summary>
	public void OnPressUpButton()  // 四个按钮的状态变换
	{
		m_bUpButtonPress = true;
		m_bBtnActionChange = true;
		HideMenu ();
	}
	
	public void OnReleaseUpButton()  
	{
		m_bUpButtonPress = false;
		m_bBtnActionChange = true;
	}

	public void OnPressDownButton()  
	{
		m_bDownButtonPress = true;
		m_bBtnActionChange = true;
		HideMenu ();
	}
	
	public void OnReleaseDownButton()  
	{
		m_bDownButtonPress = false;
		m_bBtnActionChange = true;
	}
	
	public void OnPressLeftButton()  
	{
		m_bLeftButtonPress = true;
		m_bBtnActionChange = true;
		HideMenu ();
	}
	
	public void OnReleaseLeftButton()  
	{
		m_bLeftButtonPress = false;
		m_bBtnActionChange = true;
	}
	
	public void OnPressRightButton()  
	{
		m_bRightButtonPress = true;
		m_bBtnActionChange = true;
		HideMenu ();
	}
	
	public void OnReleaseRightButton()  
	{
		m_bRightButtonPress = false;
		m_bBtnActionChange = true;
	}
	
	/// <summary>
	/// Raises speed by one step while it is below 5: from 3, two clicks give 5 and further clicks
	/// do nothing.
	/// </summary>
	public void OnClickSpeedUpButton()   // 音响加速
	{
		if (m_fSpeed < 5f)
		{
			m_fSpeed += m_fSpeedStep;
		}
	}
	
	/// <summary>
	/// Lowers speed by one step unless it is already at 1 or less: from 3, two clicks give 1.
	/// </summary>
	public void OnClickSpeedDownButton()   // 音响减速
	{
		if (m_fSpeed <= 1)
		{
			return;
		}
		m_fSpeed -= m_fSpeedStep;
	}


    public void OnClickBreakButton()
	{
		print (m_objRobot.transform.localPosition);	
	}
	
	/// <summary>
	/// Each action button plays its Animator state by name and raises the click flag that starts
	/// its cooldown sprite in Update.
	/// </summary>
	public void OnClickWoShouButton() // 音响所有动作
	{ 
		animatorRobot.Play ("Woshou");
		OnClickWoshou = true;
	}
	
	public void OnClickJingLiButton() // 音响所有动作
	{
        animatorRobot.Play ("JingLi");
		OnClickJingli = true;
	}
	
	public void OnClickHuanYingButton() // 音响所有动作
    {
		animatorRobot.Play ("HuanYing");
		OnClickHuanying = true;
	}
	
	/// <summary>
	/// Narrows the map camera by 10 degrees while its field of view is above 85 and its
	/// farClipPlane is at least 3, then scales c_Quad to three times tan(fov/2). From 95 it goes to
	/// 85, and the quad scale to 3·tan(42.5°) ≈ 2.75. The limit is tested before the step, so a
	/// start value off the 10-degree grid can end below 85.
	/// </summary>
	public void OnClickKuoDaMapButton()                                   //查看地图时放大xx倍（par：mapFov;）测试用
	{
		float farClipPlane=MapCamera.farClipPlane;
		float fieldOfView=MapCamera.fieldOfView;
		if(farClipPlane>=mapmin && fieldOfView>FieldOfViewMin)
		{
			MapCamera.fieldOfView -= FieldOfViewStep;
			float w = Mathf.Tan(MapCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
			c_Quad.transform.localScale=new Vector3(w * 3 , w * 3 , w * 3);
		}
	}
	/// <summary>
	/// Only raises drag to 3; the next movement frame in Update sets drag back to m_fSpeed.
	/// </summary>
	public void Onclick_BrakeButton()
	{
		if(m_objRobot.rigidbody != null)
		m_objRobot.rigidbody.drag = 3;
	}
	/// <summary>
	/// Widens the map view by 10 degrees while it is below 115 and farClipPlane is at most 6, with
	/// the same quad scaling: from 105 it goes to 115, and the scale to 3·tan(57.5°) ≈ 4.71.
	/// </summary>
	public void OnClickJianXiaoMapButton()											//查看地图时缩放xx倍（par：mapFov;）测试用
    {
		float farClipPlane=MapCamera.farClipPlane;
		float fieldOfView=MapCamera.fieldOfView;
		if(farClipPlane<=mapmax && fieldOfView<FieldOfViewMax)
		{
			MapCamera.fieldOfView += FieldOfViewStep;
			float w = Mathf.Tan(MapCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
			c_Quad.transform.localScale=new Vector3(w * 3 , w * 3 , w * 3);
		}
	}
	
	/// <summary>
	/// Moves the main camera 5 units forward from its current local spot rather than to a fixed
	/// place. Hiding this button until the third-person button puts the camera back keeps the shift
	/// from stacking.
	/// </summary>
	public void OnClickFirstPersonButton() // 点击变换第一视角
	{
		Debug.Log ("first:NO");
		Debug.Log ("yes");
		MainCamera.transform.localPosition = new Vector3 (MainCamera.transform.localPosition.x, MainCamera.transform.localPosition.y, MainCamera.transform.localPosition.z+5);//第一视间MainCamera的位置
		NGUITools.SetActive (FirstPersonButton, false);			//不渲染第一视角按钮
		NGUITools.SetActive (ThredPersonButton, true);			//创建第三视角按钮
		// While this is true, the camera-follow code keeps this position instead of pulling the
		// camera back to (0, 4, -6).
		c_Shijiaoqiehuan=true;									//第一视角切换开启
		c_diyishijiao_True=false;								//第一视角切换关闭
	}

	/// <summary>
	/// Stores the grid object just touched for the edit, rename and delete handlers, which compare
	/// its localPosition under c_Plane with stored spot coordinates, so it has to run before them.
	/// </summary>
	public void OnclickCurrent()												//点击地图出击点变状态
	{
		c_objSpot = UICamera.currentTouch.current;								//获取当前点击的碰撞器
		// c_Plane keeps the point as its child; its old parent is not restored here.
		c_objSpot.transform.parent = c_Plane.transform;
	}

	/// <summary>
	/// Runs only in edit mode, while the view panel is hidden. Places the delete button, name
	/// editor and name label just right of the point, stacked 0.1 apart, and fills the label with
	/// the name of the stored spot at the same place.
	/// </summary>
	public void OnclickEditorPoint()											//修改点名字
	{
		if(!c_MapChakan.activeSelf)
		{
		c_DeletePoint.transform.position=new Vector3(c_objSpot.transform.position.x+0.1f,c_objSpot.transform.position.y-0.1f,0);
		c_NameEditor.transform.position=new Vector3(c_objSpot.transform.position.x+0.1f,c_objSpot.transform.position.y-0.2f,0);
		c_chongmingming.transform.position=new Vector3(c_objSpot.transform.position.x+0.1f,c_objSpot.transform.position.y,0);//修改按钮的位置出现在点旁边
		NGUITools.SetActive(c_DeletePoint, true);					//显示删除按钮
		NGUITools.SetActive(c_NameEditor, true);					//显示修改名字扩展框
		NGUITools.SetActive(c_chongmingming, true);					//显示点的名字
		//判断点
		for(int i=0;i<SpotsManager.s_listSpots.Count;i++) 			// 点击后显示点的名字
			{
				FunctionSpot m=SpotsManager.s_listSpots[i];
				// Spots match when each coordinate is within 0.01 of the point's local position.
				// If none match, the label keeps its previous text; if several match, the last one
				// in the list sets it.
				if (Mathf.Abs(m.fx - c_objSpot.transform.localPosition.x) < 0.01f) 
				{
					if (Mathf.Abs(m.fy - c_objSpot.transform.localPosition.y) < 0.01f)
						{
							if (Mathf.Abs(m.fz - c_objSpot.transform.localPosition.z) < 0.01f)
								{
									c_chongmingming.GetComponentInChildren<UILabel>().text=m.spotName;
								}
						}
				}
			}
		}
	}
	public void OnclickRenamePoint()											//点击地图出击点显示名字按钮
	{
		NGUITools.SetActive(c_RenameObject, true);                              //显示出重命名panel
	}
	public void OnclickRenameCancel()											//点击重命名panel背景隐藏板然其消失
	{
		NGUITools.SetActive(c_RenameObject, false);
	}
	/// <summary>
	/// Finds the stored spot at the selected point and, when the typed name differs, takes it out
	/// of SpotsManager, renames it from c_RenameLabel and adds it back. An unchanged name leaves
	/// the list as is.
	/// </summary>
	public void OnclickRenameQueDingButton()									//确定修改名字
	{
		//地图编辑点显示
		for(int i=0;i<SpotsManager.s_listSpots.Count;i++)
		{
			FunctionSpot m=SpotsManager.s_listSpots[i];								//将选中的点数制作出手表对象保存成天气对象
			if (Mathf.Abs(m.fx - c_objSpot.transform.localPosition.x) < 0.01f) 
			{
				if (Mathf.Abs(m.fy - c_objSpot.transform.localPosition.y) < 0.01f)
				{
					if (Mathf.Abs(m.fz - c_objSpot.transform.localPosition.z) < 0.01f)
					{
						Debug.Log("原命名   "+m.spotName);
						FunctionSpot storedSpot=SpotsManager.Find(new Vector3(m.fx,m.fy,m.fz));      //制作一个对象(天气对象)
						if(m.spotName!=c_RenameLabel.text)
						{
							if(storedSpot!=null)
							{
								SpotsManager.RemoveSpot(storedSpot);					// 删除list是显示的点
							}
							m.spotName = c_RenameLabel.text;							// 保存  
							SpotsManager.AddSpot(m);

						    addspot = true;
						}
                        addspot = false;
					}
				}
			}
		}
        NGUITools.SetActive(c_RenameObject, false);									// 隐藏更改名字panel																
	}
	
	/// <summary>
	/// Puts the main camera at a fixed local (0, 3, -6), undoing the first-person shift, and swaps
	/// the view buttons back.
	/// </summary>
	public void OnClickThredPersonButton() // 点击变换第三视角
	{
        MainCamera.transform.localPosition = new Vector3 (0, 3f, -6f);				//第三视角主camera的位置
		NGUITools.SetActive (FirstPersonButton, true);								//创建第一个视间按钮
		NGUITools.SetActive (ThredPersonButton, false);								//隐藏视间切换按钮
		c_Shijiaoqiehuan=false;														//第一视角切换不开启
	}
	/// <summary>
	/// A click turns the model 5 degrees at once, or sends one Bluetooth rotation code when
	/// connected. It also sets c_RotateBool, so later movement makes the camera follow the robot's
	/// heading.
	/// </summary>
	public void OnClickLeftRotateButton() // 音响按钮和靠106行button 一起的共操作函数
	{
		c_RotateBool=true;
		if (!m_bConnectRobot) 
		{
			//机器模式
			m_objRobot.transform.Rotate (0, -5f, 0);
		}
		else
		{
			//音箱指令
			m_btTrans.SEND_BT_CM_SET_ROBOT_POSITON_MOVE_REQUEST((byte)MOVE_DIRECTION.LEFT_ROTATION, 20);							//用来控制音箱的每个方向运动的函数
		}
		
	}
	
	/// <summary>
	/// Hold-to-rotate handlers: the flag makes Update turn the model each frame, and the change
	/// flag triggers one Bluetooth send.
	/// </summary>
	public void OnPressLeftRotateButton() // 音响左右转button 
	{
		m_bLeftRotationPress = true;
		m_bBtnActionChange = true;
	}
	
	public void OnReleaseLeftRotateButton() // 音响左右转button 
	{
		m_bLeftRotationPress = false;
		m_bBtnActionChange = true;
	}
	public void OnClickRightRotateButton()   // 音响按钮和靠106行button 一起的共操作函数
	{
		c_RotateBool=true;
		if (!m_bConnectRobot) 
		{
			//机器模式
			m_objRobot.transform.Rotate (0, 5f, 0);
			
		}
		else 
		{
			//音箱指令
			m_btTrans.SEND_BT_CM_SET_ROBOT_POSITON_MOVE_REQUEST((byte)MOVE_DIRECTION.RIGHT_ROTATION, 20);
		}
		
	}

	public void OnPressRightRotateButton()  // 106行button 左右转
	{		
		m_bRightRotationPress = true;
		m_bBtnActionChange = true;
	}
	
	public void OnReleaseRightRotateButton()  // 106行button 左右转
	{
		m_bRightRotationPress = false;
		m_bBtnActionChange = true;
	}
	
	/// <summary>
	/// Each call moves the camera 20% of the way from its rotation toward the robot's, so repeated
	/// calls from Update close the gap: after 5 frames roughly 0.8^5 ≈ 33% of the angle is left.
	/// Outside first person it also pins the camera at local (0, 4, -6).
	/// </summary>
	public void OnClickResetCameraButton() // 绑定tab页面视角跟随函数，机器人的前方
	{
		Quaternion RobotRota = m_objRobot.transform.rotation;
		if(!c_Shijiaoqiehuan)																	//第一视角不可变换时的状态
		{
			MainCamera.transform.localPosition = new Vector3(0, 4f, -6f);
		}
		MainCamera.transform.rotation=Quaternion.Lerp(MainCamera.transform.rotation, RobotRota, 0.2f);
		c_diyishijiao_True=true;
	}
	
	public void Onclick_ResetCamera()
	{
		StartCoroutine (OnClickResetCameraButton2());	//while 方法
	} 
	
	/// <summary>
	/// Repeats the same easing once per frame for about half a second of frame time, then stops. At
	/// 60 frames per second that is about 30 steps, leaving roughly 0.8^30, well under 1%, of the
	/// turn.
	/// </summary>
	public IEnumerator OnClickResetCameraButton2()
	{
		c_diyishijiao_True=true;
		float timer = 0.5f;					// 归1
		while(timer >= 0)					// 控制</0.5
		{	
			// Both cameras are parented to the robot on every pass, so the local position set next
			// is measured from the robot.
			MainCamera.transform.parent = m_objRobot.transform;
			MapCamera.transform.parent = m_objRobot.transform;
			Quaternion RobotRota = m_objRobot.transform.rotation;
			if(!c_Shijiaoqiehuan)
			{
				MainCamera.transform.localPosition=new Vector3 (0, 4f, -6f);
			}
			
			MainCamera.transform.rotation=Quaternion.Lerp(MainCamera.transform.rotation, RobotRota, 0.2f);
			yield return 0;  
			timer -= Time.deltaTime;	// 坐标系统
		} 
	}
	
//****************地图编辑*******************
	public void OnClickDituBianji() //点击进入编辑模式，创建界面平面（用于作出击点）与背景编辑界面图片
	{
		// Enters map edit mode. WASD is turned off through c_yidong and the point grid and edit
		// overlays appear. The textured map plane and the main button panel are hidden, so their
		// buttons receive no clicks.
		c_yidong=false;													//监听键盘输入
		
		NGUITools.SetActive (c_Plane, true);						    // 【创建界面平面】点进入编辑出击点状态
		NGUITools.SetActive (c_MapSprite, true);					    // 【背景编辑界面图片】
		NGUITools.SetActive (MapbianjiLabel, true);					    // 【显示蓝色字体】操作提示
		NGUITools.SetActive (c_bianjiMapSprite, true);					// 【地图编辑】遮罩创建
		NGUITools.SetActive (c_backbutton2[1], false);					//返回按钮隐藏
		NGUITools.SetActive (c_backbutton2[0], true);					//返回按钮创建
		NGUITools.SetActive (c_MapTexturePlane, false);				    // 【平面贴图】隐藏
		ButtonObjet.SetActive (false);									//【全局变量隐藏】进入编辑模式不让触发主界面的对象
	}

	public void OnClickDituChaKan()  //点击查看已触发的点
	{
		// Enters map view mode. c_MapChakan becomes active, which lets OnClickFunctionSpot act on
		// grid clicks and stops OnclickEditorPoint from opening its panels.
		c_SpotDragBool = true;											//用于判断点是否被选中
		NGUITools.SetActive (tishi_Object, true);						//进入地图查看状态提示显示
		NGUITools.SetActive (c_Plane, true);							//显示布局平面plane对象
		NGUITools.SetActive (c_MapSprite, true);						//显示地图背影布
		
		NGUITools.SetActive (c_MapChakan, true);						//创建能触发的地图点
		NGUITools.SetActive (c_backbutton2[0], false);					// 隐藏
		NGUITools.SetActive (c_backbutton2[1], true);					// back2按钮创建
		ButtonObjet.SetActive (false);
	}
	
	public void OnClicBackButton() // 地图编辑返回按钮
	{
	    // Leaves either map mode: turns keyboard movement back on, hides the map overlays and
	    // point panels, and shows the main buttons and textured map again. tishi_Object and the
	    // back buttons are left as they are.
	    c_SpotDragBool = false;											//用于判断点是否被选中
		c_yidong=true;													//监听键盘输入
		
		NGUITools.SetActive (MapbianjiLabel, false);					//显示蓝色字体
		ButtonObjet.SetActive (true);									//显示全局主button
		MainCamera.enabled = true;										//显示地图摄像机
		NGUITools.SetActive (c_Plane, false);							// 隐藏布局平面plane对象
		NGUITools.SetActive (c_MapSprite, false);						//隐藏地图背影布
		NGUITools.SetActive (c_bianjiMapSprite, false);					//隐藏编辑地图背影布
		NGUITools.SetActive (c_MapChakan, false);						//不创建能触发的地图点
		NGUITools.SetActive (c_DeletePoint, false);						//修改点名称----删除
		NGUITools.SetActive(c_NameEditor, false);						//修改点名称----背景隐藏
		NGUITools.SetActive(c_chongmingming, false);					//隐藏人名
		NGUITools.SetActive (c_MapTexturePlane, true);					//创建贴图
	}

	/// <summary>
	/// Builds a 36 by 15 grid of bordercs clones, 540 in all, under c_Plane, and hangs a marker on
	/// each cell whose position matches a stored spot. Cell (i, j) sits at local (-100 + 20i, -20 -
	/// 20j, 0), so x runs from -80 to 620 and y from -40 to -320.
	/// </summary>
	public void Shilihua() //使用预设进行地图创建
	{
		// Checked once before the loop. When no start spot is stored, one is added at cell (1, 1),
		// local (-80, -40, 0), and the Find below then places the start marker there.
		bool hasStart = (SpotsManager.FindStartSpot () != null);        // 为真则表示有启动点
		for (int i = 1; i < 37; i++) 									
		{
			for (int j = 1; j < 16; j++) 
			{
                go = (GameObject)Instantiate(c_bordercs);				//实例化BlackBackGround 后想上传父类				
				go.transform.parent = c_Plane.transform;
				go.transform.localPosition = new Vector3 (-100 + i * 20, -20-j*20, 0f);
				go.transform.localScale = Vector3.one;

				if(!hasStart)											// hasstart 是否有出生点 前面定义为{（SpotsManager.FindStartSpot () != null）}
				{
					if (i==1 && j==1)									// 出生点为（1，1）处
                    {
                    SpotsManager.AddSpot (new FunctionSpot{fx=go.transform.localPosition.x,fy=go.transform.localPosition.y,fz=go.transform.localPosition.z,spotName="出生点",spotType=(byte)SPOT_TYPE.SPOT_TYPE_START_POINT});

					}
				}
				// The lookup uses the cell's local position under c_Plane, the same space the edit
				// handlers compare against.
				FunctionSpot t=SpotsManager.Find(go.transform.localPosition); // 控制一个手表的对象

				if(t!=null)
				{

					switch(t.spotType)									// 转换点的类型
					{
						case (byte)SPOT_TYPE.SPOT_TYPE_START_POINT: 			//出击点的类型
						// The single start marker is moved rather than cloned. If several start
						// spots exist, it ends under the last one found.
						c_StartPointSpot.transform.parent=go.transform;		//预设list.transform.parent=go.transform
						c_StartPointSpot.transform.localPosition=Vector3.zero;
						c_StartPointSpot.transform.localScale = Vector3.one;	
						break;
						// Map, member and special spots each get their own clone of a template,
						// snapped to the cell's centre at unit scale. A spot type not listed here
						// gets no marker.
						case (byte)SPOT_TYPE.SPOT_TYPE_MAP_FUNCTION:			//地图定位点
						spotObj=(GameObject)Instantiate(c_MapSpot,go.transform.localPosition,Quaternion.identity);
						spotObj.transform.parent=go.transform;				//预设list.transform.parent=go.transform
						spotObj.transform.localPosition=Vector3.zero; 		//预设list.transform.localPosition-----控制方向
						spotObj.transform.localScale = Vector3.one;
						break;
						case (byte)SPOT_TYPE.SPOT_TYPE_MEMBER:				//成员点						
						spotObj=(GameObject)Instantiate(c_MemberSpot,go.transform.localPosition,Quaternion.identity);
						spotObj.transform.parent=go.transform;
						spotObj.transform.localPosition=Vector3.zero;
						spotObj.transform.localScale = Vector3.one;
						break;
						case (byte)SPOT_TYPE.SPOT_TYPE_SPECIAL_FUNCTION:	//特殊点
						spotObj=(GameObject)Instantiate(c_SpecailSpot,go.transform.localPosition,Quaternion.identity);
						spotObj.transform.parent=go.transform;
						spotObj.transform.localPosition=Vector3.zero;
						spotObj.transform.localScale = Vector3.one;
						break;
					}						
				}
			}
		}
	}

	/// <summary>
	/// Removes the stored spot matching the selected point by the same 0.01 test, destroys the
	/// selected grid object, then hides the point panels.
	/// </summary>
	public void OnclickDeletePoint()  						// 点击删除按钮
	{
		
		for(int i=0;i<SpotsManager.s_listSpots.Count;i++)
		{
			FunctionSpot m=SpotsManager.s_listSpots[i];
			if (Mathf.Abs(m.fx - c_objSpot.transform.localPosition.x) < 0.01f) 
			{
				if (Mathf.Abs(m.fy - c_objSpot.transform.localPosition.y) < 0.01f)
				{
					if (Mathf.Abs(m.fz - c_objSpot.transform.localPosition.z) < 0.01f)
					{
						Debug.Log("Destroy,yes");
						SpotsManager.RemoveSpot(SpotsManager.s_listSpots[i]);
						Destroy(c_objSpot);
					}
				}
			}
		}
		NGUITools.SetActive(c_DeletePoint, false);						//隐藏按钮修改，重命名的功能按钮
		NGUITools.SetActive(c_NameEditor, false);
		NGUITools.SetActive(c_chongmingming, false);
	}


	/// <summary>
	/// Empties SpotsManager.s_listSpots; grid objects and markers already built stay in the scene.
	/// </summary>
	public void Onclick_delete() 		   							// 点击删除按钮
	{
		for(int i=0;i<SpotsManager.s_listSpots.Count;i++)
		{
			SpotsManager.s_listSpots.Clear ();						//删除所选的点
		}
	}
	
	/// <summary>
	/// Sends the robot to a touched grid cell, and acts only in view mode. When not connected, the
	/// cell's grid position becomes a local target for the AIPath component, and the offsets also
	/// go out over Bluetooth.
	/// </summary>
	public void OnClickFunctionSpot() 									//巡逻路线
	{
		if(!c_MapChakan.activeSelf)
		{
			return ;													//判断【MapChakan】是否被选中，不选择不执行
		}
		// The touched object is moved under c_Plane for the read, so its localPosition is in grid
		// space; its old parent is put back at the end.
		GameObject objSpot = UICamera.currentTouch.current;				//获得当前选择的碰撞器
		Transform parent = objSpot.transform.parent;					//获得当父类
		objSpot.transform.parent = c_Plane.transform;					//将碰撞器传给（plane（出击点画面））

		GameObject go_sanjiao=GameObject.Find("SanJiaoJian");			//查找出击点模版
		go_sanjiao.transform.localPosition =objSpot.transform.localPosition;
		print ("objSpot"+objSpot.transform.localPosition);
		

		// Each 20-unit cell is 0.6 world units, measured from cell (1,1) at (-80,-40). For
		// example, a cell at (0,-80) gives offsetZ = 80/20·0.6 = 2.4 and offsetX = -40/20·0.6
		// = -1.2.
		float mapScale=0.6f;											//真实世界比例关系为1：0.6
		float mapOriginX=-80f;										//碰撞器中心点的相对坐标-x
		float mapOriginY=-40f;										//碰撞器中心点的相对坐标-y
		float robotOriginX=-5f;										//机器人的x-Vector3	
		float robotOriginZ=2f;										//机器人的z-Vector3
		//真实世界比例
		float offsetZ=(objSpot.transform.localPosition.x-mapOriginX)/20f*mapScale;
		float offsetX=(objSpot.transform.localPosition.y-mapOriginY)/20f*mapScale;
		

		// Grid x maps to world z and grid y to world x. Continuing the example above, targetX = -5
		// - (-1.2) = -3.8 and targetZ = 2 + 2.4 = 4.4.
		if(!m_bConnectRobot)											//机器人是否可以进行运动
		{
			// 真实世界的坐标
			float  targetX= robotOriginX-offsetX;						
			float  targetZ= robotOriginZ+offsetZ;
			Debug.Log("x3d"+targetX);
			Debug.Log("y3d"+targetZ);
			RaycastHit hit;	
			// The probe is placed 10 units above the robot's height at the target, and a ray is
			// cast 100 units straight down from it to see what is there.
			GameObject probe = GameObject.Find ("tancedian");   	//射线
			GameObject pathTarget=GameObject.Find("xingdongdian");		
			probe.transform.localPosition = new Vector3(targetX, m_objRobot.transform.localPosition.y+10f,targetZ);//将射线高度随机器人的属性改变
			Debug.Log("game_object "+probe.transform.localPosition);
			if (Physics.Raycast(probe.transform.position,Vector3.up *(-1), out hit, 100))// (点，射线方向，碰撞的物体，射线长度 )
			{			
				print("hit "+hit.collider.name);
				Debug.Log("positionRobot    "+new Vector3(targetX, m_objRobot.transform.localPosition.y, targetZ));
				// A hit tagged zhuozi shows the hint panel instead of moving. Any other hit moves
				// xingdongdian to the target at the robot's height and enables AIPath. With no
				// hit, the model does not move.
				if(hit.transform.tag!="zhuozi"){										// 碰撞器的tag为zhuozi测视电话操作
					pathTarget.transform.localPosition=new Vector3(targetX, m_objRobot.transform.localPosition.y, targetZ);//确定路线
					AIpath=true;
					m_objRobot.GetComponent<AIPath>().enabled=true;
					Debug.Log("robot.position"+m_objRobot.transform.localPosition);
				}else{
					NGUITools.SetActive(XiaoyouHello_Object,true);
				}
			}
		}
		objSpot.transform.parent = parent;								// 点击完之后，界面上的点恢复原始父类上
		
		// Bluetooth gets the same offsets in thousandths, truncated to int. In the example above,
		// -offsetX = 1.2 gives 1200 and offsetZ = 2.4 gives 2400. This is sent even in local mode
		// and even when the ray found nothing.
		int RobotX=(int)(-offsetX*1000);
		int RobotZ=(int)(offsetZ*1000);
		m_btTrans.SEND_BT_CM_SET_ROBOT_POSITON_REQUEST(RobotX, RobotZ, 20);	//移动机器人

	}

	/// <summary>
	/// Closes the hint panel shown when the ray hits a zhuozi-tagged object.
	/// </summary>
	public void _xiaoyou_Onclick()								
	{
				NGUITools.SetActive(XiaoyouHello_Object, false);
	}
	/// <summary>
	/// Closes the view-mode hint shown by OnClickDituChaKan.
	/// </summary>
	public void _tishi_Onclick()								
	{
				NGUITools.SetActive(tishi_Object, false);
	}
	
	
	
	/// <summary>
	/// Switches to the scene-picking layout. It saves the robot's world position first so a later
	/// Start can bring it back, then resets speed to 3 and moves the model to local (-2.5, 0, 5.5)
	/// at the identity rotation. Finally it swaps the main scene panels for the scene buttons.
	/// </summary>
	public void OnclickChangjingbianji()							//机器人场景变换
	{
        PlayerPrefs.SetFloat("Robotx", m_objRobot.transform.position.x);        
        PlayerPrefs.SetFloat("Roboty", m_objRobot.transform.position.y);
        PlayerPrefs.SetFloat("Robotz", m_objRobot.transform.position.z);

		m_fSpeed = 3;
		c_RobotBoolPosition = true;
		m_objRobot.transform.localPosition = new Vector3 (-2.5f, 0, 5.5f);    
		m_objRobot.transform.rotation=Quaternion.identity;              //车改变后，快速转到以碰撞器的初始朝向；
		NGUITools.SetActive (c_ScenebottombuttonObject, true);			//渲染情景切换按钮所有共用panel
		NGUITools.SetActive (c_CommonObject, true);						//共用渲染出场景改变后的按钮panel
		NGUITools.SetActive (c_SceneList, true);						//4个情景切换按钮
		NGUITools.SetActive (c_BorwerObject, false);					//不渲染情景编辑按钮
		NGUITools.SetActive (c_SceneUpdateButtonObjet, false);			//点击主页面编辑按钮，不创建编辑按钮panel
		NGUITools.SetActive (c_DeleteScene, false);						//不创建从主页面进入场景编辑时的删除按钮
		NGUITools.SetActive (c_UpdateScene, false);						//不创建从主页面进入场景编辑时的确认按钮
		NGUITools.SetActive (c_MapTexturePlane,false);					//不创建从地图贴图
		NGUITools.SetActive(c_Zhuchangjing,false);						//消失主场景
		NGUITools.SetActive(c_robothuanying,false);						//消失激活机器人按钮（yinxiao）
		// After this, robot.rigidbody is gone. The physics branches in Update then depend on
		// ChangJingBianJiScript.GangtiQuxiao keeping them off; the brake does nothing.
		Destroy(m_objRobot.rigidbody);
	}
	/// <summary>
	/// Saves the robot position and sets the static flag before loading the settings level, so
	/// Start puts the robot back when this script loads again.
	/// </summary>
	public void OnclickShezhi()										//机器人界面设置
	{
        PlayerPrefs.SetFloat("Robotx", m_objRobot.transform.position.x);        
        PlayerPrefs.SetFloat("Roboty", m_objRobot.transform.position.y);
        PlayerPrefs.SetFloat("Robotz", m_objRobot.transform.position.z);

		c_RobotBoolPosition = true;
		Application.LoadLevel("SheZhi");
	}
	/// <summary>
	/// Same save-then-load steps, for the task editing level.
	/// </summary>
	public void OnclickRenWuBianji()								//机器人任务编辑
	{	
        PlayerPrefs.SetFloat("Robotx", m_objRobot.transform.position.x);        
        PlayerPrefs.SetFloat("Roboty", m_objRobot.transform.position.y);
        PlayerPrefs.SetFloat("Robotz", m_objRobot.transform.position.z);

		c_RobotBoolPosition = true;
		Application.LoadLevel("RenWuBianJi");
	}		
	/// <summary>
	/// Hides the three point-edit widgets without touching stored spots.
	/// </summary>
	public void Onclickdianjixiaoshi()								//点击【删除触发点】或【命名、更改按钮】后，会有背影布隐藏
	{
		NGUITools.SetActive(c_DeletePoint, false);				
		NGUITools.SetActive(c_NameEditor, false);
		NGUITools.SetActive(c_chongmingming, false);
	}	
}
