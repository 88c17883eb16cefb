/*
 * Reorders Devanagari text for display by moving each vowel sign i one place earlier in its word.
 */
using UnityEngine;
using System;

public class HindiConversion : MonoBehaviour {

	// Use this for initialization
	public string originalText = "ध्वनि";

	void Start () 
	{
		originalText = "ध्वनि";
		changeHindiGlyph(originalText);
	}

	string changeHindiGlyph(string originalText){
		string[] words = originalText.Split(' ');

		for(int j=0; j<words.Length;j++){
				  if(words[j].Contains("ि")){
					char[] arr1 = words[j].ToCharArray();
                		 for(int i = 1;i<arr1.Length; i++)
                   			{
								// 2367 is U+093F, the same sign tested above. Swapping puts it
								// before the consonant, so "नि" becomes "िन".
								if(arr1[i] == 2367){
									arr1[i] = arr1[i - 1];
									arr1[i - 1] = (char)2367;
								}
                  		  }
                		words[j] = new string(arr1);
				 }
		}
		originalText = string.Join(" ", words);
		return originalText;
	}
	

}
