/// <summary>由 UIManager 打开的界面</summary>
public enum UIType
{
    /// <summary>
    /// Each value needs an entry in UIManager.prefabNames, or CreateUI and GetUI throw for it.
    /// </summary>
    UI_Start,
    UI_ChooseHeroPanel,
    UI_ActivityEggPanel,
    UI_ChooseSkinPanel,
    UI_DiamondStore,
    UI_GlodCoinStore,
    UI_DoubleDenierPanel,
    UI_FirstCharge,
    UI_FreeAd,
    UI_NianShouPanel,
    UI_QualifyingSeasonSettlement,
    UI_TeamSelectTips,
    UI_TimeActivityPanel,
}
