/*
 * ScriptableObject asset holding one integer shared by the components that reference it.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Zona de Pruebas/Zona Random 1/ContVal")]
public class ContVal : ScriptableObject
{
    public int ValorDePrueba;
}
