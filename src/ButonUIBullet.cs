/*
 * Fires pooled bullets repeatedly from the BulletPlayer's TargetBullets position and rotation.
 */
using UnityEngine;

public class ButonUIBullet : MonoBehaviour
{
    public void Onfire()
    {
        // Cancelling first means repeated calls restart the timer instead of stacking schedules.
        // With 0.05 s intervals that gives 20 shots per second.
        CancelInvoke("Fire");
        InvokeRepeating("Fire",0.05f,0.05f);
    }
    public void Fire()
    {
        GameObject Bullet = BulletPlayer.Current.GetPooledObject();
        // The pool returned nothing, so this tick skips the shot.
        if (Bullet == null)
        {
            return;
        }
        Bullet.transform.position = BulletPlayer.Current.TargetBullets.position;
        Bullet.transform.rotation = BulletPlayer.Current.TargetBullets.rotation;
        // The pose is set before activation, so the bullet's OnEnable movement starts from the
        // muzzle.
        Bullet.SetActive(true);
    }


}
