/*
 * Connects a Unity scene to a robot through the Android activity: commands go out as length,
 * payload and checksum via SendBtBytes, and frames come back to OnRecvBtData as hex text.
 * OnRecvBtData checks the header and tail, extracts the payload and passes it to HandleBtData,
 * which dispatches on its first byte. A position notice stores scaled coordinates and sets a flag
 * that Update consumes on the next frame to move the robot. Start polls for base data every two
 * seconds until a response resets the attempt counter.
 */
using UnityEngine;
using System.Collections;
using KBEngine;
using System;
using System.Collections.Generic;
using System.Text;


public static class AndroidClass
{
    static AndroidJavaObject s_activity;

    static AndroidClass()
    {
        s_activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    public static void SendBtBytes(byte[] data)
    {
        s_activity.Call("SendBtBytes", data);
    }

    public static void ShowNoticeMsg(string str)
    {
        s_activity.Call("ShowNoticeMsg", str);
    }
}


public class BtTrans : MonoBehaviour
{
    /// <summary>
    /// Inbound frames must start with these three bytes and end with tail; OnRecvBtData drops
    /// anything else.
    /// </summary>
    const byte head1 = 0x42;//B
    const byte head2 = 0x54;//T
    const byte head3 = 0x2D;//-
    const byte tail = 0xA;


    /// <summary>
    /// Base-data attempt counter: 1 before the first request and incremented after each send.
    /// HandleBtData sets it to 0 when a response arrives, so the next poll reports success and
    /// stops.
    /// </summary>
    int m_iCountGetBaseData;

    GameObject m_objRobot;
    Camera MapCamera;
    float m_fRobotX;
    float m_fRobotY;
    float m_fRotatiton;
    /// <summary>
    /// Set by OnCM_ROBOT_POSITON_NOTICE and cleared by Update, so each notice moves the robot at
    /// most once, on the next frame.
    /// </summary>
    bool m_bUpdateRobotPos;
    // Use this for initialization
    void Start()
    {
        m_objRobot = GameObject.Find("robot");
        MapCamera = GameObject.Find("Map Camera").GetComponent<Camera>();
        m_iCountGetBaseData = 1;
        // Calls GET_ROBOT_BASE_DATA_REQUEST at once and then every 2 seconds until it cancels
        // itself.
        InvokeRepeating("GET_ROBOT_BASE_DATA_REQUEST", 0, 2);
    }

    // Update is called once per frame
    void Update()
    {
        if (m_bUpdateRobotPos)
        {
            // Maps robot coordinates onto the scene. A notice of x=2500, y=1000, rotation 30 gives
            // x=2.5-2.9=-0.4, z=1.0+5.1=6.1 and a yaw of -(30-90)=60 degrees; the robot's own
            // height is kept.
            float fOffsetX = -2.9f;
            float fOffsetY = 5.1f;
            float fOffsetRotation = 90;
            float x = m_fRobotX + fOffsetX;
            float y = m_fRobotY + fOffsetY;
            float ro = -(m_fRotatiton-fOffsetRotation);
            
            MapCamera.transform.parent = m_objRobot.transform;
            m_objRobot.transform.localPosition = new Vector3(x, m_objRobot.transform.localPosition.y, y);
            m_objRobot.transform.localRotation  = Quaternion.Euler(new Vector3(0,ro,0));

			m_bUpdateRobotPos=false;
        }
    }

    void GET_ROBOT_BASE_DATA_REQUEST()
    {
        if (m_iCountGetBaseData > 0)
        {
            // A count of 1 shows the first-attempt notice; higher counts show the retry notice.
            if (m_iCountGetBaseData==1)
			AndroidClass.ShowNoticeMsg("正在获取机器人的基本信息");
            else
            AndroidClass.ShowNoticeMsg("获取失败，再次获取机器人的基本信息");

            SEND_BT_CM_GET_ROBOT_BASE_DATA_REQUEST();
            m_iCountGetBaseData++;
        }
        else
        {
            AndroidClass.ShowNoticeMsg("成功获取机器人的基本信息");

            CancelInvoke("GET_ROBOT_BASE_DATA_REQUEST");
        }
    }


    IEnumerator Delay(float time)
    {

        yield return new WaitForSeconds(time);
    }

    public IEnumerator SendDataToBlueTooth(byte[] data)
    {
        AndroidClass.SendBtBytes(data);

        yield return 0;
    }

    /// <summary>
    /// Builds the outbound frame as a length byte, then the first byLen bytes of data, then the
    /// checksum; no header or tail bytes are added here.
    /// </summary>
    public void Send_BT_DATA(byte[] data, byte byLen, byte byteChk)
    {
        MemoryStream stream = new MemoryStream();

        stream.writeUint8(byLen);
        stream.append(data, 0, byLen);
        stream.writeUint8(byteChk);

        byte[] tData = new byte[stream.length()];
        for (int i = 0; i < stream.length(); i++)
            tData[i] = stream.data()[i];
        StartCoroutine(SendDataToBlueTooth(tData));
    }

    public void SEND_BT_CM_GET_ROBOT_BASE_DATA_REQUEST()
    {
        MemoryStream stream = new MemoryStream();

        stream.writeUint8((byte)COMMAND_BASE_TYPE.CM_GET_ROBOT_BASE_DATA_REQUEST);
        stream.writeUint32(0);
        //计算校验值， 校验值就是系统指令+系统参数中的所有byte相加后得到的和
        byte byteChk=1;

        //包头 =  1byte （包长度）   校验值 不包含包头和结尾
        Send_BT_DATA(stream.data(), (byte)stream.length(), byteChk);
    }
    public void SEND_BT_CM_SET_ROBOT_POSITON_MOVE_REQUEST(byte dir, ushort usSpeed)
    {
        MemoryStream stream = new MemoryStream();

        stream.writeUint8((byte)COMMAND_BASE_TYPE.CM_SET_ROBOT_POSITON_MOVE_REQUEST);
        stream.writeUint8(dir);
        stream.writeUint16(usSpeed);
        //计算校验值， 校验值就是系统指令+系统参数中的所有byte相加后得到的和
        byte byteChk = GetChkCode(stream);

        //包头 =  1byte （包长度）   校验值 不包含包头和结尾
        Send_BT_DATA(stream.data(), (byte)stream.length(), byteChk);
    }
    public void SEND_BT_CM_SET_ROBOT_POSITON_REQUEST(Int32 x, Int32 y, UInt16 usSpeed)
    {
        MemoryStream stream = new MemoryStream();

        stream.writeUint8((byte)COMMAND_BASE_TYPE.CM_SET_ROBOT_POSITON_REQUEST);
        stream.writeInt32(x);
        stream.writeInt32(y);
        stream.writeUint16(usSpeed);
        //计算校验值， 校验值就是系统指令+系统参数中的所有byte相加后得到的和

        byte byteChk = GetChkCode(stream);

        //包头 =  1byte （包长度）   校验值 不包含包头和结尾
        Send_BT_DATA(stream.data(), (byte)stream.length(), byteChk);
    }

    public bool CheckData(MemoryStream chkStream)
    {
        return true;
    }




    public void OnCM_ROBOT_POSITON_NOTICE(Int32 x, Int32 y, float fRotation)
    {
        // Incoming coordinates are integers scaled by 1000, so 2500 becomes 2.5 scene units.
        m_fRobotX = (float)x / 1000;
        m_fRobotY = (float)y / 1000;
        m_fRotatiton = fRotation;
     
        
         GameObject.Find("TestLabel").GetComponent<UILabel>().text ="x = "+m_fRobotX+" && y = "+m_fRobotY+"&&  rotation="+m_fRotatiton;
        
        m_bUpdateRobotPos =true;
    }


    /// <summary>
    /// Receives the payload without header, length and tail; its first byte selects the message,
    /// and the matching case reads the rest in order.
    /// </summary>
    public void HandleBtData(byte[] data)
    {
        MemoryStream dataStream = new MemoryStream();
        dataStream.append(data, 0, (uint)data.Length);
        byte byProtocol = dataStream.readUint8();

        GameObject.Find("TestLabel").GetComponent<UILabel>().text = "byProtocol="+byProtocol;
        switch ((COMMAND_NOTICE_TYPE)byProtocol)
        {
            case COMMAND_NOTICE_TYPE.CM_ROBOT_POSITON_NOTICE:
                {
                    GameObject.Find("TestLabel").GetComponent<UILabel>().text = "COMMAND_NOTICE_TYPE.CM_ROBOT_POSITON_NOTICE:";
                    Int32 x = dataStream.readInt32();
                    Int32 y = dataStream.readInt32();
                    float rotation = dataStream.readFloat();
                  
   
                    OnCM_ROBOT_POSITON_NOTICE(x,y,rotation);
                }
                break;

            // Compared by numeric value, since the response code belongs to COMMAND_BASE_TYPE. Its
            // arrival sets the counter to 0 so the next poll stops requesting; unknown codes are
            // ignored.
            case (COMMAND_NOTICE_TYPE)COMMAND_BASE_TYPE.CM_GET_ROBOT_BASE_DATA_RESPONSE:
                m_iCountGetBaseData = 0;
                break;
        }
    }

    /// <summary>
    /// Spaces are removed and each pair of hex digits becomes one byte, so "42 54 2D" yields 0x42,
    /// 0x54, 0x2D.
    /// </summary>
    static byte[] StrToHexByte(string hexString)
    {
        hexString = hexString.Replace(" ", string.Empty);
        if ((hexString.Length % 2) != 0)
            hexString += " ";
        byte[] returnBytes = new byte[hexString.Length / 2];
        for (int i = 0; i < returnBytes.Length; i++)
            returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
        return returnBytes;
    }

    /// <summary>
    /// Returns null for null or empty input, otherwise two uppercase hex digits per byte, e.g.
    /// {0x0A, 0xFF} gives "0AFF".
    /// </summary>
    public static string bytesToHexString(byte[] src)
    {
        StringBuilder stringBuilder = new StringBuilder(string.Empty);
        if (src == null || src.Length <= 0)
        {
            return null;
        }
        for (int i = 0; i < src.Length; i++)
        {
            stringBuilder.Append(src[i].ToString("X2"));
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Expects hex text of a frame: three header bytes, a length byte, that many payload bytes,
    /// then the tail byte.
    /// </summary>
    public void OnRecvBtData(string str)
    {
        byte[] data = StrToHexByte(str);
       GameObject.Find("TestLabel").GetComponent<UILabel>().text = bytesToHexString(data);
        MemoryStream recvStream = new MemoryStream();
        recvStream.setData(data);

        byte bh1 = recvStream.readUint8();
        byte bh2 = recvStream.readUint8();
        byte bh3 = recvStream.readUint8();
        //检查包头；
        if (bh1 != head1 || bh2 != head2 || bh3 != head3)
        {
            GameObject.Find("TestLabel").GetComponent<UILabel>().text ="bh1="+bh1+"head1="+head1+"bh2="+bh2+"head2="+head2+"bh3="+bh3+"head3="+head3;
            return;
        }
        byte byLen = recvStream.readUint8();
        //包头 =  1byte （包长度）   校验值 不包含包头和结尾
        byte[] payload = new byte[byLen];
        // Offset 4 skips the three header bytes and the length byte. readSkip then moves the read
        // position past the payload so the next read is the tail.
        Array.Copy(recvStream.data(), 4, payload, 0, byLen);
        recvStream.readSkip(byLen);
        //包尾 1 byte
        byte byTail = recvStream.readUint8();

        if (byTail != tail)
        {
            GameObject.Find("TestLabel").GetComponent<UILabel>().text ="byTail="+byTail+"tail="+tail;
            return;
        }
        HandleBtData(payload);
    }

    //计算校验码
    byte GetChkCode(MemoryStream stream)
    {
        // Sums every byte written so far, wrapping modulo 256 because byte addition is unchecked,
        // e.g. bytes 200 and 100 give 44.
        byte byteChk = 0;
        for (int i = 0; i < stream.length(); i++)
            byteChk += stream.data()[i];
        return byteChk;
    }
}
