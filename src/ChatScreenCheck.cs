using UnityEngine;

/// <summary>
/// State of the chat screen (the chat itself is not part of this code). Starting a mission clears
/// isChatResponseRecieved.
/// </summary>
public class ChatScreenCheck {
	public static bool isChatResponseRecieved;
}
