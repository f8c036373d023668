/*
 * Drives a lottery wheel and the reward effects around it. AddSpeedOnTwenner puts a fresh two-turn
 * rotation tween on the wheel, and the wheel's finish callback hands control to the Lua
 * RotaryPanel. StopRotation then spins from -720 degrees to the angle of the won slot. When that
 * ends, OnStopRotationOver flashes the lights and removes the tween, and Lua is told to show the
 * prize. The wheel tween is destroyed after each win, so AddRationCompement must run again before
 * the next spin. The coin, diamond, hero and egg animations read the current prize from Lua
 * through getCurPropData.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class RotaryCtrl : MonoBehaviour
{
    /// <summary>
    /// Used only by KeepOnRotate and OnTweenOver.
    /// </summary>
    public TweenRotation tr;//旋转组建
    public GameObject goRotary;

    public GameObject goYellowDot;
    public GameObject goGreenDot;
    
    public GameObject goConfirmEffect;
    public UILabel gold_label;
    public UILabel diamond_label;

    /// <summary>
    /// Set in Awake by the first instance that wakes; later instances leave it unchanged.
    /// </summary>
    public static RotaryCtrl Instance = null;
 
    #region MonoBehaviour回调逻辑相关
    private void Awake()
    {
        // Only the first instance is kept, so a second wheel will not redirect calls made through
        // Instance.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        // These lookups replace any objects assigned in the inspector, so the child paths must
        // exist or Start throws.
        goRotary = transform.Find("RotaryContainer/RotateGo").gameObject;

        goYellowDot = transform.Find("RotaryContainer/Bg/yellowDot").gameObject;
        goGreenDot = transform.Find("RotaryContainer/Bg/greenDot").gameObject;
        goConfirmEffect = transform.Find("RotaryContainer/Bg/zhuanpan_effect/Particle System").gameObject;
        diamond_label = transform.Find("RotaryContainer/diamond/diamond_label").GetComponent<UILabel>();
        gold_label = transform.Find("RotaryContainer/gold/gold_label").GetComponent<UILabel>();
        // The labels start from UserDataManager's counts and are refreshed again only by
        // RefreshCoinAndDiamondNum.
        gold_label.text = UserDataManager.Instance.CoinNum.ToString();
        diamond_label.text = UserDataManager.Instance.DiamondNum.ToString();
    }
    #endregion

    /// <summary>
    /// 当抽到奖励要放慢转盘速度的时候会调用
    /// </summary>
    public void AddSpeedOnTwenner()
    {
        // The new tween turns 0 to -720 degrees over 2 s, and the dots switch to a fast 0.2 s
        // blink to match.
        AddRationCompement();
        LightSpeedOn(goYellowDot);
        LightSpeedOn(goGreenDot);
    }

    /// <summary>
    /// 这是点击抽取奖励按钮或领取奖励按钮的 如果点击返回会调用该函数 加过减速拉回去等到服务端从新返回要播放效果
    /// </summary>
    public void KeepOnRotate()
    {
        #region 继续旋转2s在进行播放减速动画 时间由自己定 第二步播放减速动画
        // Clearing first stops an OnTweenOver left from an earlier call from firing twice.
        tr.onFinished.Clear();
        tr.ResetToBeginning();
        Quaternion toValue = Quaternion.Euler(0, 0, 359);

        // One linear turn to 359 degrees in 2 s keeps the wheel moving until OnTweenOver asks Lua
        // to start slowing down.
        TweenRotation.Begin(goRotary, 2, toValue).method = UITweener.Method.Linear;
        tr.style = UITweener.Style.Once;
        tr.PlayForward();

        tr.onFinished.Add(new EventDelegate(this, "OnTweenOver"));
        #endregion
    }

    /// <summary>
    /// Clears its own callback so a replay of tr does not re-enter Lua SlowDownLogic.
    /// </summary>
    public void OnTweenOver()
    {
        tr.onFinished.Clear();
        Util.CallMethod("RotaryPanel", "SlowDownLogic");
    }

    /// <summary>
    /// Stops the rotation.
    /// </summary>
    /// <param name="itemIndex">Item index.</param>
    public void StopRotation(int itemIndex)
    {
        // Dropping KeepOnRotateNew keeps the stopping tween from calling SlowDownLogic again when
        // it finishes.
        goRotary.GetComponent<TweenRotation>().RemoveOnFinished(new EventDelegate(this, "KeepOnRotateNew"));
        goRotary.GetComponent<TweenRotation>().from = new Vector3(0, 0, -720);
        // Each index step adds 45 degrees past two full turns: itemIndex 1 stops at -720, and
        // itemIndex 3 gives -720 - 2*45 = -810.
        goRotary.GetComponent<TweenRotation>().to = new Vector3(0, 0, (-720 - (itemIndex - 1) * 45));
        goRotary.GetComponent<TweenRotation>().duration = 2;
        goRotary.GetComponent<TweenRotation>().ResetToBeginning();
        goRotary.GetComponent<TweenRotation>().PlayForward();
        // OnStopRotationOver is the last step of a spin and runs only when this tween completes.
        goRotary.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "OnStopRotationOver"));
    }

    /// <summary>
    /// 获得转盘道具要把转 盘组件移除
    /// </summary>
    public void RemoveTween()
    {
        // After this, the wheel has no TweenRotation until AddRationCompement adds one, so calling
        // StopRotation before that fails.
        Destroy(goRotary.transform.GetComponent<TweenRotation>());
        transform.Find("RotaryContainer/Btn_Reward").gameObject.SetActive(true);

        Util.CallMethod("RotaryPanel", "CheckPlayAd");
    }

    /// <summary>
    /// Adds the ration compement.
    /// </summary>
    public void AddRationCompement()
    {
        // This adds a new component on each call, which is why RemoveTween must have destroyed the
        // previous one.
        goRotary.AddComponent<TweenRotation>();
        goRotary.GetComponent<TweenRotation>().from = new Vector3(0, 0, 0);
        goRotary.GetComponent<TweenRotation>().to = new Vector3(0, 0, -720);
        goRotary.GetComponent<TweenRotation>().duration = 2;
        goRotary.GetComponent<TweenRotation>().onFinished.Clear();
        // Clear followed by Add leaves KeepOnRotateNew as the only finish callback.
        goRotary.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "KeepOnRotateNew"));
    }

    private void KeepOnRotateNew()
    {
        Util.CallMethod("RotaryPanel", "SlowDownLogic");
    }

    /// <summary>
    /// Runs when StopRotation's tween ends. It shines the dots and shows the confirm particles,
    /// then removes the tween (which also shows the reward button), and finally tells Lua to play
    /// the prize effect.
    /// </summary>
    private void OnStopRotationOver()
    {
        print("KeepOnRotateNew==============88888==");
        LightShine(goYellowDot);
        LightShine(goGreenDot);
        goConfirmEffect.SetActive(true);
        // The callback is removed before the tween is destroyed so it cannot fire again.
        goRotary.GetComponent<TweenRotation>().RemoveOnFinished(new EventDelegate(this, "OnStopRotationOver"));
        RemoveTween();
        Util.CallMethod("RotaryPanel", "ShowCurEffect", true);
    }

    /// <summary>
    /// 将灯光位置为最初状态
    /// </summary>
    public void LightReset()
    {
        // Brings both dot groups back to the slow 1 s colour blink and turns off the alpha flash.
        LightSlowDown(goYellowDot);
        LightSlowDown(goGreenDot);
    }

    public void LightSpeedOn(GameObject go)
    {
        // Each dot group must have children dot1 to dot8, each with a TweenColor; LightShine and
        // LightSlowDown also need a TweenAlpha on each.
        for (int i = 1; i <= 8; i++)
        {
            var tc = go.transform.Find("dot" + i).GetComponent<TweenColor>();
            tc.ResetToBeginning();
            tc.duration = 0.2f;
            tc.PlayForward();
        }
    }

    public void LightShine(GameObject go)
    {
        for (int i = 1; i <= 8; i++)
        {
            var tc = go.transform.Find("dot" + i).GetComponent<TweenColor>();
            // The colour blink is turned off so it does not fight the alpha flash.
            tc.enabled = false;
            var ta = go.transform.Find("dot" + i).GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.PlayForward();
        }
    }

    public void LightSlowDown(GameObject go)
    {
        for (int i = 1; i <= 8; i++)
        {
            var tc = go.transform.Find("dot" + i).GetComponent<TweenColor>();
            tc.enabled = true;
            // One second per colour cycle, against 0.2 s while speeding up.
            tc.duration = 1;
            tc.ResetToBeginning();
            tc.PlayForward();
            var ta = go.transform.Find("dot" + i).GetComponent<TweenAlpha>();
            ta.enabled = false;
        }
    }

    public void PlayDiamondAnim()
    {
        // Element 0 of the Lua result is the prize id; 402 takes the diamond path and 401 the gold
        // path.
        int currentPropId = int.Parse(Util.CallMethod("RotaryPanel", "getCurPropData")[0].ToString());
        transform.Find("thiseffectGo").gameObject.SetActive(true);
        Transform endTransform = null;
        string animPath = string.Empty;
        if (currentPropId == 402)
        {
            endTransform = gameObject.transform.Find("RotaryContainer/diamond");
            animPath = "prefab/Animator/diamond_ani";
            transform.Find("thiseffectGo/coinSp").GetComponent<UISprite>().spriteName = "gem4";
        }
        else if (currentPropId == 401)
        {
            endTransform = gameObject.transform.Find("RotaryContainer/gold");
            animPath = "prefab/Animator/gold_ani";
            transform.Find("thiseffectGo/coinSp").GetComponent<UISprite>().spriteName = "coin4";
        }
        var animGo = NGUITools.AddChild(transform.Find("thiseffectGo").gameObject, Resources.Load(animPath) as GameObject);
        animGo.transform.localPosition = Vector3.zero;
        // Each child of the prefab flies to the diamond or gold counter and is destroyed when its
        // TweenTransform ends.
        for (int i = 0; i < animGo.transform.childCount; i++)
        {
            var diamondObj = animGo.transform.GetChild(i).gameObject;
            diamondObj.SetActive(true);
            TweenTransform diamondTt = diamondObj.GetComponent<TweenTransform>();
            TweenAlpha diamondAlpha = diamondObj.GetComponent<TweenAlpha>();

            diamondTt.to = endTransform;
            if (diamondAlpha)
            {
                diamondAlpha.ResetToBeginning();
                diamondAlpha.PlayForward();
            }

            EventDelegate.Add(diamondTt.onFinished, delegate()
            {
                Destroy(diamondObj);
            });
        }
        // Both the prefab and the label refresh run one second later, so the new counts appear
        // when the flight is over.
        Destroy(animGo, 1);
        Invoke("RefreshCoinAndDiamondNum", 1);
    }

    public void RefreshCoinAndDiamondNum()
    {
        // Hides the effect container that PlayDiamondAnim turned on.
        transform.Find("thiseffectGo").gameObject.SetActive(false);
        gold_label.text = UserDataManager.Instance.CoinNum.ToString();
        diamond_label.text = UserDataManager.Instance.DiamondNum.ToString();
    }

    public void ShowHeroSp()
    {
        // Runs later through Invoke, so it checks the transform first.
        if (transform != null)
        {
            var heroSp = transform.Find("getHeroEffecrPanel/heroSp").GetComponent<UISprite>();
            heroSp.gameObject.SetActive(true);
        }
    }

    public void SetPieceNumTextNull()
    {
        if (transform != null)
        {
            var skinNum = transform.Find("getHeroEffecrPanel/skin_piece_num").GetComponent<UILabel>();
            skinNum.text = string.Empty;
        }
    }

    /// <summary>
    /// 这是获取英雄和宝箱道具入口
    /// </summary>
    public void ShowHeroOrEggEffect()
    {
        PropVarDataItem propVarTemp = new PropVarDataItem();
        // Returns with nothing shown when Lua has no current prize; otherwise element 1 is taken
        // as the amount.
        if (Util.CallMethod("RotaryPanel", "getCurPropData")[0] != null)
        {
            int currentPropId = int.Parse(Util.CallMethod("RotaryPanel", "getCurPropData")[0].ToString());
            int currentPropNum = int.Parse(Util.CallMethod("RotaryPanel", "getCurPropData")[1].ToString());


            propVarTemp.propId = currentPropId;
            propVarTemp.propNum = currentPropNum;
        }
        else
        {
            return;
        }

        UISprite sp = transform.Find("getHeroEffecrPanel/heroSp").GetComponent<UISprite>();
        UILabel heroNumText = transform.Find("getHeroEffecrPanel/skin_piece_num").GetComponent<UILabel>();
        UIAtlas atlas = null;
        //英雄皮肤是6，英雄碎片是5 宝箱是4
        if (propVarTemp.GetPropDicItem().propType == 6)//type == 6为获得英雄
        {
            atlas = Resources.Load("playerSkins", typeof(UIAtlas)) as UIAtlas;
            sp.SetDimensions(202, 290);
            transform.Find("getHeroEffecrPanel/Hecheng").gameObject.SetActive(true);
            heroNumText.text = string.Empty;
            // The hero sprite is shown 0.3 s later, and its fly-away tweens wait 2.5 s rather than
            // 0.5 s.
            Invoke("ShowHeroSp", 0.3f);
            transform.Find("getHeroEffecrPanel/skin").gameObject.SetActive(true);
            transform.Find("getHeroEffecrPanel/eggActivityBtn").gameObject.SetActive(false);
        }
        else if (propVarTemp.GetPropDicItem().propType == 5)//type == 5为获得英雄碎片
        {
            // An amount above 1 shows "+N" for 0.5 s; for example, 3 pieces shows "+3", then
            // SetPieceNumTextNull clears it.
            if (propVarTemp.propNum > 1)
            {
                heroNumText.text = "+" + propVarTemp.propNum;
                Invoke("SetPieceNumTextNull", 0.5f);
            }
            else
            {
                heroNumText.text = string.Empty;
            }
            atlas = Util.LoadAtlas("heroHead");
            sp.SetDimensions(156, 156);
            sp.gameObject.SetActive(true);
            transform.Find("getHeroEffecrPanel/Hecheng").gameObject.SetActive(false);
            transform.Find("getHeroEffecrPanel/skin").gameObject.SetActive(false);
            transform.Find("getHeroEffecrPanel/eggActivityBtn").gameObject.SetActive(true);
        }
        else if (propVarTemp.GetPropDicItem().propType == 4)
        {
            if (propVarTemp.propNum > 1)
            {
                heroNumText.text = "+" + propVarTemp.propNum;
                Invoke("SetPieceNumTextNull", 0.5f);
            }
            else
            {
                heroNumText.text = string.Empty;
            }
            sp.gameObject.SetActive(true);
            atlas = Util.LoadAtlas("heroHead");
            sp.SetDimensions(156, 156);
            transform.Find("getHeroEffecrPanel/Hecheng").gameObject.SetActive(false);
            transform.Find("getHeroEffecrPanel/skin").gameObject.SetActive(true);
            transform.Find("getHeroEffecrPanel/eggActivityBtn").gameObject.SetActive(false);
        }
        if (atlas != null)
        {
            transform.Find("getHeroEffecrPanel").gameObject.SetActive(true);
            sp.atlas = atlas;
            sp.spriteName = propVarTemp.GetPropDicItem().propSprite;
            //卡片旋转动画
            var tss = sp.gameObject.AddComponent<TweenRotation>();
            tss.from = new Vector3(0, 0, 0);
            // 1800 degrees is five full turns in 0.5 s.
            tss.to = new Vector3(0, 0, 1800);
            tss.duration = 0.5f;
            if (propVarTemp.GetPropDicItem().propType == 6)
            {
                tss.delay = 2.5f;
            }
            else
            {
                tss.delay = 0.5f;
            }
            tss.PlayForward();
            //卡片位置移动动画

            var t = sp.gameObject.AddComponent<TweenPosition>();
            t.from = new Vector3(614, -93, 0);
            if (propVarTemp.GetPropDicItem().propType == 5)
            {
                // Pieces fly to x 1034; skins and eggs fly to x 1134.
                t.to = new Vector3(1034, -439, 0);
            }
            else
            {
                t.to = new Vector3(1134, -439, 0);
            }
            t.duration = 0.5f;
            if (propVarTemp.GetPropDicItem().propType == 6)
            {
                t.delay = 2.5f;
            }
            else
            {
                t.delay = 0.5f;
            }
            t.PlayForward();
            //卡片大小
            var ts = sp.gameObject.AddComponent<TweenScale>();
            ts.from = new Vector3(1, 1, 1);
            ts.to = new Vector3(0, 0, 0);
            ts.duration = 0.5f;
            if (propVarTemp.GetPropDicItem().propType == 6)
            {
                ts.delay = 2.5f;
            }
            else
            {
                ts.delay = 0.5f;
            }
            ts.PlayForward();

            // The finish handler resets the sprite to its start position, scale and angle, then
            // hides the panel so the next prize starts clean.
            EventDelegate.Add(ts.onFinished, delegate()
            {
                transform.Find("getHeroEffecrPanel").gameObject.SetActive(false);
                sp.gameObject.transform.localScale = new Vector3(1, 1, 1);
                sp.gameObject.transform.localPosition = new Vector3(614, -93, 0);
                sp.gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
                Destroy(tss);
                Destroy(ts);
                Destroy(t);
                sp.gameObject.SetActive(false);
            });
        }
    }
}
