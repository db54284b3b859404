/*
 * Keeps a pool of bullet instances created from one prefab and exposes the last-awakened instance
 * through the static Current. Start creates BulletsAmount inactive copies at TargetBullets.
 * GetPooledObject returns the first inactive copy, adds a new instance when WillGrow allows it,
 * and otherwise returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletPlayer : MonoBehaviour
{
    #region 1. Variables y Referencias.

    /// <summary>
    /// Set in Awake, so other components can reach it from their own Start or later.
    /// </summary>
    public static BulletPlayer Current;

    public GameObject BulletItem;

    public Transform TargetBullets;
    public int BulletsAmount;
    public bool WillGrow;

    public List<GameObject> Bullets;

    #endregion

    #region 2. Metodos Utiles.
    #region 2.A. Inicializacion.

    private void Awake()
    {
        // If more than one BulletPlayer exists, the one that awakens last becomes Current.
        Current = this;
    }

    #endregion
    #region 2.B. Active Bullet.

    void Start()
    {
        Bullets = new List<GameObject>();

        for (int i = 0; i<BulletsAmount; i++)
        {
            // Each copy is deactivated at once, because an inactive bullet is what GetPooledObject
            // treats as free.
            GameObject Bullet = Instantiate(BulletItem);
            Bullet.SetActive(false);
            Bullet.transform.position = TargetBullets.position;
            Bullets.Add(Bullet);            
        }
    }

    #endregion

    public GameObject GetPooledObject()
    {

        // Scans in list order and returns the first free bullet, so the earliest-created bullets
        // are reused first.
        for (int i = 0; i < Bullets.Count; i++)
        {
            if (!Bullets[i].activeInHierarchy)
            {
                return Bullets[i];                
            }


        }

        // When every bullet is active, the pool grows by one only if WillGrow is set. Otherwise
        // the caller receives null.
        if (WillGrow)
        {
            GameObject Bullet = Instantiate(BulletItem);
            Bullets.Add(Bullet); 
            return Bullet;
        }
        return null;
    }
    #endregion
}
