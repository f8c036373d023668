// Stand-in for the UI kit's panel: after each frame's updates it groups its widgets into draw
// calls, one per atlas, texture or font, numbered upward from startingRenderQueue.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int startingRenderQueue = 3000;
    public Vector2 clipOffset;
    public List<UIDrawCall> drawCalls = new List<UIDrawCall>();

    void LateUpdate()
    {
        List<object> materials = new List<object>();
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            object material = w is UISprite s ? s.atlas : w is UITexture t ? (object)t.mainTexture : w.GetType();
            if (w.enabled && material != null && !materials.Contains(material))
            {
                materials.Add(material);
            }
        }
        drawCalls.Clear();
        for (int i = 0; i < materials.Count; i++)
        {
            drawCalls.Add(new UIDrawCall { renderQueue = startingRenderQueue + i });
        }
    }
}

public class UIDrawCall
{
    public int renderQueue;
}
