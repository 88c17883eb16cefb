/*
 * Jitters the object's position while shake is above zero after it is enabled. A timed DisableThis
 * call then zeroes shake and switches the component off.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
    private Transform camTransform;
    public float shakeAmount = 0.7f;
    private float shake = 0f;
    public float decreaseFactor = 1.0f;
    public float disableTime = 2f;
    
    void Awake () {
        camTransform = transform;
    }

    void OnEnable () {
        shake = 1;
        Invoke("DisableThis", disableTime);
    }

    void DisableThis () {
        shake = 0;
        enabled = false;
    }

    void Update () {
        if (shake > 0) {
            camTransform.position += Random.insideUnitSphere * shakeAmount ;
            // With decreaseFactor 1, shake falls from 1 to 0 in about one second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else {
            shake = 0;
        }
    }
}
