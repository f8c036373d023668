/*
 * Holds what the skin shop panel is opened with: the hero to show, whether it is new, and the UI
 * to go back to. The setters only store these values.
 */
using UnityEngine;

/// <summary>外形商店界面</summary>
public class ChooseSkinPanelManager : MonoBehaviour
{
    /// <summary>打开时显示的英雄, null 为默认</summary>
    public HeroSkinSystem newHero;
    public bool isNewHero;
    /// <summary>关闭后回到的界面</summary>
    public UIType fromUI;

    public void setNewHeroInfo(HeroSkinSystem hero, bool isNew)
    {
        newHero = hero;
        isNewHero = isNew;
    }

    public void SetFromUI(UIType type)
    {
        fromUI = type;
    }
}
