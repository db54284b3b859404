/*
 * Writes countdown numbers into a UI Text; each method from Cinco to Cero shows one fixed entry of
 * Secuencia.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContandoKeep : MonoBehaviour{
    [Header("Count")]
    public int[] Secuencia = new int[ 0 ];
    [Header("Components")]
    public Animator Keep;
    public Text Contador;

    public void IniciarConteo(){
        
    }
    public void Cinco(){
        Contador.text = Secuencia[0].ToString();
    }
    public void Cuatro(){
        Contador.text = Secuencia[1].ToString();
    }
    public void Tres(){
        Contador.text = Secuencia[2].ToString();
    }
    public void Dos(){
        Contador.text = Secuencia[3].ToString();
    }
    public void Uno(){
        Contador.text = Secuencia[4].ToString();
    }
    public void Cero(){
        Contador.text = Secuencia[5].ToString();
    }
}
