/*
 * Thirteen stateless click handlers, each only printing one fixed word. Each word is the handler's
 * own name, except kaiqiDitu_Onclick, which prints it in lowercase.
 */
using UnityEngine;

public class Xingweiguanli_Script : MonoBehaviour {
	
	public void left_Onclick () {
		print ("left");
	}

	public void Right_Onclick () {
		print ("Right");
	}
	public void dongfang_Onclick () {
		print ("dongfang");
	}
	public void xifang_Onclick () {
		print ("xifang");
	}
	public void nanfang_Onclick () {
		print ("nanfang");
	}
	public void beifang_Onclick () {
		print ("beifang");
	}

	public void star_Onclick () {
		print ("star");
	}
	public void close_Onclick () {
		print ("close");
	}

	/// <summary>
	/// The "_2" handlers print distinct words, so their log lines differ from those of star and
	/// close.
	/// </summary>
	public void star_2_Onclick () {
		print ("star_2");
	}
	public void close_2_Onclick () {
		print ("close_2");
	}

	public void kaiqiDitu_Onclick () {
		print ("kaiqiditu");
	}

	public void zairuyinpin_Onclick () {
		print ("zairuyinpin");
	}

	public void zairudongzuo_Onclick () {
		print ("zairudongzuo");
	}
}
