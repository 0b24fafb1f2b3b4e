using UnityEngine;

public class Modifytask_Script : MonoBehaviour
{
    /// <summary>
    /// Needs at least 8 entries, because index 7 is hidden on every call.
    /// </summary>
    public GameObject[] Conditions_Object;
    public GameObject[] Close_Object;
    public void Return_shuzi_Object0()
    {
        int i = 0;
        Conditions_Open(i);
        // Runs after Conditions_Open, so a panel listed in Close_Object is hidden even if it was
        // just opened.
        Object_Close();
    }
    public void Return_shuzi_Object1()
    {
        int i = 1;
        Conditions_Open(i);
        Object_Close();
    }
    public void Return_shuzi_Object2()
    {
        int i = 2;
        Conditions_Open(i);
        Object_Close();
    }
    public void Return_shuzi_Object3()
    {
        int i = 3;
        Conditions_Open(i);
        Object_Close();
    }
    public void Return_shuzi_Object4()
    {
        int i = 4;
        Conditions_Open(i);
        Object_Close();
    }
    public void Return_shuzi_Object5()
    {

        int i = 5;
        Conditions_Open(i);
        Object_Close();
    }
    public void Return_shuzi_Object6()
    {

        int i = 6;
        Conditions_Open(i);
        Object_Close();
    }
    private void Conditions_Open(int i)
    {
        NGUITools.SetActive(Conditions_Object[7], false);
        NGUITools.SetActive(Conditions_Object[i], true);
    }
    private void Object_Close()
    {

        foreach (GameObject Object in Close_Object)
        {
            NGUITools.SetActive(Object, false);
        }
    }

}
