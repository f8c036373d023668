/*
 * One hero icon in the choose-hero panel. SetData binds it to a HeroSkinSystem and that hero's
 * skin config, and sets the icon and object name. A click makes it the panel's highlighted head:
 * it turns off the previous head's light and asks the panel to show this hero's skills. The
 * selected border is separate from the click light.
 */
using UnityEngine;

/// <summary>选择英雄界面中的一个英雄头像 (UIPanels/hero_Head)</summary>
public class HeroHead : MonoBehaviour
{
    public UISprite icon;
    /// <summary>点中时的高亮</summary>
    public GameObject clickedLight;
    /// <summary>正在使用的框</summary>
    public GameObject selectedBorder;
    public HeroSkinSystem heroSkinItem;
    public SkinItemConfig heroData;

    public void SetData(HeroSkinSystem hero)
    {
        heroSkinItem = hero;
        // The skin config is looked up by hero id, and its skinId picks the icon sprite.
        heroData = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(hero.hero_id);
        icon.spriteName = Utils.GetHeroIconName(heroData.skinId);
        // Naming the object head_<id> makes each head easy to find by name.
        gameObject.name = "head_" + hero.hero_id;
    }

    /// <summary>点中这个英雄: 高亮, 界面显示它的信息</summary>
    public void BeSelected(GameObject go)
    {
        // Expects a ChooseHeroPanel on this object or one of its parents.
        ChooseHeroPanel panel = GetComponentInParent<ChooseHeroPanel>();
        // The panel remembers one clicked head, so turning off its light first keeps only one
        // light on.
        if (panel.lastClickedHead != null)
        {
            panel.lastClickedHead.clickedLight.SetActive(false);
        }
        panel.lastClickedHead = this;
        clickedLight.SetActive(true);
        panel.RefreshHeroSkillData(heroSkinItem);
    }

    public void ChangeToSelected()
    {
        selectedBorder.SetActive(true);
    }

    public void ChangeToNoSelected()
    {
        selectedBorder.SetActive(false);
    }

    /// <summary>
    /// NGUI calls this through its click message on the object's collider.
    /// </summary>
    void OnClick()
    {
        BeSelected(gameObject);
    }
}
