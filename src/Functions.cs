/*
 * Keeps a static list of spots, each with a position, a type and a name, and stores it in
 * PlayerPrefs under "FunctionSpots" as a JSON array. AddSpot and RemoveSpot change the list and
 * then rewrite the whole array. RestoreSpots parses the array and appends its entries rather than
 * replacing the list. Find matches a spot by position within 0.01 on each axis, and FindStartSpot
 * matches by type.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionSpot
{
	public float fx { get; set; }											//场景位置设定
	public float fy { get; set; }
	public float fz { get; set; }
	/// <summary>
	/// The type is compared with SPOT_TYPE values cast to byte.
	/// </summary>
	public byte spotType { get; set; }//从0开始
	public string spotName { get; set; }
}
public static class SpotsManager
{
	public static List<FunctionSpot> s_listSpots;
	static SpotsManager()
	{
		s_listSpots = new List<FunctionSpot>();
	}
	//添加场景点
	public static void AddSpot(FunctionSpot spot)
	{
		s_listSpots.Add(spot);
		 
		SaveSpots();
	}
	//移除场景点
	public static  void RemoveSpot(FunctionSpot spot)
	{
		// FunctionSpot does not override Equals, so only the same instance is removed, for example
		// one returned by Find. The save runs even when nothing was removed.
		s_listSpots.Remove(spot);
		SaveSpots();
	}
	//查找场景点  通过位置
	public static FunctionSpot Find(Vector3 position)
	{
		for(int i=0;i<s_listSpots.Count;i++)
		{
			FunctionSpot fs=s_listSpots[i];
			// A stored spot at (1, 0, 2) matches (1.005, 0, 1.995), but not (1.02, 0, 2). The
			// first match in insertion order wins.
			if(Mathf.Abs(fs.fx-position.x)<0.01f&&Mathf.Abs(fs.fy-position.y)<0.01f&&Mathf.Abs(fs.fz-position.z)<0.01f)
			{
				return fs;
			}
		}
		return null;
	}
	//查找场景的起始点
	public static FunctionSpot FindStartSpot()
	{
		for(int i=0;i<s_listSpots.Count;i++)
		{
			FunctionSpot fs=s_listSpots[i];
			// If several start spots exist the earliest added is returned, and null if none.
			if(fs.spotType==(byte)SPOT_TYPE.SPOT_TYPE_START_POINT)
			{
				return fs;
			}
		}
		return null;
	}
	//场景点的恢复
	public static void RestoreSpots()
	{
		string strValue=PlayerPrefs.GetString("FunctionSpots");
		// GetString returns an empty string when the key is missing, so a first run leaves the
		// list unchanged.
		if(strValue==string.Empty)
		{
			return;
		}
		
		Debug.Log(strValue);
		
		LitJson.JsonData jsonData=LitJson.JsonMapper.ToObject(strValue);
		for(int i=0;i<jsonData.Count;i++)
		{
			FunctionSpot spot=new FunctionSpot();
			
			LitJson.JsonData data=jsonData[i];
			// The coordinates were written as doubles, so they are unboxed as double and then
			// narrowed to float.
			spot.fx=(float)(double)data["fx"];
			spot.fy=(float)(double)data["fy"];
			spot.fz=(float)(double)data["fz"];
			// spotType is written as an integer and read back as an int before being narrowed to
			// byte.
			spot.spotType=(byte)(int)data["spotType"];
			spot.spotName=(string)data["spotName"];
			s_listSpots.Add(spot);
		}
	}
	//场景点的保存
	public static void SaveSpots()
	{
		// The whole list is serialized into one string and stored with a single SetString call,
		// replacing the previous value.
		System.Text.StringBuilder sb=new System.Text.StringBuilder();
		LitJson.JsonWriter jsonWriter=new LitJson.JsonWriter(sb);
		
		jsonWriter.WriteArrayStart();
		for(int i=0;i<s_listSpots.Count;i++)
		{
			FunctionSpot fs=s_listSpots[i];
			jsonWriter.WriteObjectStart();
			jsonWriter.WritePropertyName("fx");
			jsonWriter.Write((double)fs.fx);
			jsonWriter.WritePropertyName("fy");
			jsonWriter.Write((double)fs.fy);
			jsonWriter.WritePropertyName("fz");
			jsonWriter.Write((double)fs.fz);
			jsonWriter.WritePropertyName("spotType");
			jsonWriter.Write(fs.spotType);
			jsonWriter.WritePropertyName("spotName");
			jsonWriter.Write(fs.spotName);
			jsonWriter.WriteObjectEnd();
		}
		jsonWriter.WriteArrayEnd();
		PlayerPrefs.SetString("FunctionSpots",sb.ToString());
	}
	
}
