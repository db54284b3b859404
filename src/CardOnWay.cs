/*
 * Collectible card on the track. On enable it moves its visual child back to the root's position,
 * re-enables its collider and flare, and hides the destroy effect, so the object can be reused
 * after being deactivated. When a Player-tagged collider enters, the card disables its collider
 * and starts its remove animation and destroy effect. It then keeps its visual on the player's x
 * and z at ground height and deactivates itself after TimeToHide seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardOnWay : MonoBehaviour
{

    [Header("Visual Effects of the Card")]
    public GameObject EffectDestroy;
    public LensFlare EffectFlare;

    [Header("Card Animation")]
    public Animator CardAnim;
    public string RemoveAnim;
    public float TimeToHide;

    [Header("Position Object")]
    public Transform CardPos;
    public CapsuleCollider CardCollider;
    Transform PlayerPos;
    /// <summary>
    /// The root transform; its position is the resting place that CardPos returns to on each
    /// enable.
    /// </summary>
    Transform MainPos { get { return transform; } }
    Vector3 DefaultCardPos;

    private void OnEnable()
    {
        DefaultCardPos = MainPos.position;
        CardPos.position = DefaultCardPos;
        CardCollider.enabled = true;

        if (EffectFlare.enabled == false)
        {
            EffectFlare.enabled = true;
        }
        if (EffectDestroy.activeSelf)
        {
            EffectDestroy.SetActive(false);
        }
    }

    public void HidingEvent()
    {
        // The collider is disabled first so that a second contact cannot restart the hide
        // sequence.
        CardCollider.enabled = false;
        CardAnim.SetBool(RemoveAnim, true);
        EffectDestroy.SetActive(true);
        StartCoroutine("HidingEventcorr");
    }

    IEnumerator HidingEventcorr()
    {
        yield return new WaitForSeconds(TimeToHide);
        EffectFlare.enabled = false;
        gameObject.SetActive(false);
    }
    IEnumerator CardUpdatePosPlayer(bool UpdatePlayerPos)
    {

        while (UpdatePlayerPos)
        {
            // Setting y to 0 keeps the visual on the ground under the player and not at the
            // player's height.
            CardPos.position = new Vector3(PlayerPos.position.x, 0, PlayerPos.position.z);
            yield return new WaitForSeconds(0.02f);
            if (!gameObject.activeSelf)
            {
                UpdatePlayerPos = false;
            }
        }
    }

    IEnumerator ScaleTimer()
    {
        yield return new WaitForSecondsRealtime(0.18f);
        Time.timeScale = 0;
        yield return new WaitForSecondsRealtime(0.3f);
        Time.timeScale = 0.01f;
        float timer = 0.0f;
        float velDecre = 6.0f * 1;
        float timeDur = 0.02f;

        while (Time.timeScale < 1)
        {
            timer = Mathf.SmoothDamp(Time.timeScale, 1.0f, ref velDecre, timeDur); yield return null;
            Time.timeScale = timer;
        }
        Time.timeScale = 1.0f;

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            PlayerPos = other.transform;
            HidingEvent();
            StartCoroutine("CardUpdatePosPlayer", true);
        }
    }
}
