/*
 * Seven public handlers each show one entry of Conditions_Object, at index 0 to 6, then hide every
 * object in Close_Object. Each call also hides entry 7, so Conditions_Object needs at least eight
 * entries. Showing happens before closing, so the final active state depends on that order.
 */
using UnityEngine;

public class Modifytask_Script : MonoBehaviour
{
    public GameObject[] Conditions_Object;
    public GameObject[] Close_Object;
    public void Return_shuzi_Object0()
    {
        Conditions_Open(0);
        Object_Close();
    }
    public void Return_shuzi_Object1()
    {
        Conditions_Open(1);
        Object_Close();
    }
    public void Return_shuzi_Object2()
    {
        Conditions_Open(2);
        Object_Close();
    }
    public void Return_shuzi_Object3()
    {
        Conditions_Open(3);
        Object_Close();
    }
    public void Return_shuzi_Object4()
    {
        Conditions_Open(4);
        Object_Close();
    }
    public void Return_shuzi_Object5()
    {

        Conditions_Open(5);
        Object_Close();
    }
    public void Return_shuzi_Object6()
    {

        Conditions_Open(6);
        Object_Close();
    }
    private void Conditions_Open(int i)
    {
        NGUITools.SetActive(Conditions_Object[7], false);
        NGUITools.SetActive(Conditions_Object[i], true);
    }
    private void Object_Close()
    {

        // Runs after Conditions_Open, so a chosen condition object that is also listed in
        // Close_Object ends up hidden.
        foreach (GameObject closeObject in Close_Object)
        {
            NGUITools.SetActive(closeObject, false);
        }
    }

}
