/*
 * Low-health warning helpers: one sets the life bar image's fill, which Unity keeps between 0 and
 * 1, and the others hide the warning screen or the bar object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LowLifeScreenIndScript : MonoBehaviour
{
    [Header("Screen Objects")]
    public GameObject LowLifeScreenInd;     //Asignado en runtime

    [Header("Life Bar")]
    public Image LifeBarImage;      //Asignado en runtime
    public GameObject LifeBarObj;
    public void QuitLowLifeScreenInd()
    {
        LowLifeScreenInd.SetActive(false);
    }


    public void SetLifeBarProgress(float Progress )
    {
        LifeBarImage.fillAmount = Progress;
    }

    public void QuitLifeBarInd()
    {
        LifeBarObj.SetActive(false);
    }
}
