/*
 * Payload pairing held HttpDelayData entries with the device model, captured at construction.
 */
using UnityEngine; 

public class ReportHttpContent : Serialize
{
	//暂时保存
    public HttpDelayData[] list;
    
	//设备型号
	public string model = DeviceHelper.getDeviceModel();
}
