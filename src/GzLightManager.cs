/*
 * Runs the bulb light show across every registered GzLightLine. While runEffect is on, Update adds
 * the frame time to curTimer and dispatches on effectType. Mode 1 swaps all colours on a fixed
 * interval, modes 2 and 3 swap on the adjustable interval effect2_speed, and mode 4 adds flashing
 * and colour filtering on that interval. Coroutines change effectType and effect2_speed over time
 * for game events, and the static instance and sprite names are shared with every bulb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 说明： 灯泡管理器
/// 通过此对象可以控制每个灯泡的显示逻辑
/// 
/// 灯泡总共两种颜色 （黄色 和 紫色）
/// 还有 (红色 和 蓝色 )
/// 
/// 此对象必须放到预设的最高对象上
/// 因为其它所有的灯泡预设的相关对象以及它们的子对象
/// 都会通过此对象获得相关的注册信息
/// </summary>
public class GzLightManager : MonoBehaviour
{
    /// <summary>黄色灯泡 </summary>
    public const string SP_YELLO = "light";
    /// <summary>紫色灯泡</summary>
    public const string SP_PURPLE = "purseLight";
    /// <summary>蓝色灯泡</summary>
    public const string SP_BLUE = "蓝灯泡";

    /// <summary>黄色灯泡 代码类型</summary>
    public const int LightType_YELLOW = 0;
    /// <summary>紫色灯泡 代码类型</summary>
    public const int LightType_PURPLE = 1;
    /// <summary>隐藏所有灯泡 代码类型</summary>
    public const int LightType_ALL_HIDE = -1;
    /// <summary>显示所有灯泡 代码类型</summary>
    public const int LightType_ALL_SHOW = -2;
    /// <summary>最大灯泡类型 用于计算</summary>
    public const int MAX_LIGHT_TYPE = 2;
    /// <summary>最小速度值</summary>
    public const float MIN_SPEED = 1f;
    /// <summary>最大速度值 </summary>
    public const float MAX_SPEED = 0.01f;

    /// <summary>此对象的全局变量</summary>
    public static GzLightManager instance;
    /// <summary>黄色灯泡的预置对象</summary>
    public GzLightItem YelloGO;
    /// <summary>紫色灯泡的预置对象</summary>
    public GzLightItem PURPLEGO;
    /// <summary>灯泡生成的管子</summary>
    public GameObject target;
    /// <summary>用于逻辑执行的变量 变个数</summary>
    public int effectType;
    /// <summary>是否执行逻辑</summary>
    public bool runEffect;
    /// <summary>计时器 用于控制切换颜色执行的事件间隔</summary>
    public float curTimer;
    /// <summary>逻辑3， 3.1逐渐加速</summary>
    public bool effect2_addSpeed;
    /// <summary>逻辑3， 3.2逐步加速一半然后归一</summary>
    public bool effect2_addHalfSpeed;
    /// <summary>逻辑3， 3.3逐渐减速</summary>
    public bool effect2_subSpeed;
    /// <summary>逻辑3， 3.4逐步减速一半然后归一</summary>
    public bool effect2_subHalfSpeed;
    /// <summary>开发调试使用</summary>
    public bool effect3_add;
    /// <summary>开发调试使用</summary>
    public bool effect3_sub;
    /// <summary>停止加速或减速</summary>
    public bool effect3_stop;
    /// <summary>
    /// When set, mode 4 also swaps colours on each tick, so the bulbs appear to move along the
    /// lines.
    /// </summary>
    public bool effect4_move;
    /// <summary>长变短变分段等逻辑变量</summary>
    public int effect4_change_show_type;
    /// <summary>长变短变分段等逻辑变量</summary>
    public int effect4_cur_show_type;
    /// <summary>开发调试使用</summary>
    public float effect1_max_time = 0.5f;
    /// <summary>开发调试使用 控制速度</summary>
    public float effect2_speed = 0.5f;
    /// <summary>开发调试使用 控制速度</summary>
    public float effect2_change_speed = 0.1f;
    /// <summary>开发调试使用  显示积分</summary>
    public bool showReward;
    /// <summary>开发调试使用  隐藏积分</summary>
    public bool hideReward;

    /// <summary>灯泡宽度 用于生成灯泡位置</summary>
    public int itemWidth = 36;
    /// <summary>所有灯泡线路的集合</summary>
    public List<GzLightLine> allLine = new List<GzLightLine>();
    /// <summary>所有积分预置的集合， 显示隐藏此集合就可以进行计算显示\隐藏</summary>
    public List<GameObject> rewardList = new List<GameObject>();

    /// <summary>当前黄色灯泡显示的预置</summary>
    public static string Cur_Light_Type1 = SP_YELLO;
    /// <summary>当前黄色灯泡显示的预置</summary>
    public static string Cur_Light_Type2 = SP_PURPLE;

    void OnEnable()
    {
        // The last manager to be enabled or started becomes the shared instance used by every
        // GzLightLine.
        instance = this;
    }

    /// <summary>
    /// 设置灯泡颜色
    /// 目前可以设置是否需要双颜色 默认是 黄色 紫色 
    /// 第二颜色可以设置成功蓝色 
    /// </summary>
    /// <param name="isDouble">  true 表示双色  false的话是 黄色 紫色</param>
    public void setLightType(bool isDouble)
    {
        // Only the second sprite name changes; the first stays on the yellow sprite.
        if (isDouble)
        {
            Cur_Light_Type2 = SP_BLUE;
        }
        else
        {
            Cur_Light_Type2 = SP_PURPLE;
        }

        // Refreshes only second-type bulbs, the ones whose sprite name just changed; because the
        // names are static, every line sees the new choice.
        refreshAllLight();
    }

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        // runEffect is not a one-shot flag: while it stays set, the timer advances and the current
        // mode runs every frame.
        if (runEffect)
        {
            UpdateLogic();
        }
        if (showReward)
        {
            showReward = false;
            showRewardList();
        }
        if (hideReward)
        {
            hideReward = false;
            hideAllRewardList();
        }
    }

    /// <summary>
    /// 改变整体光泡的颜色
    /// 黄色的变紫色
    /// 紫色的变黄色
    /// </summary>
    public void change()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].change();
        }
    }

    /// <summary>执行逻辑</summary>
    public void runEffectLogic()
    {
        // Any other effectType does nothing, but UpdateLogic still advances curTimer, so the next
        // valid mode may fire on its first frame.
        switch (effectType)
        {
            case 1:
                runEffectLogic1();
                break;
            case 2:
                runEffectLogic2();
                break;
            case 3:
                runEffectLogic3();
                break;
            case 4:
                runEffectLogic4();
                break;
        }
    }

    /// <summary>开发调试使用</summary>
    public void runEffectLogic1()
    {

        // Resets the timer to zero rather than subtracting the interval, so leftover frame time is
        // dropped and each swap comes slightly later than the exact interval.
        if (curTimer >= effect1_max_time)
        {
            curTimer = 0;
            change();
        }
    }

    public void UpdateLogic()
    {
        // The timer advances before the mode runs, so a mode sees the time including the current
        // frame.
        curTimer += Time.deltaTime;
        runEffectLogic();
    }

    /// <summary>开发调试使用</summary>
    public void addSpeedLogic()
    {
        // effect2_speed is the number of seconds between colour swaps, so adding to it makes swaps
        // less frequent; it is capped at MIN_SPEED, which is 1. Example: 0.5 with step 0.1 gives
        // 0.6, and 0.95 gives 1.
        effect2_speed += effect2_change_speed;
        if (effect2_speed >= MIN_SPEED)
        {
            effect2_speed = MIN_SPEED;
        }
    }

    /// <summary>开发调试使用</summary>
    public void addHalfSpeedLogic()
    {
        // Multiplies the interval by 1.5, capped at 1: 0.5 gives 0.75, and the next step gives
        // 1.125, which is clamped to 1.
        effect2_speed += (effect2_speed / 2);
        if (effect2_speed >= MIN_SPEED)
        {
            effect2_speed = MIN_SPEED;
        }
    }

    /// <summary>开发调试使用</summary>
    public void subSpeedLogic()
    {
        // Shortens the interval by the step, never below MAX_SPEED, which is 0.01: 0.5 gives 0.4,
        // and 0.05 gives 0.01.
        effect2_speed -= effect2_change_speed;
        if (effect2_speed < MAX_SPEED)
        {
            effect2_speed = MAX_SPEED;
        }
    }

    /// <summary>开发调试使用</summary>
    public void subHalfSpeedLogic()
    {
        // Halves the interval, with a floor of 0.01: 0.1 gives 0.05, and 0.015 gives 0.0075, which
        // is raised to 0.01.
        effect2_speed -= (effect2_speed / 2);
        if (effect2_speed < MAX_SPEED)
        {
            effect2_speed = MAX_SPEED;
        }
    }

    /// <summary>开发调试使用</summary>
    public void runEffectLogic2()
    {
        // Each adjustment flag is cleared before it is applied, so one checkbox tick changes the
        // interval once; several flags set in the same frame apply in the order add, half-add,
        // subtract, half-subtract.
        if (effect2_addSpeed)
        {
            effect2_addSpeed = false;
            addSpeedLogic();
        }

        if (effect2_addHalfSpeed)
        {
            effect2_addHalfSpeed = false;
            addHalfSpeedLogic();
        }
        if (effect2_subSpeed)
        {
            effect2_subSpeed = false;
            subSpeedLogic();
        }
        if (effect2_subHalfSpeed)
        {
            effect2_subHalfSpeed = false;
            subHalfSpeedLogic();
        }
        // A zero interval stops swapping; otherwise the check below would pass every frame.
        if (effect2_speed == 0)
        {
            return;
        }
        if (curTimer >= effect2_speed)
        {
            curTimer = 0;
            change();
        }
    }

    /// <summary>开发调试使用</summary>
    public void runEffectLogic3()
    {
        // While stopped, no swap happens, but curTimer keeps growing in UpdateLogic, so clearing
        // the flag triggers a swap at once.
        if (effect3_stop)
        {
            return;
        }
        if (effect3_add)
        {
            effect3_add = false;
            runEffect3Add();
        }
        if (effect3_sub)
        {
            effect3_sub = false;
            runEffect3Sub();
        }
        // Uses the same effect2_speed interval as mode 2, so the coroutines below change the pace
        // of this mode.
        if (curTimer >= effect2_speed)
        {
            curTimer = 0;
            change();
        }
    }

    /// <summary>开发调试使用</summary>
    public void runEffect3Add()
    {
        // Each call starts a new coroutine; two running together both adjust effect2_speed.
        StartCoroutine(effect3Add());
    }

    /// <summary>开发调试使用</summary>
    public void runEffect3Sub()
    {
        StartCoroutine(effect3sub());
    }

    /// <summary>开发调试使用
    /// 逐渐加速的逻辑 0.5秒加速一次
    /// </summary>
    /// <returns></returns>
    IEnumerator effect3Add()
    {
        // Five steps half a second apart; starting from 0.5 with step 0.1, the interval becomes
        // 0.6, 0.7, 0.8, 0.9 and 1 over about 2.5 seconds, so the swaps slow down.
        yield return new WaitForSeconds(0.5f);
        addSpeedLogic();
        yield return new WaitForSeconds(0.5f);
        addSpeedLogic();
        yield return new WaitForSeconds(0.5f);
        addSpeedLogic();
        yield return new WaitForSeconds(0.5f);
        addSpeedLogic();
        yield return new WaitForSeconds(0.5f);
        addSpeedLogic();
        yield return 0;
    }

    /// <summary>开发调试使用 逐渐减速的逻辑 0.1秒减速一次 最后一次减速一半</summary>
    /// <returns></returns>
    IEnumerator effect3sub()
    {
        // Starts from a fixed 0.5 whatever the current value, then over about half a second goes
        // to 0.4, 0.3, 0.2 and about 0.1, and finally halves to about 0.05, so the swaps speed up.
        effect2_speed = 0.5f;
        yield return new WaitForSeconds(0.1f);
        subSpeedLogic();
        yield return new WaitForSeconds(0.1f);
        subSpeedLogic();
        yield return new WaitForSeconds(0.1f);
        subSpeedLogic();
        yield return new WaitForSeconds(0.1f);
        subSpeedLogic();
        yield return new WaitForSeconds(0.1f);
        subHalfSpeedLogic();
        yield return 0;
    }

    /// <summary>开发调试使用 运行逻辑</summary>
    public void runEffectLogic4()
    {
        // All mode 4 actions happen on the same timer tick, and effect4_cur_show_type holds the
        // state that decides the next step of each pattern.
        if (curTimer >= effect2_speed)
        {
            curTimer = 0;
            if (effect4_move)
            {
                change();
            }
            switch (effect4_change_show_type)
            {
                case 1:
                    // Pattern 1 flashes: in state ALL_HIDE it hides all bulbs and moves to
                    // ALL_SHOW; otherwise it shows all bulbs and moves to ALL_HIDE. With
                    // effect4_move set, a hide tick swaps twice, so colours only advance on show
                    // ticks.
                    if (effect4_cur_show_type == LightType_ALL_HIDE)
                    {
                        effect4_cur_show_type = LightType_ALL_SHOW;
                        hideAll();
                        if (effect4_move)
                        {
                            change();
                        }
                    }
                    else
                    {
                        effect4_cur_show_type = LightType_ALL_HIDE;
                        showAll();
                    }
                    break;
                case 2:
                    // Pattern 2 alternates between showing only first-type bulbs and only
                    // second-type bulbs.
                    if (effect4_cur_show_type == LightType_YELLOW)
                    {
                        effect4_cur_show_type = LightType_PURPLE;
                        showPurple();
                    }
                    else
                    {
                        effect4_cur_show_type = LightType_YELLOW;
                        showYellow();
                    }
                    break;
                case 3:
                    // Pattern 3 alternates between showing only first-type bulbs and hiding all;
                    // with effect4_move, the two swaps on a hide tick cancel out.
                    if (effect4_cur_show_type == LightType_YELLOW)
                    {
                        effect4_cur_show_type = LightType_ALL_HIDE;
                        hideAll();
                        if (effect4_move)
                        {
                            change();
                        }
                    }
                    else
                    {
                        showYellow();
                        effect4_cur_show_type = LightType_YELLOW;
                    }
                    break;
                case 4:
                    // Pattern 4 works like pattern 3 but with second-type bulbs.
                    if (effect4_cur_show_type == LightType_PURPLE)
                    {
                        effect4_cur_show_type = LightType_ALL_HIDE;
                        hideAll();
                        if (effect4_move)
                        {
                            change();
                        }
                    }
                    else
                    {
                        showPurple();
                        effect4_cur_show_type = LightType_PURPLE;
                    }
                    break;
            }
        }
    }

    /// <summary>改变显示是否红色蓝色灯泡</summary>
    public void changeShow()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].changeShow();
        }
    }

    /// <summary>显示黄色</summary>
    public void showYellow()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].showYellow();
        }
    }

    /// <summary>显示紫色</summary>
    public void showPurple()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].showPurple();
        }
    }

    /// <summary>显示整个</summary>
    public void showAll()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].showAll();
        }
    }

    /// <summary>隐藏整个</summary>
    public void hideAll()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].hideAll();
        }
    }

    /// <summary>重开游戏的效果</summary>
    public void runEffectOfFlash()
    {
        // Runs flash pattern 1 at 0.3 seconds for three seconds, after which effectOfFlashLogic
        // switches to mode 1; nothing moves unless runEffect is set.
        effectType = 4;
        effect4_change_show_type = 1;
        effect2_speed = 0.3f;
        StartCoroutine(effectOfFlashLogic());
        // The reward reveal runs at the same time as the flash.
        showRewardList();
    }

    /// <summary>重开游戏的效果</summary>
    IEnumerator effectOfFlashLogic()
    {
        // After three seconds all bulbs are shown again, since pattern 1 may have left them
        // hidden, and mode 1 then swaps every effect1_max_time seconds.
        yield return new WaitForSeconds(3);
        showAll();
        effectType = 1;
        yield return 0;
    }

    /// <summary>点击弹出宝箱效果 开始减速循环</summary>
    public void runEffectAddSpeed()
    {
        // Mode 3 with effect3sub shortens the interval, so the swaps speed up while the rewards
        // are hidden.
        hideAllRewardList();
        effectType = 3;
        StartCoroutine(effect3sub());
    }

    /// <summary>小条子上的玩发时执行的效果</summary>
    public void runEffectReset()
    {
        // Shows all bulbs first; then mode 3 with effect3Add lengthens the interval, so the swaps
        // slow down.
        showAll();
        effectType = 3;
        StartCoroutine(effect3Add());
    }

    /// <summary>显示所有添加时的积分</summary>
    public void showRewardList()
    {
        StartCoroutine(showRewardEffect());
    }

    /// <summary>添加积分的逻辑</summary>
    IEnumerator showRewardEffect()
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            // Waits before each reward, so with four rewards the last appears after two seconds;
            // hideAllRewardList does not stop a reveal still running, so later rewards can still
            // appear.
            yield return new WaitForSeconds(0.5f);
            rewardList[i].SetActive(true);
        }
    }

    /// <summary>隐藏所有奖励积分</summary>
    public void hideAllRewardList()
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            rewardList[i].SetActive(false);
        }
    }

    /// <summary>
    /// 刷新所有的灯泡
    /// 仅刷紫色灯泡
    /// </summary>
    public void refreshAllLight()
    {
        for (int i = 0; i < allLine.Count; i++)
        {
            allLine[i].refreshAllLight();
        }
    }
}
