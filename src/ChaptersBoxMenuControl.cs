/*
 * Opens one chapter module by activating its object, and closes the chapter menu by setting an
 * Animator bool to true.
 */
using UnityEngine;

public class ChaptersBoxMenuControl : MonoBehaviour
{
    #region 1. References.
    #region 1.A. Table #Chapters Data.

    [Header("Chapters Data")]
    public ChapterModuleType_A Chapter_0;

    #endregion
    #endregion

    #region 2. Metodos Utiles.
    #region 4.A. Asignar Capitulo.

    public void AssignChapterData()
    {
        Chapter_0.Object_ModuleTypeA.SetActive(true);
    }

    #endregion
    #region 4.B. Removehr Menu.

    public void RemoveChapterMenu()
    {
        // The parameter name is taken from the chapter data itself, so the animator and the data
        // must use the same bool name.
        Chapter_0.MenuAnim.SetBool(Chapter_0.QuitMenuAnim, true);
    }

    #endregion
    #endregion
}
