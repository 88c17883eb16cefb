using UnityEngine;
public class DeactivateObject : MonoBehaviour {
	// The time after which the particlesystem should go to inactive state.
	public float disableTime;
	public bool isDestroy;

    private void OnEnable()
    {
        // Cancelling first makes each re-enable restart the countdown instead of queueing a second
        // pending disable.
        CancelInvoke("DisableGameObject");
        Invoke("DisableGameObject", disableTime);
    }

    void DisableGameObject()
    {
        if (gameObject.activeSelf) {
            if (isDestroy)
                Destroy(gameObject, 1);
            else
                gameObject.SetActive(false);
        }
	}
}
