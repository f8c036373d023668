/*
 * At startup, checks the release settings against expected values and appends one line per
 * mismatch to a label. The label is shown only when a check fails. showProblemTag runs the same
 * checks and returns the text instead. Most of the static bools are the values the matching flags
 * must have, and three are tested directly.
 */
using UnityEngine;

public class TestPackage : MonoBehaviour {
	static GameObject Reporter;
	static bool gzlogLogTalkingData = false;
	static bool gzDebugTestTrue = false;
	static bool debuggerIfLog = false;
	public UILabel testPackage;
	static bool GzDebugTEST_CAN_CREATE_NEW_ID = false;
	static bool GzTkUseTalkingData = true;
	static bool haveError = false;
	static bool yomobTest = false;
    static bool USE_TEST_CDN_URL = false;

	void Awake () {
		// Awake runs before Start, so Reporter is already looked up when Start checks whether that
		// object still exists in the scene.
		Reporter = GameObject.Find ("Reporter");
	}


	void Start () {
		// The key must still equal this exact text. Any other value is reported.
		if (GzTK.TK_KEY != "YOUR_TALKINGDATA_APP_ID") {
			testPackage.text += "有错:李雷账号有误\n";
			haveError = true;
		}
		if (Reporter != null) {
			testPackage.text += "有错:reporter没删除\n";
			haveError = true;
		}
		if (debuggerIfLog != Debugger.ifLog) {
			testPackage.text += "有错:debuggeriflog没关\n";
			haveError = true;
		}
		if (gzlogLogTalkingData != GzLog.LOG_TALKING_DATA) {
			testPackage.text += "有错:talkingdata输出开关没关\n";
			haveError = true;
		}
		if (gzDebugTestTrue != GzDebug.TEST_TRUE) {
			testPackage.text += "有错:gzDebugTEST_TRUE没关\n";
			haveError = true;
		}

		// USE_TEST_CDN_URL, GzTkUseTalkingData and GzDebugTEST_CAN_CREATE_NEW_ID are local
		// statics, not the external flags.
		if (USE_TEST_CDN_URL) {
			testPackage.text += "有错:gzdebug.USE_TEST_CDN_URL 测试cdnURL 开关没关\n";
			haveError = true;
		}

		if (!GzTkUseTalkingData) {
			testPackage.text += "有错:gztk useTalkingdata发送事件没开\n";
			haveError = true;
		}
		if (GzDebugTEST_CAN_CREATE_NEW_ID) {
			testPackage.text += "有错:GzDebugTEST_CAN_CREATE_NEW_ID没关\n";
			haveError = true;
		}
		if (yomobTest != YOMOB_Manager.isTest) {
			testPackage.text += "有错:yomob istest没关\n";
			haveError = true;
		}

        // The hot-update URL must match the expected release string exactly.
        if (GzHotUpdateConst.WebUrl != "http://cdn.example/downloadFile/arrow/hotupdate/arrow1.5.0/")
        {
			testPackage.text += "有错:cdn地址非正式\n";
			haveError = true;
		}

        if (GzDebug.TEST_CAN_USE_ALL_HERO)
        {
            testPackage.text += "有错:开放所有英雄\n";
            haveError = true;
        }

        if (GzDebug.TEST_NEW_HERO_LOGIC_1220_TEST)
        {
            testPackage.text += "有错:开放所有英雄\n";
            haveError = true;
        }

        if (!GzDebug.RUN_LOOP_LOGIC)
        {
            testPackage.text += "有错:没有循环发送上报逻辑\n";
            haveError = true;
        }

        // haveError is static, so once a check fails it stays true for later instances in the same
        // run.
        testPackage.gameObject.SetActive (haveError);
		testPackage.gameObject.SetActive (haveError);
	}

	public static string showProblemTag(){
		// str starts as null. Concatenation treats null as empty, so a failing check yields plain
		// text, and null is returned when nothing fails.
		string str = null;
		if (GzTK.TK_KEY != "YOUR_TALKINGDATA_APP_ID") {
			str += "有错:李雷账号有误\n";
		}
		if (Reporter != null) {
			str += "有错:reporter没删除\n";
		}
		if (debuggerIfLog != Debugger.ifLog) {
			str += "有错:debuggeriflog没关\n";
		}
		if (gzlogLogTalkingData != GzLog.LOG_TALKING_DATA) {
			str += "有错:talkingdata输出开关没关\n";
		}
		if (gzDebugTestTrue != GzDebug.TEST_TRUE) {
			str += "有错:gzDebugTEST_TRUE没关\n";
		}
		if (USE_TEST_CDN_URL) {
			str += "有错:gzdebug.USE_TEST_CDN_URL 测试cdnURL 开关没关\n";
		}
		if (!GzTkUseTalkingData) {
			str += "有错:gztk useTalkingdata发送事件没开\n";
		}
		if (GzDebugTEST_CAN_CREATE_NEW_ID) {
			str += "有错:GzDebugTEST_CAN_CREATE_NEW_ID没关\n";
		}
		if (yomobTest != YOMOB_Manager.isTest) {
			str += "有错:yomob istest没关\n";
		}
		
		if (GzHotUpdateConst.WebUrl != "http://cdn.example/downloadFile/arrow/hotupdate/arrow1.5.0/")
		{
			str += "有错:cdn地址非正式\n";
		}
		
		if (GzDebug.TEST_CAN_USE_ALL_HERO)
		{
			str += "有错:开放所有英雄\n";
		}
		
		if (GzDebug.TEST_NEW_HERO_LOGIC_1220_TEST)
		{
			str += "有错:开放所有英雄\n";
		}
		
		if (!GzDebug.RUN_LOOP_LOGIC)
		{
			str += "有错:没有循环发送上报逻辑\n";
		}
		return str;
	}
}
