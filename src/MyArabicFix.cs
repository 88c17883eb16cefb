using UnityEngine;
using ArabicSupport;

public class MyArabicFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
