/*
 * Lets the player step through a fixed set of language labels with two arrow buttons, wrapping
 * around at both ends. Each step hides the old label, moves currentIndex, writes the matching
 * language name to Localization.language and shows the new label. On enable, the shown label is
 * brought back in line with whatever language is already set.
 */
using UnityEngine;

public class LanguageSlider : MonoBehaviour
{
    public delegate void TextChangeAction ();
    public static event TextChangeAction OnChangeCompleted;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject[] languageLable;

    private int currentIndex;

    void Start ()
    {
        // The arrow clicks are wired through UIEventListener; the handlers receive the clicked
        // GameObject but do not use it.
        UIEventListener.Get (leftArrow).onClick = OnLeftArrowClick;
        UIEventListener.Get (rightArrow).onClick = OnRightArrowClick;
    }

    void Update ()
    {

    }

    void OnEnable ()
    {
        // Hide whatever label was left showing. GetCurrentCountIndex then both picks the label for
        // the current language and moves currentIndex onto it.
        languageLable [currentIndex].SetActive (false);

        languageLable [GetCurrentCountIndex ()].SetActive (true);
    }

    public void OnLeftArrowClick (GameObject obj)
    {
        // Wraps backwards: with four labels, index 0 goes to 3. The old label is hidden before
        // currentIndex changes, so the right object is switched off.
        if (currentIndex == 0) {
            languageLable [currentIndex].SetActive (false);
            currentIndex = languageLable.Length - 1;
            SetCurrentLanguage ();
            languageLable [currentIndex].SetActive (true);
        }
        else if (currentIndex > 0) {
            languageLable [currentIndex].SetActive (false);
            currentIndex --;
            SetCurrentLanguage ();
            languageLable [currentIndex].SetActive (true);
        }
    }

    public void OnRightArrowClick (GameObject obj)
    {
        // Wraps forwards: with four labels, index 3 goes back to 0.
        if (currentIndex == languageLable.Length - 1) {
            languageLable [currentIndex].SetActive (false);
            currentIndex = 0;
            SetCurrentLanguage ();
            languageLable [currentIndex].SetActive (true);
        }
        else if (currentIndex < languageLable.Length - 1) {
            languageLable [currentIndex].SetActive (false);
            currentIndex ++;
            SetCurrentLanguage ();
            languageLable [currentIndex].SetActive (true);
        }
    }

    int GetCurrentCountIndex ()
    {
        // The index order here and in SetCurrentLanguage must match the order of languageLable. An
        // unrecognised language returns 0 and leaves currentIndex unchanged.
        switch (Localization.language) {
        case "English":
            currentIndex = 0;
            return 0;
        case "Urdu":
            currentIndex = 1;
            return 1;
        case "Russian":
            currentIndex = 2;
            return 2;
        case "Hindi":
            currentIndex = 3;
            return 3;
        default:
            return 0;
        }
    }

    void SetCurrentLanguage ()
    {
        switch (currentIndex) {
        case 0:
            Localization.language = "English";
            break;
        case 3:
            Localization.language = "Hindi";
            break;
        case 1:
            Localization.language = "Urdu";
            break;
        case 2:
            Localization.language = "Russian";
            break;
        default:
            Localization.language = "English";
            break;
        }
    }
}
