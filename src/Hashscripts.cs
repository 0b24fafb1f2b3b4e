/*
 * Activates a chosen subset of GOs and deactivates the rest, picking the subset by Hashtable
 * values or by an index array; Update drives each variant from the A or B key.
 */
using UnityEngine;
using System.Collections;

public class Hashscripts : MonoBehaviour
{
    public GameObject[] GOs;

    //传入Hashtable可以使指定的GameObject激活，其他的隐藏
    public void ChangeGOs(Hashtable hash)
    {
        for (int i = 0; i < GOs.Length; i++)
        {            
            // Only the Hashtable's values matter, not its keys; an int value equal to i keeps
            // GOs[i] active.
            if (hash.ContainsValue(i))
            {
                GOs[i].SetActive(true);
            }
            else
            {
                GOs[i].SetActive(false);
            }
        }
    }


    //传入整数数组用来显示指定的GameObject，其他的隐藏
    public void ChangeGOs(int[] IndexList)
    {
        for (int i = 0; i < GOs.Length; i++)
        {
            GOs[i].SetActive(false);
        }
        // An out-of-range index ends the loop silently, so later listed objects stay hidden.
        try
        {
            for (int i = 0; i < IndexList.Length; i++)
            {
                GOs[IndexList[i]].SetActive(true);
            }
        }
        catch
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
        //按下a键的效果 使GOs里指定下标的GameObject显示，其他的隐藏
        if (Input.GetKeyDown(KeyCode.A))
        {
            Hashtable hash = new Hashtable();
            // Values 1, 2 and 4 show GOs[1], GOs[2] and GOs[4]; unlike the B list, index 0 stays
            // hidden.
            hash.Add("One", 1);
            hash.Add("Two", 2);
            hash.Add("Four", 4);
            ChangeGOs(hash);
        }
        //按下b键的效果 使GOs里指定下标的GameObject显示，其他的隐藏
        else if (Input.GetKeyDown(KeyCode.B))
        {
            int[] index = { 0, 1, 2, 4 };
            ChangeGOs(index);
        }
    }
}
