using UnityEngine;

/// <summary>免费看广告界面: 视频准备好时显示看视频按钮</summary>
public class UIFreeAdPanel : MonoBehaviour
{
    public GameObject videoBtn;

    public void refreshUI()
    {
        // Checked only when refreshUI is called, so it must be called again after video readiness
        // changes.
        videoBtn.SetActive(Singleton<AdsManager>.Instance.loginVideoIsCanShow());
    }
}
