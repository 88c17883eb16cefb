/*
 * Looks up a localized string for key and writes it into the attached widget: a label's text, the
 * default text of an input that owns that label, or a sprite's name. OnLocalize runs at Start and
 * on each later enable; mStarted keeps OnEnable from running it before Start has cached the
 * Fix3dTextCS component. Setting label text with t at 5, -11 or 22 then raises the matching static
 * event. Hindi text passes through changeHindiGlyph first.
 */
using UnityEngine;
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Localize")]
	[RequireComponent(typeof(UIWidget))]
public class UILocalize : MonoBehaviour
{
  public delegate void TextSetAction ();
  public string key;
	/// <summary>
	/// Selects the event raised after label text is set: 5 raises OnTextSet, -11 OnPauseTextSet, 22
	/// OnDailyRewardTextSet; any other value raises none.
	/// </summary>
	public int t=0;
	Fix3dTextCS arabicTestSetter;
  bool mStarted = false;
  
  public static event TextSetAction OnTextSet;
  public static event TextSetAction OnPauseTextSet;
  public static event TextSetAction OnDailyRewardTextSet;

	public string value
	{
		set{

			// A null or empty value leaves the widget unchanged.
			if (!string.IsNullOrEmpty(value))
			{
				UIWidget w = GetComponent<UIWidget>();

				UILabel lbl = w as UILabel;
				UISprite sp = w as UISprite;
				
				if (lbl != null)
				{
					UIInput input = NGUITools.FindInParents<UIInput>(lbl.gameObject);
					
					// When this label is the text of an enclosing input, the value becomes the
					// input's default text instead of the label's text.
					if (input != null && input.label == lbl)
					{
						input.defaultText = value;
						if(t==5)
						{
							if(UILocalize.OnTextSet!=null)
								OnTextSet();
						}
						if(t==-11)
						{			
							if(UILocalize.OnPauseTextSet!=null)
								UILocalize.OnPauseTextSet();
						}
					if(t==22)
					{			
						if(UILocalize.OnDailyRewardTextSet!=null)
							UILocalize.OnDailyRewardTextSet();
					}
					}
					else
					{
						lbl.text = value;
						if(t==5)
						{
							if(UILocalize.OnTextSet!=null)
								OnTextSet();
						}
						if(t==-11)
						{			
							if(UILocalize.OnPauseTextSet!=null)
								UILocalize.OnPauseTextSet();
						}
					if(t==22)
					{			
						if(UILocalize.OnDailyRewardTextSet!=null)
							UILocalize.OnDailyRewardTextSet();
					}
					}
				}
				else if (sp != null)
				{
					UIButton btn = NGUITools.FindInParents<UIButton>(sp.gameObject);
					
					// A button tweening this sprite also gets the value as its normal sprite.
					if (btn != null && btn.tweenTarget == sp.gameObject)
					{
						btn.normalSprite = value;
					}
					
					sp.spriteName = value;
					sp.MakePixelPerfect();
				}
			}
    }
  }

  void OnEnable () { if (mStarted) OnLocalize(); }
  
  void Start () 
  {
    mStarted = true;
		arabicTestSetter = this.gameObject.GetComponent<Fix3dTextCS>();
    OnLocalize();
  }
  
  public void OnLocalize ()
  {
    UILabel lbl = GetComponent<UILabel>();
    
    // With no key set, the label's current text becomes the key and is kept for later calls.
    if (string.IsNullOrEmpty(key) && lbl != null)
    {
			key = lbl.text;
    }
    
    if (!string.IsNullOrEmpty(key))
    {
			// Overwriting key means the substitution persists.
			if(key=="Story")
			{
				key=Game.STORY_KEY;
			}
			
			string originalText=Localization.Get(key);
			string correctText=string.Empty;
			if (Localization.language == "Hindi") {
				this.value = changeHindiGlyph (originalText);
			} else {
				correctText=Localization.Get(key);
				this.value = correctText;
			}
			if ((Localization.language == "Urdu")&& (arabicTestSetter!=null)) {
		
		
				// Only labels with no event code get the Urdu spacing and Fix3dTextCS text.
				if((this.t!=5)&&(this.t!=-11)&&(this.t!=22))
				{	lbl.spacingX=1;
					lbl.spacingY=1;

					this.arabicTestSetter.SetText(correctText);
				}
			}
    }
  }
	string changeHindiGlyph(string originalText)
	{
		// Splitting and rejoining on single spaces keeps word boundaries, so no swap crosses a
		// space.
		string[] brokenText=originalText.Split(new char[1]{' '});
		for (int i=0;i<brokenText.Length;i++) {
			char[] charBrokenText=brokenText[i].ToCharArray();
			for(int j=0;j<charBrokenText.Length;j++){
				// The preceding char moves to slot j and the literal glyph goes to j-1, e.g. [x,
				// c] with c of code 2367 becomes [glyph, x].
				if(charBrokenText[j]==2367){
					charBrokenText[j]=charBrokenText[j-1];
					charBrokenText[j-1]='ि';
				}
			}
			brokenText[i]=new string(charBrokenText);
		}
		originalText=string.Join(" ",brokenText);
		return originalText;
	}

}
