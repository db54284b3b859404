/*
 * Moves a pooled bullet forward for one second after it is activated, then deactivates it. Being
 * inactive makes it available again to BulletPlayer.GetPooledObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletItem : MonoBehaviour
{
    #region 1. Variables y Referencias.

    public float Velocidades;
    #endregion

    #region 2. Metodos Utiles.
    #region 2A. Inicializacion.

    // Start is called before the first frame update
    void Start()
    {

    }
    #endregion

    #region 2B. Coroutina.
    /// <summary>
    /// The coroutines are restarted on every activation. Deactivating the GameObject stops both of
    /// them, so a reused bullet never has two movement loops running.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine("MoveBullet");
        StartCoroutine("Destroy");
    }

    private void OnDisable()
    {

    }

    IEnumerator MoveBullet()
    {
        while (true)
        {
            // Yielding first means the bullet does not move on the frame it is enabled, only on
            // the frames after that.
            yield return null;
            // Moves along the bullet's local forward axis by Velocidades units per second. For
            // example, 20 moves it about 20 units during its one-second life.
            transform.Translate(Vector3.forward * Time.deltaTime * Velocidades, Space.Self);
        }
    }

    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(1f);
        // Deactivating is what returns the bullet to the pool. Nothing is destroyed.
        gameObject.SetActive(false);
    }



    #endregion
    #endregion
}
