/*
 * Four stateless click handlers, each only printing one fixed word; dianlian_Onclick prints
 * "dianliang".
 */
using UnityEngine;
public class Conditions_Script : MonoBehaviour {
	
	public void renlianshibie_Onclick () {
		print ("renlianshibie");
	}

	public void chumoquyu_Onclick () {
		print ("chumoquyu");
	}

	public void dianlian_Onclick () {
		print ("dianliang");
	}
	public void guangxian_Onclick () {
		print ("guangxian");
	}
}
