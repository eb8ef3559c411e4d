// Stand-in for the NGUI toolkit: the widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UILabel, UITexture, UIAtlas).
// They keep what they are given (text, colour, sprite name, size, depth, alpha, fill amount); drawing is not done.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; }

    // A widget re-finds its panel when moved under another parent; nothing is drawn here, so there is nothing to redo.
    public void ParentHasChanged() { }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int width = 100, height = 100;

    public override float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }

    // The pivot as a fraction of the size: (0,1) is top left, (0.5,0.5) the centre.
    internal Vector2 pivotOffset { get { int p = (int)pivot; return new Vector2(p % 3 * 0.5f, 1 - p / 3 * 0.5f); } }

    // Snaps the position to whole units.
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }
}

public class UIBasicSprite : UIWidget
{
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public Flip flip = Flip.Nothing;
    [SerializeField] float mFillAmount = 1;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Shader shader;
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public string text = "";
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public Color effectColor = Color.black;
    public bool applyGradient;
    public int maxLineCount;
}

// An atlas is loaded as an asset and named by sprites; its texture is not drawn.
public class UIAtlas : MonoBehaviour
{
}
