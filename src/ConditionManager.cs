/*
 * Loads the skin list from the Config/SkinConfig JSON on first use and hands the same cached list
 * to every later caller.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>读取配置表</summary>
public class ConditionManager : Singleton<ConditionManager>
{
    private List<SkinItemConfig> skinConfig;

    public List<SkinItemConfig> getSkinConfigItem()
    {
        if (skinConfig == null)
        {
            skinConfig = JsonMapper.ToObject<List<SkinItemConfig>>(Resources.Load<TextAsset>("Config/SkinConfig").text);
        }
        return skinConfig;
    }
}
