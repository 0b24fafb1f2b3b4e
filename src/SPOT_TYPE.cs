/*
 * Numbers the kinds of map spot, starting at 1.
 */
using UnityEngine;




enum SPOT_TYPE {
	SPOT_TYPE_START_POINT = 1,
	SPOT_TYPE_MAP_FUNCTION= 2 ,
	SPOT_TYPE_MEMBER = 3 ,
	SPOT_TYPE_SPECIAL_FUNCTION  = 4
}
