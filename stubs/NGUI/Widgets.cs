// Stand-in for the UI kit's widgets: they keep their values and draw nothing. A label's size
// follows its printed text (half the font size for each ASCII character, the full size for
// others; one font size per line).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    [SerializeField]
    protected int mWidth = 100;
    [SerializeField]
    protected int mHeight = 100;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

public class UILabel : UIWidget
{
    [SerializeField]
    private string mText = string.Empty;
    public int fontSize = 20;

    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    public override int width
    {
        get
        {
            int widest = 0;
            foreach (string line in mText.Split('\n'))
            {
                int w = 0;
                foreach (char c in line)
                {
                    w += c < 128 ? fontSize / 2 : fontSize;
                }
                widest = Math.Max(widest, w);
            }
            return widest;
        }
        set { }
    }

    public override int height
    {
        get { return mText.Split('\n').Length * fontSize; }
        set { }
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

/// <summary>A sprite sheet: it holds the names of its sprites.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<string> sprites = new List<string>();

    public UISpriteData GetSprite(string name)
    {
        return sprites.Contains(name) ? new UISpriteData { name = name } : null;
    }
}

public class UISpriteData
{
    public string name;
}
