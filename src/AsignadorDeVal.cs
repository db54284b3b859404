/*
 * Shows the integer stored in a ContVal asset on a UI Text at startup. Each button handler then
 * writes its argument both to the Text and to that shared asset, so the value on screen and in the
 * asset match.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both button handlers do the same thing, so either can be wired to a UI event.
/// </summary>
public class AsignadorDeVal : MonoBehaviour
{

    #region 1. Variables y Referencias.

    [Header("UI")]

    private string ValorDeTexto;
    public Text Texto;

    [Space(10)]

    public ContVal ContVall;

    #endregion
    #region 2. Metodos Utiles.
    #region 2A. Inicializacion.

    void Start()
    {
        ValorDeTexto = ContVall.ValorDePrueba.ToString();
        Texto.text = ValorDeTexto;

    }

    #endregion
    #region 2A. AsignarValores.

    /// <summary>
    /// Changes the asset itself, so every component that references the same ContVal reads the new
    /// value.
    /// </summary>
    public void AsignarValorAlSO (int Valor)
    {
        ContVall.ValorDePrueba = Valor;
    }

    public void AsignarValorButton_A (int Valor)
    {

        ValorDeTexto = Valor.ToString();
        Texto.text = ValorDeTexto;
        AsignarValorAlSO(Valor);
    }

    public void AsignarValorButton_B(int Valor)
    {

        ValorDeTexto = Valor.ToString();
        Texto.text = ValorDeTexto;
        AsignarValorAlSO(Valor);
    }

    #endregion

    #endregion

}
