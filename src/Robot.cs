using UnityEngine;
using U05NameSpace;

public class Robot : MonoBehaviour
{
    /// <summary>
    /// Starts as Waiting until something assigns _RobotState.
    /// </summary>
    private RobotState _robotState = RobotState.Waiting;
    /// <summary>
    /// 归位的等待时间
    /// </summary>
    private float standyByTime = 5;
    /// <summary>
    /// 归位地点
    /// </summary>
    private Vector3 waitingPlace;
    /// <summary>
    /// 移动速度
    /// </summary>
    private float speed;

    #region  属性
    /// <summary>
    /// 机器人的状态信息
    /// </summary>
    public RobotState _RobotState
    {
        get { return _robotState; }
        set { _robotState = value; }
    }

    /// <summary>
    /// 用户离开开始机器人返回工作状态的时间
    /// </summary>
    public float StandByTime
    {
        // Never below 5: the initial value is 5 and the setter raises anything smaller, so 2
        // becomes 5.
        get { return standyByTime; }
        //确保时间最少5秒
        set { standyByTime = Mathf.Max(5, value); }
    }

    /// <summary>
    /// 机器人的归位点（在世界坐标系下）
    /// </summary>
    public Vector3 WaitingPlace
    {
        get { return waitingPlace; }
        set { waitingPlace = value; }
    }

    /// <summary>
    /// 机器人的速度值设置和获取
    /// </summary>
    public float Speed
    {
        // Starts at 0; the setter turns a negative value into 0, so -3 becomes 0.
        get { return speed; }
        //确保设置的速度为一个非负数
        set { speed = Mathf.Max(0, value); }
    }

    #endregion


    #region 检测部分的控制

    #region 机器人语音检测
    /// <summary>
    /// 指定语言类型，指定检测语句，识别灵敏度和传值用的眼睛动画
    /// </summary>
    /// <param name="language"></param>
    /// <param name="DetectionString"></param>
    /// <param name="Sensitivity"></param>
    /// <param name="eyeAnima"></param>
    public void Speech_Detection(Language language, string DetectionString, float Sensitivity, EyeAnima eyeAnima)
    {
        // Both stages run only when the check returns true, and the software stage always runs
        // before the hardware stage.
        if (Speech_Detection_Check(language, DetectionString, Sensitivity, eyeAnima))
        {
            Speech_Detection_Software(language, DetectionString, Sensitivity, eyeAnima);
            Speech_Detection_Hardware(language, DetectionString, Sensitivity, eyeAnima);
        }
    }

    private bool Speech_Detection_Check(Language language, string DetectionString, float Sensitivity, EyeAnima eyeAnima)//传输检测并返回
    {

        return true;
    }

    private void Speech_Detection_Software(Language language, string DetectionString, float Sensitivity, EyeAnima eyeAnima)
    {

    }

    private void Speech_Detection_Hardware(Language language, string DetectionString, float Sensitivity, EyeAnima eyeAnima)
    {

    }
    #endregion

    /// <summary>
    /// 图像识别（摄像头）打开
    /// </summary>
    public bool Image_Detection()
    {

        // Same order as every detector and setter here: the software side first, then the hardware
        // side.
        Image_Detection_Software();
        Image_Detection_Hardware();

        // The result does not depend on either stage.
        return true;
    }

    private void Image_Detection_Software()
    {

    }

    private void Image_Detection_Hardware()
    {

    }

    /// <summary>
    /// 碰触检测
    /// </summary>
    public void Touch_Detection()
    {
        Touch_Detection_Software();
        Touch_Detection_Hardware();
    }

    private void Touch_Detection_Software()
    {

    }

    private void Touch_Detection_Hardware()
    {

    }

    /// <summary>
    /// 电量检测，显示蓄电池电量
    /// </summary>
    public void Battery_Detection()
    {
        //显示蓄电池电量
        ShowBatteryPercent();
    }

    /// <summary>
    /// 显示蓄电池电量
    /// </summary>
    private void ShowBatteryPercent()
    {
        ShowBatteryPercentSoftware();
        ShowBatteryPercentHardware();
    }

    /// <summary>
    /// 设置蓄电池电量
    /// </summary>
    public void SetBatteryPercent()
    {
        // Setting the battery value keeps the same software-then-hardware order as showing it.
        SetBatteryPercentSoftware();
        SetBatteryPercentHardware();
    }

    private void ShowBatteryPercentSoftware()
    {

    }

    private void SetBatteryPercentSoftware()
    {

    }

    private void ShowBatteryPercentHardware()
    {

    }

    private void SetBatteryPercentHardware()
    {

    }

    /// <summary>
    /// 光线检测
    /// </summary>
    public void Camera_Detetion()
    {
        //显示光线强度
        ShowLightPercent();
    }

    /// <summary>
    /// 显示光线强度
    /// </summary>
    private void ShowLightPercent()
    {
        ShowLightPercentSoftware();
        ShowLightPercentHardware();
    }

    private void ShowLightPercentSoftware()
    {

    }

    private void ShowLightPercentHardware()
    {

    }

    /// <summary>
    /// 设置光线强度
    /// </summary>
    public void SetLightPercent()
    {
        // Setting light strength mirrors ShowLightPercent, with software first and hardware
        // second.
        SetLightPercentSoftware();
        SetLightPercentHardware();
    }

    private void SetLightPercentSoftware()
    {

    }

    private void SetLightPercentHardware()
    {

    }
    #endregion

    /// <summary>
    /// 机器人局部坐标系按指定角度旋转
    /// </summary>
    /// <param name="LocalDir"></param>
    /// <param name="degree"></param>
    /// <param name="rotatespeed"></param>
    public void FreeRotate(LocalDirectin LocalDir, float degree, float rotatespeed)
    {

    }

    /// <summary>
    /// 机器人按照世界坐标系的指定方向持续转动
    /// </summary>
    /// <param name="WorldDir"></param>
    /// <param name="speed"></param>
    public void FixedSteering(WorldDirection WorldDir, float speed)
    {

    }

    /// <summary>
    /// 机器人人脸识别并持续面向观看者
    /// </summary>
    /// <param name="onoff"></param>
    public void Huaman_Face_Identification(bool onoff)
    {

    }

    /// <summary>
    /// 机器人向着观看者的方向转动
    /// </summary>
    /// <param name="speed"></param>
    public void LookAtViewer(float speed)
    {

    }

    /// <summary>
    /// 机器人朝向指定的位置移动
    /// </summary>
    /// <param name="destination"></param>
    /// <param name="speed"></param>
    public void MoveToward(Vector3 destination, float speed)
    {

    }

    /// <summary>
    /// 播放相应的音频
    /// </summary>
    /// <param name="FilePath"></param>
    /// <param name="volume"></param>
    public void PlaySound(string FilePath, float volume)
    {

    }

    /// <summary>
    /// 播放相应动作
    /// </summary>
    /// <param name="FilePath"></param>
    public void PlayAction(string FilePath)
    {

    }

    /// <summary>
    /// 机器人控制家具
    /// </summary>
    /// <param name="FurnitureName"></param>
    /// <param name="onoff"></param>
    /// <param name="degree"></param>
    public void ControlFurniture(string FurnitureName, bool onoff, float degree)
    {

    }
}
