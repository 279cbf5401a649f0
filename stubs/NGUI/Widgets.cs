// Stand-in for NGUI's drawn elements (widgets, labels, sprites, textures, panels, atlases, fonts): they keep what is set on them, nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth;
	protected Pivot mPivot = Pivot.Center;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = Mathf.Clamp01(value); mColor = c; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	/// <summary>
	/// Always null here, and a set value is dropped; NGUI's widget reads this from its material.
	/// </summary>
	public virtual Texture mainTexture { get { return null; } set { } }

	public void SetDimensions(int w, int h) { width = w; height = h; }

	/// <summary>Offset of the bottom-left corner from the widget's position, by pivot.</summary>
	internal Vector2 CornerOffset()
	{
		int p = (int)mPivot;
		float x = (p % 3 == 0) ? 0f : (p % 3 == 1 ? -mWidth * 0.5f : -mWidth);
		float y = (p / 3 == 2) ? 0f : (p / 3 == 1 ? -mHeight * 0.5f : -mHeight);
		return new Vector2(x, y);
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public UIFont bitmapFont;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int spacingX;
	public int fontSize = 16;
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public bool invert;
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	/// <summary>Takes the size of the sprite's entry in the atlas, when the atlas has one.</summary>
	public void MakePixelPerfect()
	{
		// The atlas entry's width and height are used as they are; NGUI's version also adds the
		// sprite's padding, scales by the atlas pixel size and checks the sprite type.
		UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sd != null) SetDimensions(sd.width, sd.height);
	}
}

public class UITexture : UIBasicSprite
{
	Texture mTexture;
	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth;
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in spriteList) if (sd != null && sd.name == name) return sd;
		return null;
	}

	public BetterList<string> GetListOfSprites()
	{
		BetterList<string> list = new BetterList<string>();
		foreach (UISpriteData sd in spriteList) if (sd != null) list.Add(sd.name);
		return list;
	}
}

/// <summary>
/// Has no members, unlike NGUI's font, which holds glyphs and sizes.
/// </summary>
public class UIFont : MonoBehaviour { }

public class BetterList<T> : IEnumerable<T>
{
	readonly List<T> mList = new List<T>();
	public void Add(T item) { mList.Add(item); }
	public IEnumerator<T> GetEnumerator() { return mList.GetEnumerator(); }
	IEnumerator IEnumerable.GetEnumerator() { return mList.GetEnumerator(); }
}
