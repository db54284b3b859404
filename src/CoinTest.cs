/*
 * Spinning coin pickup. While enabled it turns about the world Y axis by a random 192 to 200
 * degrees every LatneciaTiempo seconds. When a Player-tagged collider touches it, it hides its
 * mesh, stops spinning, shows the pickup effect and deactivates after RemoveTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinTest : MonoBehaviour
{

    [Header("Objeto")]
    public Transform Coin;
    public MeshRenderer CoinRender;
    public GameObject ShowCoin;
    public float RemoveTime;

    [Header("Movimiento")]
    public bool Rotate;
    public float LatneciaTiempo;

    public float RotationInTime;
    float AngleRotation;
    private void Awake()
    {
        ShowCoin.SetActive(false);
    }
    private void OnEnable()
    {
        CoinRender.enabled = true;
        // The step is drawn once per enable and then stays fixed; for example, 195 degrees every
        // 0.02 s is about 9750 degrees per second.
        RotationInTime = Random.Range(192f, 200f);
        AngleRotation = RotationInTime;
        Rotate = true;
        StartCoroutine("CoinSpin");
    }

    IEnumerator CoinSpin()
    {
        while (Rotate)
        {
            Coin.Rotate(new Vector3(0, AngleRotation, 0), Space.World);
            yield return new WaitForSeconds(LatneciaTiempo);
        }
    }

    public void DestroyCoin()
    {
        CoinRender.enabled = false;
        // Clearing Rotate ends the CoinSpin loop at its next tick.
        Rotate = false;
        ShowCoin.SetActive(true);
        StartCoroutine("RemoveObj");
    }

    IEnumerator RemoveObj()
    {
        yield return new WaitForSeconds(RemoveTime);
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            DestroyCoin();
        }
    }
}//End Class
