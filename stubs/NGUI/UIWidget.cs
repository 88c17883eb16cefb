// Stand-in for the NGUI UI kit's widgets (not the real kit): labels, sprites, textures and panels hold the text, sprite, colour and size the code sets; nothing is drawn.
using UnityEngine;

public class UIRect : MonoBehaviour {
	float mAlpha = 1f;
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect {
	Color mColor = Color.white;
	int mWidth = 100, mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }

	/// <summary>Would size the widget to its art; there is no art here, so the size stays.</summary>
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget {
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public int spacingX { get; set; }
	public int spacingY { get; set; }
}

public class UIBasicSprite : UIWidget {
	public enum Flip { Nothing, Horizontally, Vertically, Both }
	public Flip flip { get; set; }
}

public class UISprite : UIBasicSprite {
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; }
}

public class UITexture : UIBasicSprite {
}

public class UIAtlas : MonoBehaviour {
}

public class UIFont : MonoBehaviour {
}

public class UIPanel : UIRect {
	public Vector2 clipOffset { get; set; }
}

public class UIInput : MonoBehaviour {
	public UILabel label;
	string mDefault = "";

	/// <summary>The placeholder text, shown by the input's label.</summary>
	public string defaultText {
		get { return mDefault; }
		set {
			mDefault = value;
			if (label != null)
				label.text = value;
		}
	}
}
