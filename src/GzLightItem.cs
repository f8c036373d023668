/*
 * Sets one bulb's colour type and visibility on its NGUI sprite. The type is kept modulo
 * GzLightManager.MAX_LIGHT_TYPE. refresh maps type 0 to the shared first sprite name and any other
 * value to the shared second one. The show and hide methods only toggle the sprite's enabled flag
 * and leave the type alone.
 */
using UnityEngine;

/// <summary>
/// 说明：控制当个光泡的相关属性
/// 
/// 逻辑： 每个条上都会存有很多光泡， 每个光泡的状态不一样
/// 
/// 这些光泡的状态需要单独控制 ，这个类的作用就是控制当前的状态， 并给予设置接口
/// 
/// 
/// </summary>
public class GzLightItem : MonoBehaviour
{
    /// <summary>显示光泡的外观 Sprite</summary>
    public UISprite sprite;
    /// <summary>灯泡类型 具体见 GzLightManager</summary>
    public int lightType;
    /// <summary>是否显示此灯泡</summary>
    public bool isShow = true;

    /// <summary>显示某种类型的灯泡 根据传入的类型</summary>
    /// <param name="type">0黄色灯泡 1蓝色灯泡</param>
    public void showType(int type)
    {
        // The C# remainder keeps the sign, so a negative type such as -1 stays -1, and refresh
        // shows it with the second sprite.
        lightType = type % GzLightManager.MAX_LIGHT_TYPE;
        refresh();
    }

    /// <summary>刷新本身</summary>
    public void refresh()
    {
        if (lightType == GzLightManager.LightType_YELLOW)
        {
            sprite.spriteName = GzLightManager.Cur_Light_Type1;
        }
        else
        {
            sprite.spriteName = GzLightManager.Cur_Light_Type2;
        }
    }

    /// <summary>改变自身的状态  黄色变紫色 紫色变黄色</summary>
    public void change()
    {
        lightType++;
        lightType = lightType % GzLightManager.MAX_LIGHT_TYPE;
        showType(lightType);
    }

    /// <summary>改变状态 是否显示红色灯泡</summary>
    public void changeShow()
    {
        sprite.enabled = !sprite.enabled;
    }

    public void showYellow()
    {
        sprite.enabled = lightType == GzLightManager.LightType_YELLOW;
    }

    public void showPurple()
    {
        sprite.enabled = lightType == GzLightManager.LightType_PURPLE;
    }

    public void showAll()
    {
        sprite.enabled = true;
    }

    public void hideAll()
    {
        sprite.enabled = false;
    }
}
