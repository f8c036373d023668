using UnityEngine;

public class TestPanelManager : MonoBehaviour {

    public UILabel label;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void OnCloseButton()
    {
        Object.Destroy(this.gameObject);
    }
    public void Log(string log)
    {
        // Replaces the whole label text on each call, so only the latest log string is shown.
        label.text=log;
    }
}
