using UnityEngine;
using UnityEngine.UI;

public class ControlLevelIconInfo : MonoBehaviour
{
    #region 1. Variables y Referencias.
    #region 1.A. Tabla #Level Icon Info.

    [Header("Level Icon Info")]

    // Numero del icono del nivel.
    public int LevelNumber;

    // El icono del nivel esta o no bloqueado.
    public bool IsBlocked;

    // El icono del nivel esta completo o no completo.
    public bool ItsComplete;

    // Que tanto progreso lleva completo el usuario.
    public float Progress;

    #endregion

    #region 1.A. Tabla #Level Icon UI.

    [Header("Level Icon UI")]

    // El texto para aparecer el numero del nivel.
    public Text LevelNumberTxt;

    // Un objeto que se activa cuando el nivel esta bloqueado.
    public GameObject IsBlockedObj;

    // Un objeto que se activa cuando el nivel se finaliza.
    public GameObject ItsCompleteObj;

    // La imagen que carga el progreso.
    public Image ProgressBar;

    // La imagen del fondo de la barra de progreso.
    public GameObject BackProgressBar;

    // El objeto del texto que muestra que el nivel esta comenzado.
    public GameObject ProgressText;

    #endregion
    #endregion

    #region 2. Metodos Utiles.
    #region 2.A. Inicializacion.

    void Start()
    {
        LevelNumberTxt.text = LevelNumber.ToString();

        //Bloqueador.
        if (IsBlocked)
        {
            IsBlockedObj.SetActive(true);
        }
        else
        {
            IsBlockedObj.SetActive(false);
        }

        //Completado.
        if (ItsComplete)
        {
            ItsCompleteObj.SetActive(true);
        }
        else
        {
            ItsCompleteObj.SetActive(false);
        }

        //Progreso.
        if (!ItsComplete && !IsBlocked)
        {
            ProgressBar.gameObject.SetActive(true);
            BackProgressBar.SetActive(true);
            ProgressBar.fillAmount = Progress;
            ProgressText.SetActive(true);
        }
        else
        {
            ProgressBar.gameObject.SetActive(false);
            BackProgressBar.SetActive(false);
            ProgressText.SetActive(false);
        }
    }

    #endregion
    #endregion
}
