/*
 * Holds one dialog as a data asset: localized title and message, the layout type, whether the
 * cancel indicator shows, the content to show and the height index used by interface messages.
 */
using UnityEngine;

namespace DialogMessage
{
    [CreateAssetMenu(menuName = "Modules/DialogMessage")]
    public class MessageFormat : ScriptableObject
    {
        [Header("Message Data")]
        public ListTranslations Title;
        public ListTranslations Message;
        [Tooltip("El tamaño del panel se modifica segun el tipo de mensaje.")]
        public TypeMessage Type;
        public bool ShowCancelInd;


        [Header("Temporary Test Functions")]
        public FunctionPanel PanelObj;
        public int Index;
    }
}
