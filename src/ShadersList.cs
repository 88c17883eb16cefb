/*
 * Exposes a public, serialized array of Shader references on a GameObject.
 */
using UnityEngine;

public class ShadersList : MonoBehaviour 
{
	public Shader[] list ;
}
