/*
 * Drives one Animation component from Inspector toggles. Each frame Update checks three flags: the
 * play and crossfade flags are cleared before acting, so they fire once, while the show flag keeps
 * logging every frame. Both play paths take the clip name from the aniString enum value.
 */
using UnityEngine;

/// <summary>
/// 说明： 此对象用于管理Boss角色的Animation
/// 封装一些动画逻辑
/// </summary>
public class GzBossModel : MonoBehaviour
{
    public Animation char01;
    /// <summary>是否播放上次onCrossfade这个参数传进来的值</summary>
    public bool playAni;
    /// <summary>渐变播放type对应的动画</summary>
    public bool crossfadeAni;
    /// <summary>是否显示当前播放的动画</summary>
    public bool showCurAni;
    /// <summary>动作名称</summary>
    public ani aniString = ani.stand1;  

    void Start()
    {

    }

    void Update()
    {
        if (playAni)
        {
            playAni = false;
            playAniLogic();
        }
        if (crossfadeAni)
        {
            crossfadeAni = false;
            crossfadeAniLogic();
        }
        if (showCurAni)
        {
            showCurAniLogic();
        }
    }

    /// <summary>播放type对应的动画</summary>
    public void playAniLogic()
    {
        char01.Play(getAniString());
    }

    /// <summary>渐变播放type对应的动画</summary>
    public void crossfadeAniLogic()
    {
        // Blends to the selected clip over 0.1 seconds, where Play cuts to it at once.
        char01.CrossFade(getAniString(), 0.1f);
    }

    /// <summary>抽出重复代码多次出现getAniString()</summary>
    public string getAniString()
    {
        // The enum member name is used as the clip name, so each ani value must match a clip on
        // char01.
        return aniString.ToString();
    }

    /// <summary>打印当前正在播放的动作</summary>
    public void showCurAniLogic()
    {
        StringBuffer sb = new StringBuffer();
        sb.append(" is playing"+char01.isPlaying);
        sb.append("是不是攻击"+char01.IsPlaying(ani.attack.ToString()));
        Debug.LogError(sb.getMessage());
    }
}
