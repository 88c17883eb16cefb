/*
 * Reuses MainMenuScript unchanged as the Pakistan menu component type.
 */
using UnityEngine;

public class PakistanMenuScreen : MainMenuScript
{
}
