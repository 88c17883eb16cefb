/*
 * Unity component that holds three UIFont references, one per language, set from outside the
 * class.
 */
using UnityEngine;

public class UILocalizationHelper : MonoBehaviour
{

    public UIFont hindiFont; 
    public UIFont englishFont;
    public UIFont urduFont;

    void Start ()
    {

    }

    void Update ()
    {
	
    }   
}
