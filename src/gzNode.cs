/*
 * Runs an in-game debug panel: a paged list of test categories and a row of up to six action
 * buttons whose labels and behaviour depend on the selected category. Start finds the child
 * objects by path, wires their clicks and schedules a repeating refresh, and initFunPage collects
 * the nine page buttons. A page click either turns the page, closes the panel, or stores a
 * category index in functionTypeIndex; refreshFunButtonLogic then shows the panels and
 * refreshAllBtn relabels the action row. An action click goes through funLogic, which switches on
 * the same index to a per-category handler that calls ad, network, Lua, config or test helpers and
 * often relabels buttons to show the new state.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Collections;
using System.Collections.Generic;
using TorbeMex;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

/// <summary>
/// Expects children named testLogin, bg with a Label, buttongroup holding fun1..fun6, and
/// testLogin/functionList holding fun1..fun9, each button with a Label child; a missing one makes
/// Start or initFunPage throw, because Transform.Find returns null and .gameObject is read from it.
/// </summary>
public class gzNode : MonoBehaviour
{
    public const bool testAD = true;
    /// <summary>
    /// Each constant's value equals the category's position in funTypeName, and refreshAllBtn and
    /// funLogic switch on it. Adding or reordering a category means changing all four together.
    /// </summary>
    public const int FTI_NULL = 0;
    public const int FTI_PROTOCOL = 1;
    public const int FTI_USER_ID = 2;
    public const int FTI_TEST_JIGUANGQIANG = 3;
    public const int FTI_TALKINGDATA_TEST = 4;
    public const int FTI_AD_TEST = 5;
    public const int FTI_AD_MESSAGE = 6;
    public const int FTI_TEST_INFOC = 7;
    public const int FTI_TEST_HTTP = 8;
    public const int FTI_TEST_5V5 = 9;
    public const int FTI_BATTLE_LOGIC = 10;
    public const int FTI_PROTOCOL_63 = 11;
    public const int FTI_CLEAR_CONFIG_BUFFER = 12;
    public const int FTI_TOUTIAO_RATIO = 13;
    public const int FTI_STREAMING_TEST = 14;
    public const int FTI_LUA = 15;
    public const int FTI_TEST_CHINA_USER = 16;
    public const int FTI_TEST_AD = 17;
    public const int FTI_PET = 18;
    public const int FTI_INSERT_AD = 19;
    public const int FTI_AD_LISTENER = 20;
    public const int FTI_AD_JINSHAN = 21;
    public const int FTI_AD_GP_TOUTIAO = 22;

    public bool isShow;
    public GameObject testButton;
    public UILabel lbl;
    public GameObject lblBg;
    public GameObject groupOb;
    /// <summary>
    /// Gate for loopUpdateLogic; the repeating timer keeps firing while this is false and each call
    /// just returns.
    /// </summary>
    public bool isLoopLogic;
    /// <summary>
    /// Seconds before the first loopUpdateLogic call and between later ones; InvokeRepeating reads
    /// it once in Start, so changing it afterwards does not reschedule.
    /// </summary>
    public int loopTime = 10;
    public float time;
    /// <summary>
    /// Alpha of the message background in its translucent state; alphaLogic switches between this
    /// and exactly 1.
    /// </summary>
    public float alphaValue = 0.7f;

    private GameObject alphaObj;
    /// <summary>
    /// Action buttons under buttongroup; fun1Click..fun6Click forward the indices 0..5 to funLogic.
    /// </summary>
    private GameObject fun1, fun2, fun3, fun4, fun5, fun6;
    /// <summary>
    /// Selected category, used both as an index into funTypeName and as a case of the FTI_
    /// constants; FTI_NULL means no category, which hides both panels.
    /// </summary>
    private int functionTypeIndex;
    /// <summary>
    /// Shows funTypeName[functionTypeIndex]; Start does not look this up, so it has to be set on
    /// the component.
    /// </summary>
    public UILabel funTypeLbl;
    /// <summary>
    /// Prefab created by the protocol category's fourth button when no active object named Reporter
    /// exists.
    /// </summary>
    public GameObject reporter;

    /// <summary>
    /// Zero-based; the previous and next page buttons clamp it to 0..getMaxPage()-1.
    /// </summary>
    public int curPageIndex = 0; //当前的页码
    /// <summary>
    /// Toggled by the testLogin button; closing from the page list also clears it.
    /// </summary>
    public bool showFun = false;

    public GameObject funPagePanel;

    // Use this for initialization
    private void Start()
    {
        // Starts the channel list request first; nothing in this method waits for its result.
        Singleton<GzChannelCdnSupportManager>.Instance.getChannelList();
        testButton = transform.Find("testLogin").gameObject;
        lblBg = transform.Find("bg").gameObject;
        lbl = lblBg.transform.Find("Label").GetComponent<UILabel>();
        // The testLogin button toggles the whole debug panel; testLoginLogic is not attached here.
        UIEventListener.Get(testButton.gameObject).onClick = testButtonLogic;
        groupOb = transform.Find("buttongroup").gameObject;
        fun1 = groupOb.transform.Find("fun1").gameObject;
        fun2 = groupOb.transform.Find("fun2").gameObject;
        // Schedules loopUpdateLogic after loopTime seconds and then every loopTime seconds, 10 and
        // 10 by default, while the component lives; it only relies on groupOb, which is already
        // found above.
        InvokeRepeating("loopUpdateLogic", loopTime, loopTime);
        fun3 = groupOb.transform.Find("fun3").gameObject;
        fun4 = groupOb.transform.Find("fun4").gameObject;
        fun5 = groupOb.transform.Find("fun5").gameObject;
        fun6 = groupOb.transform.Find("fun6").gameObject;

        UIEventListener.Get(fun1).onClick = fun1Click;
        UIEventListener.Get(fun2).onClick = fun2Click;
        UIEventListener.Get(fun3).onClick = fun3Click;
        UIEventListener.Get(fun4).onClick = fun4Click;
        UIEventListener.Get(fun5).onClick = fun5Click;
        UIEventListener.Get(fun6).onClick = fun6Click;

        // Must run before any testLogin click, because testButtonLogic uses funPagePanel, which is
        // assigned there.
        initFunPage();

	}

    /// <summary>
    /// Collects fun1..fun9 in order, so funPageList[0..5] are the six category slots and [6..8] are
    /// previous, close and next; clearing first keeps repeated calls from adding duplicate entries.
    /// </summary>
    public void initFunPage()
    {
        funPagePanel = transform.Find("testLogin/functionList").gameObject;
        funPageList.Clear();
        for(int i = 1; i <= 9; i++)
        {
            GameObject ob = transform.Find("testLogin/functionList/fun" + i).gameObject;
            funPageList.Add(ob);
            UIEventListener.Get(ob).onClick = funPageFun;
        }
    }

    /// <summary>
    /// Handles every page-list button by the digit at the end of its name: 7 previous page, 8
    /// close, 9 next page, 1 to 6 pick the category shown in that slot.
    /// </summary>
    public void funPageFun(GameObject go)
    {
        // Only the last character is read, so each name must end in a single digit; int.Parse
        // throws on anything else.
        int clickIndex = int.Parse(go.name.Substring(go.name.Length - 1, 1));
        Debug.Log("点击的是" + clickIndex);
        switch(clickIndex)
        {
            case 7:
                curPageIndex--;
                // Clamps at the first page; refreshPageInfo then redraws the same page again.
                if(curPageIndex <= 0)
                {
                    curPageIndex = 0;
                }
                refreshPageInfo();
                break;
            case 8:
                // Closing resets the category to FTI_NULL, so refreshFunButtonLogic hides the
                // message background, the action group and the page list.
                showFun = false;
                functionTypeIndex = FTI_NULL;
                refreshFunButtonLogic();
                break;
            case 9:
                curPageIndex++;
                // With 23 names and 6 per page getMaxPage returns 4, so the index stops at 3.
                if (curPageIndex >= getMaxPage())
                {
                    curPageIndex = getMaxPage() - 1;
                }
                refreshPageInfo();
                break;
            default:
                // Maps slot and page to a category: slot 3 on page 1 gives 6*1+3 = 9,
                // FTI_TEST_5V5; page 0 slot 1 gives 1, because index 0 is the no-category entry
                // and is never offered as a slot.
                int curOrderId = onePageCount * curPageIndex + clickIndex;
                // Blank slots past the end, such as page 3 slot 5 giving 23, are ignored, which
                // also keeps funTypeName[functionTypeIndex] in refreshAllBtn within range.
                if (curOrderId >= funTypeName.Length)
                {
                    break;
                }
                functionTypeIndex = curOrderId;
                refreshFunButtonLogic();
                break;
        }
    }

    /// <summary>
    /// Display names indexed by the FTI_ constants; entry 0 belongs to FTI_NULL and appears only in
    /// funTypeLbl, since the pages start at index 1.
    /// </summary>
    private string[] funTypeName = new string[] {
     "功能"
    , "协议", "帐号", "技能", "TD", "广告", "测广告", "测infoc", "cdn", "5v5", "battle", "协议63", "清缓存", "头条机率",
        "stream", "lua", "用户", "测广告", "小跟班", "插屏" , "AD监听" , "金山AD" , "GP头条"
    };

    /// <summary>
    /// Ceiling of funTypeName.Length / onePageCount: 23 % 6 = 5, (23 - 5) / 6 = 3, plus one for the
    /// remainder gives 4 pages. The count includes entry 0, and those 4 pages cover indices 1 to
    /// 24.
    /// </summary>
    public int getMaxPage()
    {
        int count = 1;
        int yushu = funTypeName.Length % onePageCount;
        count = (funTypeName.Length - yushu) / onePageCount;
        if(yushu > 0)
        {
            count += 1;
        }
        return count;
    }

    /// <summary>
    /// Writes the six slot labels of the current page starting at curPageIndex*6+1, skipping entry
    /// 0; page 3 covers indices 19 to 24, shows 19 to 22 and blanks the last two slots.
    /// </summary>
    public void refreshPageInfo()
    {
        int startIndex = curPageIndex * onePageCount + 1;
        int maxIndex = startIndex + onePageCount;
        for (int i = startIndex; i < maxIndex; i ++)
        {
            if(i >= funTypeName.Length)
            {
                // Relies on funPageList holding at least onePageCount entries, which initFunPage
                // fills.
                funPageList[i - startIndex].transform.Find("Label").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                funPageList[i - startIndex].transform.Find("Label").GetComponent<UILabel>().text = funTypeName[i];
            }
           
        }
    }

    /// <summary>
    /// Category slots per page; it has to stay at most six, because refreshPageInfo indexes
    /// funPageList by slot and funPageFun treats digits 7 to 9 as navigation.
    /// </summary>
    private int onePageCount = 6;

    public List<GameObject> funPageList = new List<GameObject>();

    /// <summary>
    /// Resets the action row to four visible and two hidden buttons, then lets the category
    /// initializer relabel or hide them; setButtonLbl re-activates any button it labels, which is
    /// how initADGP_Toutiao brings back fun5.
    /// </summary>
    public void refreshAllBtn()
    {
        fun1.SetActive(true);
        fun2.SetActive(true);
        fun3.SetActive(true);
        fun4.SetActive(true);
        fun5.SetActive(false);
        fun6.SetActive(false);
        // FTI_NULL has no case, so fun1..fun4 stay visible with whatever labels they last had.
        switch(functionTypeIndex)
        {
            case FTI_PROTOCOL:
                initButtonClickOfProtocol();
                break;
            case FTI_USER_ID:
                initButtonClickOfNewUser();
                break;
            case FTI_TEST_JIGUANGQIANG:
                initButtonClickOfTestSkill();
                break;
            case FTI_TALKINGDATA_TEST:
                initButtonClickOfTalkingData();
                break;
            case FTI_AD_TEST:
                initButtonClickOfAD();
                break;
            case FTI_AD_MESSAGE:
                initButtonClickOfADMessage();
                break;
            case FTI_TEST_INFOC:
                initButtonClickOfInfoc();
                break;
            case FTI_TEST_HTTP:
                initButtonClickOfHttp();
                break;
            case FTI_TEST_5V5:
                initButtonClickOf5V5();
                break;
            case FTI_BATTLE_LOGIC:
                initBattleNetLogic();
                break;
            case FTI_PROTOCOL_63:
                initButtonClickOfProtocol63();
                break;
            case FTI_CLEAR_CONFIG_BUFFER:
                initButtonClearConfigBuffer();
                break;
            case FTI_TOUTIAO_RATIO:
                initButtonToutiaoRatio();
                break;
            case FTI_STREAMING_TEST:
                initButtonStreamingTest();
                break;
            case FTI_LUA:
                initLuaLogic();
                break;
            case FTI_TEST_CHINA_USER:
                initTestChinaUser();
                break;
            case FTI_TEST_AD:
                initTestAD();
                break;
            case FTI_PET:
                initPet();
                break;
            case FTI_INSERT_AD:
                initInsertAD();
                break;
            case FTI_AD_LISTENER:
                initADListener();
                break;
            case FTI_AD_JINSHAN:
                initADJinshan();
                break;
            case FTI_AD_GP_TOUTIAO:
                initADGP_Toutiao();
                break;
        }
        // Indexes funTypeName directly; the bounds check in funPageFun is what keeps
        // functionTypeIndex in range.
        funTypeLbl.text = funTypeName[functionTypeIndex];
    }

    /// <summary>
    /// Four buttons that each check and then show the login-video ad on one of two channels,
    /// handled by funLogicOfADJinShan.
    /// </summary>
    public void initADJinshan()
    {
        setButtonLbl(fun1, "Inner");
        setButtonLbl(fun2, "jinshan");
        setButtonLbl(fun3, "inner到强制");
        setButtonLbl(fun4, "金山到强制");
    }


    /// <summary>
    /// The fifth label reflects GzDebug.TEST_FROCE_GP_TOUTIAO, and funLogicOfADGP_ToutiaoLogic
    /// calls this after every click, so toggling the flag updates the text at once.
    /// </summary>
    public void initADGP_Toutiao()
    {
        setButtonLbl(fun1, "判断插屏");
        setButtonLbl(fun2, "播插屏");
        setButtonLbl(fun3, "判断奖励");
        setButtonLbl(fun4, "播奖励");
        if(GzDebug.TEST_FROCE_GP_TOUTIAO)
        {
            setButtonLbl(fun5, "强制头条");
        }
        else
        {
            setButtonLbl(fun5, "不强制头条");
        }
       
    }

    /// <summary>
    /// Only fun1..fun4 get labels, so fun5 stays hidden by refreshAllBtn in this category.
    /// </summary>
    public void initADListener()
    {
        setButtonLbl(fun1, "X3");
        setButtonLbl(fun2, "YOMOB");
        setButtonLbl(fun3, "国家");
        setButtonLbl(fun4, "yomob.init");
    }

    public void initInsertAD()
    {
        setButtonLbl(fun1, "播插");
        setButtonLbl(fun2, "准备");
        setButtonLbl(fun3, "只播");
        setButtonLbl(fun4, "无");
    }

    /// <summary>
    /// Reads the pet state from the Lua PetDataDicSystem each time, so fun1 and fun2 show Lua's
    /// current values after every pet action.
    /// </summary>
    public void initPet()
    {
        if (UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"))
        {
            setButtonLbl(fun1, "开");
        }
        else
        {
            setButtonLbl(fun1, "关");
        }
        setButtonLbl(fun2, UnityLuaTools.getIntValueOfLua("PetDataDicSystem", "GetCurChoosePetId").ToString() );
        setButtonLbl(fun3, "加");
        setButtonLbl(fun4, "减");
    }

    /// <summary>
    /// Static, so the 0..3 cycle set by the test-AD fourth button is shared by every gzNode and
    /// kept while the app runs.
    /// </summary>
    public static int INSERT_PLAY_TYPE = 0;
    public void initTestAD()
    {
        setButtonLbl(fun1, "信息");
        setButtonLbl(fun2, "奖励");
        setButtonLbl(fun3, "插屏");
        setButtonLbl(fun4, "标记" + INSERT_PLAY_TYPE);
    }

    public void initButtonStreamingTest()
    {
        setButtonLbl(fun1, "信息");
        setButtonLbl(fun2, "释放");
        setButtonLbl(fun3, "解压");
        setButtonLbl(fun4, "测试");
    }

    public void initButtonToutiaoRatio()
    {
        setButtonLbl(fun1, "输出头条概率");
        fun2.SetActive(false);
        fun3.SetActive(false);
        fun4.SetActive(false);
    }

    public void initTestChinaUser()
    {
        setButtonLbl(fun1, "非国内");
        setButtonLbl(fun2, "国内");
        fun3.SetActive(false);
        fun4.SetActive(false);
    }

    public void initLuaLogic()
    {
        setButtonLbl(fun1, "测试1");
        setButtonLbl(fun2, "测试2");
        setButtonLbl(fun3, "测试3");
        setButtonLbl(fun4, "测试4");
    }

    public void initButtonClearConfigBuffer()
    {
        setButtonLbl(fun1, "配置");
        setButtonLbl(fun2, "皮肤");
        fun3.SetActive(false);
        fun4.SetActive(false);
    }

    /// <summary>
    /// fun1 mirrors GzOptimization.IsSendProtocol63, and funLogicOfProtocol63 calls back here after
    /// every click to keep that text current.
    /// </summary>
    public void initButtonClickOfProtocol63()
    {
        if(GzOptimization.IsSendProtocol63())
        {
            setButtonLbl(fun1, "发63");
        }
        else
        {
            setButtonLbl(fun1, "不发63");
        }
        
        setButtonLbl(fun2, "主动63");
        setButtonLbl(fun3, "主动40");
        setButtonLbl(fun4, "信息");
    }
 
    /// <summary>
    /// fun3 displays GzNetLogic's MAX_BREAK_NUM; funLogicOfBattleLogic re-runs this after add or
    /// subtract so the number follows the change.
    /// </summary>
    public void initBattleNetLogic()
    {
        setButtonLbl(fun1, "减");
        setButtonLbl(fun2, "加");
       setButtonLbl(fun3, (GzNetLogic.Instance().MAX_BREAK_NUM).ToString());
        setButtonLbl(fun4, "信息");
    }

    public void initButtonClickOf5V5()
    {
        setButtonLbl(fun1, "发送 ");
        fun2.SetActive(false);
        fun3.SetActive(false);
        fun4.SetActive(false);
    }

    public void initButtonClickOfHttp()
    {
        setButtonLbl(fun1, "访问1 ");
        setButtonLbl(fun2, "读json ");
        setButtonLbl(fun3, "写json ");
        setButtonLbl(fun4, "写cdn ");
    }

    public void initButtonClickOfInfoc()
    {
        setButtonLbl(fun1, "产生事件");
        fun2.SetActive(false);
        fun3.SetActive(false);
        fun4.SetActive(false);
    }

    public void initButtonClickOfADMessage()
    {
        setButtonLbl(fun1, "信息");
        setButtonLbl(fun2, "是否可播");
        setButtonLbl(fun3,"java信息");
        fun4.SetActive(false);
    }
    public void initButtonClickOfProtocol()
    {
        setButtonLbl(fun1, "开始");
        setButtonLbl(fun2, "停止");
        setButtonLbl(fun3, "透明");
        setButtonLbl(fun4, "reporter");
    }

    /// <summary>
    /// fun3 shows the current test user ID, and createNewUserLogic and backUserLogic rewrite it
    /// after each step.
    /// </summary>
    public void initButtonClickOfNewUser()
    {
        setButtonLbl(fun1, "加1");
        setButtonLbl(fun2, "减1");
        setButtonLbl(fun3, GzCreateTestUser.getTestUserIDOfString());
        fun4.SetActive(false);
    }

    public void initButtonClickOfTestSkill()
    {
        setButtonLbl(fun1, "加5");
        setButtonLbl(fun2, "减5");
        // Concatenating with String.Empty turns the time value into label text.
        setButtonLbl(fun3, ArrowController.TEST_JI_GUANG_QIANG_TIME + String.Empty);
        fun4.SetActive(false);
    }

    /// <summary>
    /// fun3 receives the order counter label but is then hidden; setButtonLbl in
    /// funLogicOfTalkingData re-activates it after the first order button click.
    /// </summary>
    public void initButtonClickOfTalkingData()
    {
        setButtonLbl(fun1, "定单");
        setButtonLbl(fun2, "购买");
        setButtonLbl(fun3, orderIndex + ":" + successOrderIndex);
        fun3.SetActive(false);
        fun4.SetActive(false);
    }

    public void initButtonClickOfAD()
    {
        setButtonLbl(fun1, "获取");
        setButtonLbl(fun2, "插屏");
        setButtonLbl(fun3, "显示");
        setButtonLbl(fun4, "隐藏");
    }

    /// <summary>
    /// Sets the text of the button's Label child and always activates the button, so labelling a
    /// button is also how a category reveals one that refreshAllBtn hid.
    /// </summary>
    public void setButtonLbl(GameObject go , string txt)
    {
        go.transform.Find("Label").GetComponent<UILabel>().text = txt;
        go.SetActive(true);
    }

	// Update is called once per frame
	void Update ()
    {
	}

    public void refreshMessage()
    {
        // Copies the current protocol message text into the label under bg; loopUpdateLogic calls
        // this on its timer.
        lbl.text = ProtocolDataManage.printMessage();
    }

    /// <summary>
    /// Flips showFun and shows or hides both panels together, then redraws the page and the action
    /// row; functionTypeIndex is kept across toggles, so reopening restores the last category.
    /// </summary>
    public void testButtonLogic(GameObject go)
    {
        showFun = !showFun;
        groupOb.SetActive(showFun);
        funPagePanel.SetActive(showFun);
        
        refreshPageInfo();
        refreshAllBtn();
    }

    /// <summary>
    /// Applies a category change: the message background is shown only for the protocol category,
    /// and both panels only when some category is selected.
    /// </summary>
    public void refreshFunButtonLogic()
    {
        lblBg.SetActive(functionTypeIndex == FTI_PROTOCOL);
        groupOb.SetActive(functionTypeIndex != FTI_NULL);
        funPagePanel.SetActive(functionTypeIndex != FTI_NULL);
        refreshPageInfo();
        refreshAllBtn();
        Debug.LogError("逻辑完成");
    }

    /// <summary>
    /// Registers a throwaway account: a random nickname goes into the login panel and the user
    /// data, then a register request is sent and its response is logged.
    /// </summary>
    public void testLoginLogic(GameObject go)
    {
        Debug.LogError("点击了testlogin");
        // Random.Range with int arguments excludes the upper bound, so the suffix runs from 1 to
        // 9999.
        string nickName = "testgz_" + UnityEngine.Random.Range(1, 10000);
        // Needs an active object named LoginPanel(Clone); otherwise Find returns null and this
        // line throws.
        GameObject.Find("LoginPanel(Clone)").GetComponent<LoginPanelManager>().inputLabel.text = nickName;
        Singleton<UserDataManager>.Instance.NickName = nickName;

        JsonObject registerJson = new JsonObject();
        
        registerJson.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        string newKey = DeviceHelper.getDeviceId();
        
        registerJson.encode("hardid", newKey);
        registerJson.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        registerJson.encode("nickName", nickName);
        registerJson.encode("我给你发了个不认识的", "我看我会不会收到");
        // The callback runs when the request finishes; the returned key is not used in this
        // method.
        string taskKey = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, registerJson, string.Empty, (netData) =>
            {
                // Hands the response key to ProtocolDataManage before the success check, so failed
                // responses reach it too.
                ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
                Debug.LogError("不是特别重要的随机名字");
                if (!netData._isSuccess)
                {
                    Debug.LogError("协议错误");
                    return;
                }
                JsonData responseJson = JsonMapper.ToObject(netData._data);
               
                // Only a response that has a data field gets its top-level keys logged one per
                // line.
                if (responseJson != null && ((IDictionary)responseJson).Contains("data"))
                {
                        
                    Debug.LogError(responseJson.ToString());
                
                    foreach(string key in responseJson.Keys)
                    {
                        Debug.LogError(key + " : " + responseJson[key]);
                    }
                    Debug.LogError("输出完成");
                    
                }
             
                
            });
    }

    /// <summary>
    /// Bound to the protocol category's first button: plays the login video ad when AdsManager
    /// reports it can, and logs the boolean that showLoginVideo returns.
    /// </summary>
    private void startLoopLogic()
    {
        if(Singleton<AdsManager>.Instance.loginVideoIsCanShow())
        {
            Debug.LogError("可以播放主屏广告");
            bool isPlayScreen = Singleton<AdsManager>.Instance.showLoginVideo(true);
            if(isPlayScreen )
            {
                Debug.Log("返回为真");
            }
            else
            {
                Debug.Log("返回为假");
            }
        }
        else
        {
            Debug.LogError("不可播主屏广告");
        }
    }



    /// <summary>
    /// Bound to the protocol category's second button; asks GzAdManager for an inner video and logs
    /// whether it reported success.
    /// </summary>
    private void stopLoopLogic()
    {

        Debug.LogError("播 放 插屏");
        bool isOk = GzAdManager.showInnerVideo();
        Debug.LogError("是否成功 " + isOk);
    
    }

    /// <summary>
    /// Called by InvokeRepeating; refreshes the message label only when looping is enabled and the
    /// action group is visible, so a hidden panel does no work.
    /// </summary>
    private void loopUpdateLogic()
    {
        if(!isLoopLogic)
        {
            return;
        }

        if(groupOb.activeSelf)
        {
            print("更新");
            refreshMessage();
        }
    }

    /// <summary>
    /// Toggles the message background between opaque black and black at alphaValue; the exact
    /// comparison with 1 holds because the opaque branch stores exactly 1, and a sprite starting at
    /// any other alpha goes opaque on the first click.
    /// </summary>
    private void alphaLogic()
    {
        if (lblBg.GetComponent<UISprite>().color.a == 1)
        {
            lblBg.GetComponent<UISprite>().color = new Color(0, 0, 0, alphaValue);
        }
        else
        {
            lblBg.GetComponent<UISprite>().color = new Color(0, 0, 0, 1);
        }
    }

    private void createNewUserLogic()
    {
        // Advances the test user ID, then reads the label text back from GzCreateTestUser instead
        // of tracking the ID here.
        GzCreateTestUser.setTestUserIDNext();

        setButtonLbl( fun3, GzCreateTestUser.getTestUserIDOfString());
        
    }
    private void backUserLogic()
    {
        GzCreateTestUser.SetTestUserIDFront();
        setButtonLbl(fun3 , GzCreateTestUser.getTestUserIDOfString());
    }

    /// <summary>
    /// Each action button ignores the clicked object and forwards its zero-based position, so fun1
    /// sends 0 and fun6 sends 5.
    /// </summary>
    public void fun1Click(GameObject go)
    {
        funLogic(0);
    }

    public void fun2Click(GameObject go)
    {
        funLogic(1);
    }

    public void fun3Click(GameObject go)
    {
        funLogic(2);
    }

    public void fun4Click(GameObject go)
    {
        funLogic(3);
    }

    public void fun5Click(GameObject go)
    {
        funLogic(4);
    }

    public void fun6Click(GameObject go)
    {
        funLogic(5);
    }

    /// <summary>
    /// Routes an action to the handler of the current category; with FTI_NULL nothing happens. Each
    /// handler reads funIndex itself and ignores indices it has no case for.
    /// </summary>
    public void funLogic(int funIndex)
    {
        switch(functionTypeIndex)
        {
            case FTI_PROTOCOL:
                funLogicOfProtocol(funIndex);
                break;
            case FTI_USER_ID:

                funLogicOfUserID(funIndex);
                break;
            case FTI_TEST_JIGUANGQIANG:
                funLogicOfJiGuangQiang(funIndex);
                break;
            case FTI_TALKINGDATA_TEST:
                funLogicOfTalkingData(funIndex);
                break;
            case FTI_AD_TEST:
                funLogicOfADTest(funIndex);
                break;
            case FTI_AD_MESSAGE:
                funLogicOfADMessage(funIndex);
                break;
            case FTI_TEST_INFOC:
                funLogicOfInfoc(funIndex);
                break;
            case FTI_TEST_HTTP:
                funLogicOfHttp(funIndex);
                break;
            case FTI_TEST_5V5:
                funLogicOf5V5(funIndex);
                break;
            case FTI_BATTLE_LOGIC:
                funLogicOfBattleLogic(funIndex);
                break;
            case FTI_PROTOCOL_63:
                funLogicOfProtocol63(funIndex);
                break;
            case FTI_CLEAR_CONFIG_BUFFER:
                funLogicOfClearConfigBuffer(funIndex);
                break;
            case FTI_TOUTIAO_RATIO:
                funLogicOfToutiaoRatioLogic(funIndex);
                break;
            case FTI_STREAMING_TEST:
                funLogicOfStreamingTestLogic(funIndex);
                break;
            case FTI_LUA:
                funLogicOfLuaLogic(funIndex);
                break;
            case FTI_TEST_CHINA_USER:
                funcLogicTestChinaUser(funIndex);
                break;
            case FTI_TEST_AD:
                funLogicTestAD(funIndex);
                break;
            case FTI_PET:
                funLogicOfPet(funIndex);
                break;
            case FTI_INSERT_AD:
                funLogicOfInsertAD(funIndex);
                break;
            case FTI_AD_LISTENER:
                funLogicOfADListener(funIndex);
                break;
            case FTI_AD_JINSHAN:
                funLogicOfADJinShan(funIndex);
                break;
            case FTI_AD_GP_TOUTIAO:
                funLogicOfADGP_ToutiaoLogic(funIndex);
                break;
        }
    }

    /// <summary>
    /// fun1 and fun3 log whether the GP Toutiao interstitial and reward ads can show, fun2 and fun4
    /// play them through native calls, and fun5 flips the forced flag; the final initADGP_Toutiao
    /// redraws fun5 with the new state.
    /// </summary>
    public void funLogicOfADGP_ToutiaoLogic(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                bool isCan = DeviceHelper.insertScreenAdCanShow(6, 0);
                Debug.LogError("头条插屏是否可播" + isCan);
                break;
            case 1:
                Debug.LogError("头条插屏播放");
                Singleton<AndroidNativeUtils>.Instance.InsertScreenAdShowToutiaoOfGp(1);
                break;
            case 2:
                // isCan is declared in the case 0 section but scoped to the whole switch block, so
                // this assignment is valid even when case 0 did not run.
                isCan = DeviceHelper.insertScreenAdCanShow(5, 0);
                Debug.LogError("头条奖励是否可播" + isCan);
                break;
            case 3:
                Debug.LogError("头条奖励播放");
                Singleton<AndroidNativeUtils>.Instance.VedioAdShowToutiaoOfGp(11);
                break;
            case 4:
                GzDebug.TEST_FROCE_GP_TOUTIAO = !GzDebug.TEST_FROCE_GP_TOUTIAO;
                break;
        }

        initADGP_Toutiao();
        
    }


    /// <summary>
    /// Every button first calls adCanShowOfRD with true, then showAd with false, for the
    /// login-video scene; fun1 and fun3 use the inner push channel, fun2 and fun4 the Jinshan video
    /// channel.
    /// </summary>
    public void funLogicOfADJinShan(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush, true);
                AdsUtils.showAd(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush, false);
                break;
            case 1:
                AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_JINSHAN_VEDIO, true);
                AdsUtils.showAd(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_JINSHAN_VEDIO, false);
                break;
            case 2:
                AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush, true);
                AdsUtils.showAd(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush, false);
                break;
            case 3:
                AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_JINSHAN_VEDIO, true);
                AdsUtils.showAd(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_JINSHAN_VEDIO, false);
                break;
        }
    }

    /// <summary>
    /// fun1 registers the device listener callback, fun2 initializes the YOMOB listener, fun3 logs
    /// the native isChinaLocal result and fun4 initializes GzAdManager.
    /// </summary>
    public void funLogicOfADListener(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                Singleton<GameValues>.Instance.deviceListener.registerIronCallBack();
                break;
            case 1:
                YOMOB_Manager.initListener(true);
               
                break;
            case 2:
                Debug.LogError(Singleton<AndroidNativeUtils>.Instance.Call_string("isChinaLocal"));
                break;
            case 3:
               GzAdManager.init();
               
                break;
            case 4:
                GzDebug.TEST_FROCE_GP_TOUTIAO = !GzDebug.TEST_FROCE_GP_TOUTIAO;
                break;
        }
    }

    /// <summary>
    /// fun1 shows the older insert screen, fun2 prepares an insert ad, fun3 shows the current
    /// insert channel, and fun4 does nothing.
    /// </summary>
    public void funLogicOfInsertAD(int funIndex)
    {
        switch(funIndex)
        {
            case 0:
                Singleton<AdsManager>.Instance.showInsertScreenOld();
                break;
            case 1:
                DeviceHelper.insertScreenAdPrepare(2);
                break;
            case 2:
                AdsUtils.showAdOfRD(AdsManager.AD_SENCE.SENCE_IMAGE, Singleton<AdsManager>.Instance.curInsertChannel,false,true);
                break;
            case 3:
                break;
        }
    }


    /// <summary>
    /// Test pet ID, kept within 4000..4020 by the add and subtract buttons.
    /// </summary>
    public int petID =  4000;
    /// <summary>
    /// fun1 toggles: it clears the pet when Lua reports one in use, otherwise sets petID; fun2 only
    /// displays the pet and has no case. fun3 and fun4 step petID by one and push it to Lua, so at
    /// 4020 add keeps 4020 and sends it again; initPet then redraws from Lua.
    /// </summary>
    public void funLogicOfPet(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                if (UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"))
                {
                    LuaFramework.Util.CallMethod("PetDataDicSystem", "ClearPet");
                }
                else
                {
                    LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", petID);
                }
                break;
            case 2:
                 petID = petID + 1;
                  if( petID >= 4020)
                      petID = 4020;
                  LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", petID);
                break;
            case 3:
                petID = petID - 1;
                if (petID <= 4000)
                    petID = 4000;
                LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", petID);
                break;
        }
        initPet();
    }

    /// <summary>
    /// fun1 logs whether the insert and reward ads can play, fun2 shows the login video, fun3 the
    /// insert screen; only fun4 relabels, cycling INSERT_PLAY_TYPE 0, 1, 2, 3, 0.
    /// </summary>
    public void funLogicTestAD(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                Debug.LogError("插屏是否可播" + Singleton<AdsManager>.Instance.canPlayInsertSence() + "\r\n" +
                               "是否可播奖励" + Singleton<AdsManager>.Instance.loginVideoIsCanShow());
                break;
            case 1:
                Singleton<AdsManager>.Instance.showLoginVideo(false);
                break;
            case 2:
                Singleton<AdsManager>.Instance.showInsertScreen();
                break;
            case 3:
                INSERT_PLAY_TYPE = INSERT_PLAY_TYPE + 1;
                if(INSERT_PLAY_TYPE >= 4)
                {
                    INSERT_PLAY_TYPE = 0;
                }
                initTestAD();
                break;
        }
    }

    /// <summary>
    /// Buttons 2 and 3 use the static GzNodeTestStreaming.instance, which has to exist before they
    /// are pressed; fun4 has an empty case.
    /// </summary>
    public void funLogicOfStreamingTestLogic(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                Debug.LogError(GzNodeTestStreaming.getStreamingMessage());
                break;
            case 1:
                GzNodeTestStreaming.instance.startTest();
                break;
            case 2:
                GzNodeTestStreaming.instance.printReadStreamSb();
                break;
            case 3:
           
                break;
        }
    }

    /// <summary>
    /// Writes GzDebug.TEST_NOT_CHINA_USER: fun1 forces the non-China path, fun2 clears the override
    /// so detection decides.
    /// </summary>
    public void funcLogicTestChinaUser(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                GzDebug.TEST_NOT_CHINA_USER = true;
                Debug.LogError("当前强制是国外用户----");
                break;
            case 1:
                GzDebug.TEST_NOT_CHINA_USER = false;
                Debug.LogError("当前通过mcc和手机地区,判断是否中国用户");
                break;
        }
    }

    public void funLogicOfToutiaoRatioLogic(int funIndex)
    {
        switch (funIndex)
        {
            case 0:
                // Only fun1 is visible for this category, and it logs the message from
                // Gz_Ad_Message_Logic.
                Debug.LogError(Gz_Ad_Message_Logic.Instance().getMessage());
                break;
        }
    }

    public void funLogicOfLuaLogic(int funIndex)
    {
        // Calls the Lua function Test1..Test4 in Example_1, matching funIndex 0..3 from
        // fun1..fun4.
        LuaFramework.Util.CallMethod("Example_1", "Test" + (funIndex + 1));
    }

    public void funLogicOfClearConfigBuffer(int funIndex)
    {
        // fun1 clears the game config and fun2 the skin data through GzTools_ClearAllData; no
        // label changes.
        switch (funIndex)
        {
            case 0:
                GzTools_ClearAllData.ClearGameConfig();
                break;
            case 1:
                GzTools_ClearAllData.clearSkin();
                break;
        }
    }
    /// <summary>
    /// 协议的测逻辑的逻辑
    /// </summary>
    /// <param name="funIndex"></param>
    public void funLogicOfProtocol63(int funIndex)
    {
        // fun1 flips the send flag, fun2 reloads the user config, fun3 syncs user data and fun4 is
        // empty; the relabel afterwards keeps fun1 in line with the flag.
        switch(funIndex)
        {
            case 0:
                if (GzOptimization.IsSendProtocol63())
                {
                    GzOptimization.SetSendProtocol63( false);
                }
                else
                {
                    GzOptimization.SetSendProtocol63(true);
                }
                break;
            case 1:
                Singleton<UserDataManager>.Instance.loadConfig();
                break;
            case 2:
                Singleton<UserDataManager>.Instance.syncUserData();
                break;
            case 3:
       
                break;
        }

        initButtonClickOfProtocol63();
    }

    /// <summary>
    /// 逻辑
    /// </summary>
    /// <param name="funIndex"></param>
    public void funLogicOfProtocol(int funIndex)
    {
        // fun4 creates the reporter prefab only when GameObject.Find sees no active object named
        // Reporter.
        switch (funIndex)
        {
            case 0:
                startLoopLogic();
                break;
            case 1:
                stopLoopLogic();
                break;
            case 2:
                alphaLogic();
                break;
            case 3:
                GameObject reporterOb = GameObject.Find("Reporter");
                if(reporterOb == null)
                {
                    Instantiate(reporter);
                }
                break;
        }

    }

    public void funLogicOfUserID(int funIndex)
    {
        // fun1 steps to the next test user, fun2 back to the previous one; fun3 only displays the
        // ID.
        switch (funIndex)
        {
            case 0:
                createNewUserLogic();
                break;
            case 1:
                backUserLogic();
                break;
        }
    }

    public void funLogicOfJiGuangQiang(int funIndex)
    {
        // Steps ArrowController.TEST_JI_GUANG_QIANG_TIME by 5 either way with no bounds;
        // refreshAllBtn then rebuilds the row so fun3 shows the new value.
        switch(funIndex)
        {
                case 0:
                ArrowController.TEST_JI_GUANG_QIANG_TIME += 5;
                break;
            case 1:
                ArrowController.TEST_JI_GUANG_QIANG_TIME -= 5;
                break;
            case 2:
                break;
        }
        refreshAllBtn();
    }

    /// <summary>
    /// Sent as the order id string and incremented after each purchase call; fun3 shows it as
    /// orderIndex:successOrderIndex.
    /// </summary>
    public int orderIndex = 1;
    public int successOrderIndex = 1;
    public void funLogicOfTalkingData(int funIndex)
    {
        // Both buttons send the same product with the current orderIndex, for example 1 and then
        // 2; fun1 uses the normal purchase call and fun2 the test variant.
        switch (funIndex)
        {
            case 0:
                GzTK.payBuyOfProductId(orderIndex + string.Empty, "gold_skins_trial_card");
         
                orderIndex++;
                break;
            case 1:
             
                GzTK.payBuyOfProductIdOfTest(orderIndex + string.Empty, "gold_skins_trial_card");
         
                orderIndex++;
                break;
        }
        setButtonLbl(fun3, orderIndex + ":" + successOrderIndex);
    }

    public void funLogicOfADTest(int funIndex)
    {
        // fun1 shows the interstitial, fun2 checks the login video with its error code and plays
        // it only on success, and fun3 and fun4 show or hide a sibling named ADScene that must
        // exist under the parent.
        switch (funIndex)
        {
            case 0:
                Singleton<AdsManager>.Instance.showInsertScreen();
                Debug.Log("播放插屏广告");
                break;
            case 1:
                ReturnData rData = Singleton<AdsManager>.Instance.loginVideoIsCanShowOfRD();
                Debug.LogError("广告是否可播" +  rData.isSuccess() + ":" + rData.getAdErrorCode());
                if (rData.isSuccess())
                {
                    Debug.LogError("可以播放主屏广告");
                    bool isPlayScreen = Singleton<AdsManager>.Instance.showLoginVideo(true);
                    if (isPlayScreen)
                    {
                        Debug.Log("返回为真");
                    }
                    else
                    {
                        Debug.Log("返回为假");
                    }
                }
                else
                {
                    Debug.LogError("不可播主屏广告");
                }
                break;
            case 2:
                transform.parent.Find("ADScene").gameObject.SetActive(true);
                break;
            case 3:
                transform.parent.Find("ADScene").gameObject.SetActive(false);
                break;
        }
    }

    public void funLogicOfADMessage(int funIndex)
    {
        // Logs the button index, then one of three GzAdMessage reports; fun4 is hidden for this
        // category.
        Debug.LogError("funLogicOfADMessage" + funIndex);
        switch(funIndex)
        {
            case 0:
                Debug.LogError(GzAdMessage.instance.getAdMessage());
                break;
            case 1:
                Debug.LogError(GzAdMessage.instance.getCanPlayMessage());
                break;
            case 2:
                Debug.LogError(GzAdMessage.instance.getJavaMessage());
                break;
        }
    }

    /// <summary>
    /// Ignores funIndex, since only fun1 is visible for this category.
    /// </summary>
    public void funLogicOfInfoc(int funIndex)
    {
        Debug.LogError("产生infoC事件开始");
        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, 4);
        Debug.LogError("产生infoC事件结束");
    }

    public void funLogicOfHttp(int funIndex)
    {
        Debug.LogError("funLogicOfHttp:" + funIndex);
        // fun1 downloads a config file, fun2 tests JSON round-tripping, fun3 writes a config item
        // to file and fun4 writes the CDN config.
        switch(funIndex)
        {
            case 0:
                cdnLogic();
                break;
            case 1:
                jsonLogic();
                break;
            case 2:
                jsonFile();
                break;
            case 3:
                writeCdnConfig();
                break;
        }
    }

    public void writeCdnConfig()
    {
        Singleton<GzCdnManager>.Instance.WriteCdnConfigFile();
    }

    public void cdnLogic()
    {
        Debug.LogError("cdnLogic");
        StartCoroutine(URLLogic());
    }

    /// <summary>
    /// Coroutine: yields until the download finishes, then passes the body text to
    /// GzConfigManager.Check and logs it; the using block disposes the WWW afterwards.
    /// </summary>
    IEnumerator URLLogic()
    {
        Debug.LogError("URLLogic");
        string url = "http://resource-host.example/downloadFile/arrow/arrow_taptap_every_day.txt";

        Debug.LogError("读取地址" + url);
        using (WWW www = new WWW(url))
        {
            yield return www;
            string configData = www.text;
            GzConfigManager.Check(configData);
            Debug.LogError(www.text);
        }
        
    }

    public void funLogicOfBattleLogic(int funIndex)
    {
        // fun1 and fun2 lower or raise the counter in GzNetLogic and fun4 logs net data; fun3 has
        // no case because it only displays the value, which initBattleNetLogic redraws.
        switch(funIndex)
        {
            case 0:
                GzNetLogic.Instance().subNum();
                break;
            case 1:
                GzNetLogic.Instance().addNum();
                break;
            case 3:
                Debug.LogError(GzNetData.getInstance().getMessage());
                break;
        }
        initBattleNetLogic();
    }

    public void urlLogic2()
    {
        UnityWebRequest urlLogic = new UnityWebRequest();

        urlLogic.url = "http://resource-host.example/downloadFile/arrow/arrow_1.0.txt";
    }

    /// <summary>
    /// Round-trips a TestJsonItem through LitJson: serializes two set fields, logs the JSON, parses
    /// it back and prints the copy.
    /// </summary>
    public void jsonLogic()
    {
        TestJsonItem item = new TestJsonItem();
        item.a = "aaaa";
        item.gzname = "gzname";
       string json = JsonMapper.ToJson(item);
        Debug.LogError(json);

        TestJsonItem item2 = JsonMapper.ToObject<TestJsonItem>(json);

        item2.printMessage();
    }

    public void jsonFile()
    {
        // Creates a default GzConfigItem and lets it write itself out through toFile.
        GzConfigItem item = new GzConfigItem();

        item.toFile();
    }
    /// <summary>
    /// 设置的5v5的逻辑
    /// </summary>
    /// <param name="funIndex"></param>
    public void funLogicOf5V5(int funIndex)
    {
        // Only fun1 is visible for this category; it asks BattleManager to upload a test battle
        // result.
        switch(funIndex)
        {
            case 0:
                Singleton<BattleManager>.Instance.testUploadBattleResult();
                break;
        }
    }

}
