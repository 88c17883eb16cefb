/*
 * Shows a blood-spot overlay when PlayerGotHit is called and fades it out by 0.05 alpha per
 * Update, then hides it. A separate danger flag, set by PlayerInDanger, counts its own value down
 * the same way and clears itself at zero, or earlier through LifeNotInDanger.
 */
using UnityEngine;

public class BloodEffect : MonoBehaviour {

    float hitalpha = 1.0f;
    float dangerAlpha = 1.0f;

    public UITexture bloodSpot;
    public PlayerScript playerObj;
    bool isPlayerHit = false;

    public bool isPlayerInDanger = false;

    void Start () {
        // Starts hidden. PlayerGotHit is the only shown method that shows it.
        bloodSpot.gameObject.SetActive (false);
    }

    void OnEnable () {}

    void OnDisable () {}

    void Update () {
        LifeInDangerEffect ();
        BulletHitEffect ();
    }

    void BulletHitEffect() {
        if(isPlayerHit) {
            Color tempColor = bloodSpot.color;
            // Starting from 1.0, about twenty frames pass before the spot is hidden.
            if(hitalpha>0) {
                tempColor.a = BloodAlpha ();
                bloodSpot.color = tempColor;
            } else {
                isPlayerHit = false;
                bloodSpot.gameObject.SetActive (false);
                // Restores full opacity so the next hit starts from a solid spot.
                bloodSpot.alpha = 1.0f;
            }
        }
    }

    void LifeInDangerEffect() {
        Color tempColor = default(Color);
        if(isPlayerInDanger) {
            if(dangerAlpha>0) {
                tempColor.a = DangerAlpha ();
            } else {
                isPlayerInDanger = false;
            }
        }
    }

    public void LifeNotInDanger() {
        isPlayerInDanger = false;
    }

    float BloodAlpha () {
        hitalpha -= 0.05f;
        return Mathf.Clamp(hitalpha,0,1);
    }

    float DangerAlpha () {
        dangerAlpha -= 0.05f;
        return Mathf.Clamp(dangerAlpha,0,1);
    }

    public void PlayerGotHit () {
        isPlayerHit = true;
        bloodSpot.gameObject.SetActive (true);
        hitalpha = 1.0f;
        LifeInDangerEffect ();
    }
    public void PlayerInDanger () {
        isPlayerInDanger = true;
        dangerAlpha = 1.0f;
    }

}
