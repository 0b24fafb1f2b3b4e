	/*
	 * Switches a settings screen between serial, Wi-Fi and Bluetooth panels, and opens a child
	 * panel that holds a start button. Awake finds each object by scene name and then hides the
	 * Wi-Fi, Bluetooth, start and child panels, so the serial panel is the one shown first. The
	 * three tab handlers each show one panel and hide the other two. OnclickLink and
	 * OnclickChild_Back turn the start button and child background on and off together.
	 */
	using UnityEngine;

public class SheZhiScript : MonoBehaviour {
	//-----控制上面三个按钮,左侧菜单栏----//
	private GameObject c_SerialObject;
	private GameObject c_WifiObject;
	private GameObject c_BluetoothObject;
	
	//-----右侧的部分---//
	private GameObject c_StarButton;

	private GameObject c_ChildBackBackGround;
	private GameObject c_childBackbutton;

	void Awake () 
	{
		c_SerialObject = GameObject.Find("Serial Object");
		c_WifiObject = GameObject.Find("Wifi Object");
		c_BluetoothObject = GameObject.Find("Bluetooth Object");
		
		//-----右侧按钮-----//
		c_StarButton = GameObject.Find("Star Button");
	
		c_ChildBackBackGround = GameObject.Find("child BackGround");
		c_childBackbutton = GameObject.Find("childBackButton");

		// Hiding comes after all the lookups because GameObject.Find skips inactive objects.
		NGUITools.SetActive(c_WifiObject,false);
		NGUITools.SetActive(c_BluetoothObject,false);
		
		NGUITools.SetActive(c_StarButton, false);
		NGUITools.SetActive(c_ChildBackBackGround,false);
	}
	
	//-----控制菜单左上角的三个按钮索引到不同的面板----//
	public void OnclickChuanKouButton()
	{
		NGUITools.SetActive(c_SerialObject,true);
		NGUITools.SetActive(c_WifiObject,false);
		NGUITools.SetActive(c_BluetoothObject,false);
	}
	
	public void OnclickWifiButton2()
	{
		NGUITools.SetActive(c_SerialObject,false);
		NGUITools.SetActive(c_WifiObject,true);
		NGUITools.SetActive(c_BluetoothObject,false);
	}
	
	public void OnclickLanYaButton3()
	{
		NGUITools.SetActive(c_SerialObject,false);
		NGUITools.SetActive(c_WifiObject,false);
		NGUITools.SetActive(c_BluetoothObject,true);
	}
	
	public void OnclickBackButton()
	{
		Application.LoadLevel("changjing1");
	}
	
	public void OnclickLink()
	{
		
		NGUITools.SetActive(c_StarButton, true);
		
		NGUITools.SetActive(c_ChildBackBackGround,true);
	}
	
	public void OnclickChild_Back()
	{
		NGUITools.SetActive(c_StarButton, false);
		
		NGUITools.SetActive(c_ChildBackBackGround,false);
	}
	
}
