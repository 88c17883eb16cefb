using UnityEngine;
using ArabicSupport;

/// <summary>
/// Writes text into the UILabel of its object, shaped for Urdu: Arabic-script letters joined and put
/// in right-to-left order. Other text is written as it is.
/// </summary>
public class Fix3dTextCS : MonoBehaviour {
	public void SetText(string text) {
		UILabel label = GetComponent<UILabel>();
		if(label != null)
			label.text = ArabicFixer.Fix(text);
	}
}
