/*
 * Each call to Click works through the comic one page per call, from Page_0 to Page_6. It uses the
 * private counter Cant to choose the page, calls removeVinetas on that page, then moves the
 * counter on.
 */
using UnityEngine;

public class ComicPagesControl : MonoBehaviour
{
    #region 1. Variables.

    #region 1.A. Table #Pages 0 - 6.

    public GameObject Page0;
    public PageActivationComic Page_0;

    public GameObject Page1;
    public PageActivationComic Page_1;

    public GameObject Page2;
    public PageActivationComic Page_2;

    public GameObject Page3;
    public PageActivationComic Page_3;

    public GameObject Page4;
    public PageActivationComic Page_4;

    public GameObject Page5;
    public PageActivationComic Page_5;

    public GameObject Page6;
    public PageActivationComic Page_6;

    #endregion

    #endregion

    #region 2. My Methods.

    #region 2. Invoke Methdos.

    /// <summary>
    /// Starts at 0 and rises by one on each handled click, so it picks the next page. Nothing here
    /// resets it.
    /// </summary>
    private int Cant;
    public void Click()
    {
        switch (Cant)
        {
            // Once Cant reaches 7, no case matches, so later clicks do nothing.
            default:
                break;
            case 0:

                Page_0.removeVinetas();
                Cant += 1;
                break;
            case 1:
                Page_1.removeVinetas();
                Cant += 1;
                break;
            // Example: on the third click Cant is 2, so Page_2 removes its vinetas and Cant
            // becomes 3.
            case 2:
                Page_2.removeVinetas();
                Cant += 1;
                break;
            case 3:
                Page_3.removeVinetas();
                Cant += 1;
                break;
            case 4:
                Page_4.removeVinetas();
                Cant += 1;
                break;
            case 5:
                Page_5.removeVinetas();
                Cant += 1;
                break;
            case 6:
                Page_6.removeVinetas();
                Cant += 1;
                break;
        }
    }

    #endregion

    #endregion
}
