// The example host's screens: each builder makes just the objects that the screen's scripts look
// up by name or read from Inspector fields, with the components that they fetch. No art.
using UnityEngine;

/// <summary>
/// Register binds each builder to a level name. A builder creates plain objects in code and sets
/// the scripts' public fields directly.
/// </summary>
public static class Screens
{
    /// <summary>
    /// These are the names the host's load command passes to Application.LoadLevel.
    /// </summary>
    public static void Register()
    {
        Application.AddLevel("ChangJing1", ChangJing1);
        Application.AddLevel("SheZhi", SheZhi);
        Application.AddLevel("RenWuBianJi", RenWuBianJi);
        Application.AddLevel("Probe", Probe);
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are relative to the parent when one is
    /// given.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Boxes always sit at the root, so the position is in world space and the size is centred on
    /// it. The Floor's width of 12 at x -1 spans x -7 to 5.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, string tag = "Untagged")
    {
        GameObject go = Obj(name, null, position.x, position.y, position.z);
        go.tag = tag;
        Collider box = go.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// Several builders reuse the name "Label", so such labels are best reached through their
    /// parent's path.
    /// </summary>
    static GameObject Label(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<UILabel>().text = text;
        return go;
    }

    /// <summary>
    /// Children are stacked 40 units apart downward. Objs("Task", 3) gives Task0 at y 0, Task1 at y
    /// -40 and Task2 at y -80, which the NAME@x,y form of Commands.Find can tell apart.
    /// </summary>
    static GameObject[] Objs(string prefix, int count, GameObject parent = null)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = Obj(prefix + i, parent, 0, -40 * i);
        return all;
    }

    /// <summary>
    /// Every spot sits at y 1100 with a unit collider and a dragScript whose m_spotType is the
    /// given byte.
    /// </summary>
    static GameObject Spot(string name, byte type, float x)
    {
        GameObject go = Obj(name, null, x, 1100);
        go.AddComponent<dragScript>().m_spotType = type;
        go.AddComponent<Collider>();
        return go;
    }

    static void Tray(string name, GameObject parent, GameObject spot, float y)
    {
        // The tray sits at x 700 under the given parent; its DragParent takes the tray itself as
        // border and the spot as ChildObjet.
        GameObject tray = Obj(name, parent, 700, y);
        DragParent keeper = tray.AddComponent<DragParent>();
        keeper.border = tray;
        keeper.ChildObjet = spot;
    }

    /// <summary>The control screen: robot, cameras, drive pad, map of named points, Bluetooth.</summary>
    static void ChangJing1()
    {
        // The robot and the room. The map's cells send the robot to x -5..3.4, z 2..23.
        GameObject robot = Obj("robot", null, -2.5f, 0, 5.5f);
        // With FreezePositionY the Rigidbody step zeroes vertical velocity, so the robot stays at
        // height 0 however it is pushed.
        robot.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
        robot.AddComponent<Collider>();
        // Path following starts switched off.
        robot.AddComponent<AIPath>().enabled = false;
        robot.AddComponent<Robot>();
        // As a child at local (0, 4, -6) the main camera moves with the robot. Its MainCamera tag
        // makes it the camera Camera.main returns.
        GameObject mainCamera = Obj("Main Camera", robot, 0, 4, -6);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<Collider>();
        mainCamera.AddComponent<_Colision_Camera>();
        Obj("huanying", robot).AddComponent<Animator>();
        // The map camera has no parent, so it stays above the robot's starting point, looking
        // straight down. It has a 95 degree view and a far plane 5 units away.
        GameObject mapCamera = Obj("Map Camera", null, -2.5f, 4, 5.5f);
        mapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Camera map = mapCamera.AddComponent<Camera>();
        map.fieldOfView = 95;
        map.farClipPlane = 5;

        // The floor spans x -7 to 5 and z 0 to 25, with its top at y -0.9. The wall trigger,
        // tagged qiangbi, covers x 5 to 6, just past the floor's edge.
        Box("Floor", new Vector3(-1, -1, 12.5f), new Vector3(12, 0.2f, 25));
        Box("Table", new Vector3(2, -0.8f, 20), new Vector3(3, 0.4f, 4), false, "zhuozi");
        Box("Wall", new Vector3(5.5f, 2, 12), new Vector3(1, 6, 30), true, "qiangbi");
        GameObject xingdongdian = Obj("xingdongdian");
        Obj("tancedian");
        // The trigger covers z 2.5 to 3.5, and the robot's box starts at z 5 to 6. Their boxes
        // meet only once the robot's centre drops below z 4.
        Triger triger = Box("TrigerBox", new Vector3(-2.5f, 0, 3), Vector3.one, true).AddComponent<Triger>();
        triger.robot_xiaoyou = robot;
        triger.xingdongdian = xingdongdian;
        // The bump box is solid, not a trigger. The robot's box meets it once the robot's centre
        // passes z 8. TargetObjectName refers to the UIRoot object built further down.
        ButtonCheck bump = Box("BumpBox", new Vector3(-2.5f, 0, 9), Vector3.one).AddComponent<ButtonCheck>();
        bump.TargetObjectName = "UIRoot";
        bump.FunctionName = "OnClickBreakButton";

        // The same array goes to the robot's _Camera_Manger and to the switcher: index 0 is
        // SceneCamera, index 1 is WallCamera, which starts inactive.
        GameObject[] wallCameras = { Obj("SceneCamera", null, -2.5f, 3, -1), Obj("WallCamera", null, 4.5f, 2.5f, -1) };
        foreach (GameObject c in wallCameras) c.AddComponent<Camera>();
        wallCameras[1].SetActive(false);
        robot.AddComponent<_Camera_Manger>().camera = wallCameras;
        _Camera2_qiehuan switcher = Obj("CameraSwitch").AddComponent<_Camera2_qiehuan>();
        switcher.camera = wallCameras;
        switcher.robot = robot;

        // The widgets that the scripts find by name.
        foreach (string name in new[] { "MenuPanel", "First PersonButton", "Thred PersonButton", "MapTexturePlane", "MapChakan",
            "bianjiMap sprite", "NameEditor", "DeletePoint", "ButtonObject", "MapbianjiLabel" })
            Obj(name);
        // MapSprite and bianjiPoint sit at y 1000, the spots at 1100 and bordercs at 1200, while
        // the plain root objects stay at y 0.
        GameObject mapSprite = Obj("MapSprite", null, 0, 1000);
        GameObject plane = Obj("bianjiPoint", null, 0, 1000);
        Obj("SanJiaoJian", plane);
        Obj("bordercs", null, 0, 1200).tag = "BorderCS";
        // Two parents here get a child called Label, and the scene list adds two more.
        // Find("Label") alone is therefore ambiguous; "chongmingming/Label" is not.
        Label("RenameLabel", Obj("RenameObject"));
        Label("Label", Obj("chongmingming"));
        Label("TestLabel", null);
        // The CD sprites are numbered 1 to 3, not from 0, and start with fillAmount 0, which show
        // prints as fill=0.
        for (int i = 1; i <= 3; i++) Obj("CDSprite" + i).AddComponent<UISprite>().fillAmount = 0;
        // MapSpot gets type 2 at x -300, MemberSpot 3 at -250, SpecailSpot 4 at -200 and
        // StartPointSpot 1 at -150. Only the first three get a tray.
        GameObject mapSpot = Spot("MapSpot", 2, -300), memberSpot = Spot("MemberSpot", 3, -250), specialSpot = Spot("SpecailSpot", 4, -200);
        Spot("StartPointSpot", 1, -150);
        Tray("MapSpotTray", mapSprite, mapSpot, -100);
        Tray("MemberSpotTray", mapSprite, memberSpot, -150);
        Tray("SpecailSpotTray", mapSprite, specialSpot, -200);

        // The scene-editing panels.
        foreach (string name in new[] { "Browse Scene button", "Default Scene button", "Delete Scene button", "Update Button", "Mask Background" })
            Obj(name);
        // Several of these panels go to both MainButtonScript and ChangJingBianJiScript below, so
        // both scripts hold the very same objects.
        GameObject common = Obj("CommonObject"), sceneList = Obj("SceneList"), bottom = Obj("ScenebottombuttonObject"),
            borwer = Obj("BorwerObject"), updateButtons = Obj("Scene Update Button Object"), deleteScene = Obj("Delete Scene"),
            updateScene = Obj("Updete Scene"), zhuchangjing = Obj("Zhuchangjing"), huanyingButton = Obj("HuanyingButton");
        GameObject[] previews = { Obj("ZiguangYulan"), Obj("HuitangYulan") };
        // The two scene items sit 40 units apart under SceneList, and the same array becomes
        // changjingliebiao_object.
        GameObject[] list = { Obj("ChangjingItem0", sceneList), Obj("ChangjingItem1", sceneList, 0, -40) };
        Label("Label", list[0], "紫光");
        Label("Label", list[1], "灰堂");
        // Each button's UIButton isEnabled is what show prints as enabled=.
        GameObject[] jihuo = { Obj("JihuoButton0"), Obj("JihuoButton1") };
        foreach (GameObject b in jihuo) b.AddComponent<UIButton>();

        // UIRoot carries both scene scripts.
        GameObject ui = Obj("UIRoot");
        MainButtonScript main = ui.AddComponent<MainButtonScript>();
        main.c_robothuanying = huanyingButton;
        main.c_Zhuchangjing = zhuchangjing;
        main.c_CommonObject = common;
        main.c_SceneList = sceneList;
        main.c_ScenebottombuttonObject = bottom;
        main.c_BorwerObject = borwer;
        main.c_SceneUpdateButtonObjet = updateButtons;
        main.c_DeleteScene = deleteScene;
        main.c_UpdateScene = updateScene;
        main.c_Quad = Obj("MapQuad");
        main.XiaoyouHello_Object = Obj("XiaoyouHello");
        main.tishi_Object = Obj("tishi");
        // rightButton and liulanchangjing2 are empty arrays rather than null.
        main.rightButton = new GameObject[0];
        main.c_backbutton2 = new[] { Obj("BackButton1"), Obj("BackButton2") };
        ChangJingBianJiScript scene = ui.AddComponent<ChangJingBianJiScript>();
        scene.c_CommonObjet = common;
        scene.c_SceneList = sceneList;
        scene.c_robot = robot;
        scene.c_mainCamera = mainCamera.GetComponent<Camera>();
        scene.c_huanying = huanyingButton;
        scene.c_robotTransform = robot.transform;
        scene.c_BorwerObjet = borwer;
        scene.c_ScenebottombuttonObject = bottom;
        scene.Object_Zhuchangjing = new[] { Obj("PreviewImages"), Obj("SceneButtons"), Obj("LayoutPage") };
        scene.zhuchangjing = zhuchangjing;
        scene.c_Yulantu = previews;
        scene.FirstCamera_or_ThredCamera = new[] { Obj("FirstCamera"), Obj("ThredCamera"), Obj("CameraButtons") };
        scene.Jihuo_Object = jihuo;
        scene.changjingliebiao_object = list;
        scene.liulanchangjing2 = new GameObject[0];
        Obj("BlueTooth").AddComponent<BtTrans>();
    }

    /// <summary>The settings screen: serial, Wi-Fi and Bluetooth link panels.</summary>
    static void SheZhi()
    {
        // The settings screen needs only its named panels and a root with SheZhiScript, whose
        // fields keep their defaults.
        foreach (string name in new[] { "Serial Object", "Wifi Object", "Bluetooth Object", "Star Button", "child BackGround", "childBackButton" })
            Obj(name);
        Obj("SheZhiRoot").AddComponent<SheZhiScript>();
    }

    /// <summary>The task editor.</summary>
    static void RenWuBianJi()
    {
        foreach (string name in new[] { "Input behavior name Object", "mask Background", "Modify taskObject", "ConditionsObject",
            "Robot Behavior Background", "Star Behavior Object", "Behavior object", "Behavior class object", "Behavior attribute object",
            "Behavior name object", "End Behavior action Object", "End Behavior attribute Object", "Save task Object", "Tuichu Button",
            "Tast Modify Background", "name", "name Active", "trigger condition", "trigger condition Active", "behavior",
            "behavior Active", "end", "end Active", "titleObject", "Back Button", "Robot BehaviorBackground Object", "DeleteButton",
            "task list label" })
            Obj(name);
        // Tasks nest as Tast list Object/List Object/Task0..Task2. Their Label texts number them
        // from 1, while the object names count from 0.
        GameObject taskList = Obj("Tast list Object");
        GameObject[] tasks = Objs("Task", 3, Obj("List Object", taskList));
        for (int i = 0; i < tasks.Length; i++) Label("Label", tasks[i], "任务" + (i + 1));
        Obj("zhezhang", null, 0, 100);

        GameObject root = Obj("RenWuRoot");
        RenWuBianJiScript editor = root.AddComponent<RenWuBianJiScript>();
        // The same three task objects become the editor's c_clickObjet.
        editor.c_clickObjet = tasks;
        // These Objs calls have no parent, so ConObject0..2 and Xingweiguanli0..10 are root
        // objects; Xingweiguanli10 ends at y -400.
        editor.c_ConObject = Objs("ConObject", 3);
        editor.c_Xingweiguanli = Objs("Xingweiguanli", 11);
        Modifytask_Script modify = root.AddComponent<Modifytask_Script>();
        // Modifytask_Script shares the root with the editor. Its Condition0..7 and
        // ConditionList0..1 are root objects too.
        modify.Conditions_Object = Objs("Condition", 8);
        modify.Close_Object = Objs("ConditionList", 2);
        Obj("BehaviorButtons").AddComponent<Behavior_Script>();
        Obj("ConditionButtons").AddComponent<Conditions_Script>();
        Obj("XingweiguanliButtons").AddComponent<Xingweiguanli_Script>();
    }

    /// <summary>The helpers whose screen the code doesn't name.</summary>
    static void Probe()
    {
        // Hashscripts gets GO0 to GO4, from y 0 down to -160.
        Obj("ProbeRoot").AddComponent<Hashscripts>().GOs = Objs("GO", 5);
        GameObject robot = Obj("robot");
        robot.AddComponent<Collider>();
        // _collder_name is handed a robot with a unit collider at the origin.
        Obj("ColliderName").AddComponent<_collder_name>().robot = robot;

        GameObject uiCamera = Obj("UICamera");
        Camera camera = uiCamera.AddComponent<Camera>();
        // With orthographicSize 1 the camera maps half the screen height to one world unit. On a
        // 600-pixel-high screen, one pixel is 1/300 of a unit.
        camera.orthographicSize = 1;
        UICameraAdapt adapt = Obj("Corner").AddComponent<UICameraAdapt>();
        adapt.ScreenV2 = new Vector2(1, 1);
        adapt.TargetCamera = camera;

        // The main camera sits at z -10, apart from the viewport camera, and is tagged for
        // Camera.main.
        GameObject main = Obj("Main Camera", null, 0, 0, -10);
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        GameObject viewport = Obj("Viewport");
        viewport.AddComponent<Camera>();
        UIViewport view = viewport.AddComponent<UIViewport>();
        // The corners span a 4 by 2 rectangle around the origin.
        view.topLeft = Obj("TopLeft", null, -2, 1).transform;
        view.bottomRight = Obj("BottomRight", null, 2, -1).transform;
    }
}
