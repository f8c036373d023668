/*
 * Starts the Umeng common SDK on Android. It fetches the current Unity activity and passes it to
 * the SDK's static init with the app key, channel, the device type as an int, and the push secret.
 */
using UnityEngine;

namespace Umeng
{
	public class UMCommon
	{
		public enum DeviceType : int
		{
			Phone = 0,
			Box = 1,
		}

		public static void Init(string appkey, string channelId, DeviceType deviceType = DeviceType.Phone, string pushSecret = null)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass cls = new AndroidJavaClass("umeng.com.u3dcommon.UMU3DCommonSDK");
			cls.CallStatic("init", jo, appkey, channelId, (int)deviceType, pushSecret);
		}
	}
}
