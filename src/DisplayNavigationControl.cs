/*
 * Holds the active book's name, its prelude book entries and page counters; Start does nothing.
 */
using UnityEngine;

public class DisplayNavigationControl : MonoBehaviour{
    [Header("Informacion del episodio activo")]
    [Header("Books of the Prelude")]
    public string BookName;
    public PreludePart1Book[] PreludePart1Book;
    [Header("Book Navigation")]
    public int ActualPage;
    public int CantPages;

    void Start(){
        
    }
}
