using UnityEngine;

public class ButonUIBullet : MonoBehaviour
{
    public void Onfire()
    {
        CancelInvoke("Fire");
        InvokeRepeating("Fire",0.05f,0.05f);
    }
    public void Fire()
    {
        GameObject Items = BulletPlayer.Current.GetPooledObject();
        if (Items == null)
        {
            return;
        }
        Items.transform.position = BulletPlayer.Current.TargetBullets.position;
        Items.transform.rotation = BulletPlayer.Current.TargetBullets.rotation;
        Items.SetActive(true);
    }


}
