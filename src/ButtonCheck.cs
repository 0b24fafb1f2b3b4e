/*
 * Forwards collisions to a named scene object: each frame Update copies TargetObjectName into
 * ObjectName, and its setter looks the object up with GameObject.Find only when the name changes.
 */
using UnityEngine;

public class ButtonCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        ObjectName = TargetObjectName;  //监测输入框中是否有值  

	}  

    public string TargetObjectName;          //对输入框中命名对象的引用名  
    private string objectName;           //实际保存输入框中名字的变量  
  
  
    public string ObjectName
    {
        get {  return objectName;  }  
        set   
        {   
            if (objectName != value)   
            {   
                objectName = value;  
                TargetGO = GameObject.Find(objectName);  
            }  
        }  
    }    //设置getter  当objectName变化时，调用setter
  
    public string FunctionName;                 //目标对象接收消关键方法的方法名字  
    private GameObject TargetGO;  

    void OnCollisionEnter(Collision collision)  
    {  
        // Calls the method named FunctionName on the found object through SendMessage on every
        // collision.
        TargetGO.SendMessage(FunctionName);  
    }  
  

}
