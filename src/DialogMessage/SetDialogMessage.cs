/*
 * Shows a dialog: it activates the dialog object first, then routes the MessageFormat to the
 * ControlDialogMessage method that matches its type. A type outside the two handled cases only
 * activates the object.
 */
using UnityEngine;

namespace DialogMessage
{


    public class SetDialogMessage : MonoBehaviour
    {
        [Header("Set Dialog Message")]
        public GameObject DialogMessageObj;
        public ControlDialogMessage DialogMessageCtrl;

        public void SetMessage(MessageFormat Mform)
        {
            DialogMessageObj.SetActive(true);

            switch(Mform.Type)
            {
                case TypeMessage.SimpleMultilines:
                    DialogMessageCtrl.Message_SimpleMultiline(Mform);
                    break;

                case TypeMessage.WithInterface:
                    DialogMessageCtrl.Message_WithInterface(Mform);
                    break;
            }
        }
    }
}
