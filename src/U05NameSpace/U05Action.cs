/*
 * Declares robot command codes, movement directions, limb parameter structs and robot state enums.
 * Request and response codes run from 0 to 8 and notice codes start at 50, so the two ranges do
 * not overlap. MOVE_DIRECTION uses 0 for none, 1 to 8 for straight and diagonal moves, and 9 and
 * 10 for left and right rotation.
 */
using UnityEngine;

public enum COMMAND_BASE_TYPE {
	COMMAND_BASE = 0,
	CM_GET_ROBOT_BASE_DATA_REQUEST = 1, // 获取机器人基本数据请求
	CM_GET_ROBOT_BASE_DATA_RESPONSE = 2, // 获取机器人基本数据返回
	CM_SET_ROBOT_POSITON_MOVE_REQUEST = 3, // 设置机器人位置移动
	CM_SET_ROBOT_ROTATION_MOVE_REQUEST = 4, // 设置机器人的转向设置
	CM_SET_ROBOT_ACTION_REQUEST = 5, // 设置机器人的动作
	CM_SET_ROBOT_SPEED_REQUEST = 6, // 修改机器人的速度
	CM_SET_ROBOT_POSITON_REQUEST = 7, // 修改机器人的位置
	CM_SET_ROBOT_STOP_REQUEST = 8, // 机器人停止动作
	
}

public enum COMMAND_NOTICE_TYPE {
	COMMAND_NOTICE_BASE = 50,
	CM_ROBOT_STATUS_NOTICE = 51, // 机器人状态变化通知
	CM_ROBOT_POSITON_NOTICE = 52, // 机器人位置变化通知
	CM_JIZHAN_POSITON = 53, // 基站已经发生改变
	
}
public enum MOVE_DIRECTION {
	NO_DIRECTION = 0,
	UP_DIR = 1,
	DOWN_DIR = 2,
	LEFT_DIR = 3,
	RIGHT_DIR = 4,
	UP_AND_LEFT_DIR = 5,
	UP_AND_RIGHT_DIR = 6,
	DOWN_AND_LEFT_DIR = 7,
	DOWN_AND_RIGHT_DIR = 8,
	LEFT_ROTATION = 9,
	RIGHT_ROTATION = 10,
}

/// <summary>
/// Each joint value is a single byte, so it holds 0 to 255.
/// </summary>
public struct HeadParameter{
	byte HeadUpDonw ;
	byte HeadLeftRight ;
}


public struct ArmParameter
{
	byte armUpDown ;
	byte armLeftRight ;
	byte elbowUpDown ;
	byte elbowRotaiton ;
}




namespace U05NameSpace{
	public enum RobotState{
		Working = 0,
		Standby = 1,
		Waiting = 2
	}
	public enum RobotAnima{
		random = 0,
		flash = 1
	}
	public enum EyeAnima{
		None = 0
	}
	
	
	public enum WorldDirection
	{
		None = 0,
		East = 1,
		West = 2,
		South = 3,
		North = 4,
	}
	
	
	public enum LocalDirectin{
		
		None = 0,
		Left = 1,
		Right = 2
	}
	
	public enum RobotBodyPart{
		Eyes = 0,
		Mouth = 1,
		Chest = 2,
		Feet = 3
	}
};
