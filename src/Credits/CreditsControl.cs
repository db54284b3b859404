/*
 * Shows one credits screen at a time. SetTextFormat records the type, activates only the matching
 * box (text or logo), fills the text box with the header and names, and starts a coroutine that
 * triggers the close after the given time. The caller sets the timing between screens and waits
 * past this close before sending the next screen.
 */
using Flex;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Credits
{
    public class CreditBox : MonoBehaviour
    {
        [Header("Credit Box")]
        public SimpleFlexAnimation BoxNamesAnim;
        public SimpleFlexAnimation BoxLogoAnim;
        GameObject BoxObj;
        [Tooltip("El tiempo de cierre de animacion es independiente al tiempo introducido aqui.")]
        [Range(0, 3)]
        public float CycleTime;

        [Space]
        public CreditFormatBox CreditsFormat;
        public CreditLogoBox LogoFormat;


        /// <summary>
        /// Set by SetTextFormat and read by SetTargetObj, so it must be assigned before
        /// SetTargetObj runs.
        /// </summary>
        TypeCreditBox Type;
        public void SetTextFormat(TypeCreditBox type, string Credito, string[] Nombres, float Ctime)
        {
            Type = type;
            BoxObj = SetTargetObj();

            Debug.Log("Ctime: " + Ctime);

            switch (type)
            {
                case TypeCreditBox.Text:
                    CreditsFormat.CreditType.text = Credito;
                    CreditsFormat.Names.text = GetCreditsFormat_Nombres(Nombres);
                    // Each call starts its own timer coroutine, which closes the box for the type
                    // it was given once ctime seconds of scaled time have passed.
                    StartCoroutine(Ciclo(type, Ctime));
                    break;

                case TypeCreditBox.Logo:
                    StartCoroutine(Ciclo(type, Ctime));
                    break;
            }
        }

        IEnumerator Ciclo(TypeCreditBox type, float ctime)
        {
            yield return new WaitForSeconds(ctime);

            if (type == TypeCreditBox.Text)
            {
                Close_BoxNames();
            }
            else if (type == TypeCreditBox.Logo)
            {
                Close_BoxLogo();
            }
        }

        /// <summary>
        /// Every name is followed by a newline, so ["A","B"] becomes "A\nB\n"; an empty array gives
        /// an empty string.
        /// </summary>
        string GetCreditsFormat_Nombres(string[] names)
        {
            string Retorno = "";

            for (int x = 0; x < names.Length; x++)
            {
                Retorno = Retorno + names[x] + "\n";
            }
            return Retorno;
        }

        public GameObject SetTargetObj()
        {
            GameObject Obj = null;
            // Activating one target and deactivating the other keeps only one box visible; types
            // other than Text and Logo change nothing and return null.
            if (Type == TypeCreditBox.Text)
            {
                CreditsFormat.Target.SetActive(true);
                LogoFormat.Target.SetActive(false);

                Obj = CreditsFormat.Target;
            }
            else if (Type == TypeCreditBox.Logo)
            {
                LogoFormat.Target.SetActive(true);
                CreditsFormat.Target.SetActive(false);

                Obj = LogoFormat.Target;
            }
            return Obj;
        }


        public void Close_BoxNames()
        {                           
            BoxNamesAnim.PlayClosingAnimation();
        }

        public void Close_BoxLogo()
        {            
        }

        /// <summary>
        /// Plays the closing animation only when the text box is showing.
        /// </summary>
        public void Remove_Box()
        {
            if (CreditsFormat.Target.activeSelf)
            {
                BoxNamesAnim.PlayClosingAnimation();
            }
        }
    }

    /// <summary>
    /// Inspector group that binds the text box root and its two Text fields.
    /// </summary>
    [System.Serializable]
    public class CreditFormatBox
    {
        [Header("Format in Text")]
        public GameObject Target;
        public Text CreditType;
        public Text Names;
    }

    [System.Serializable]
    public class CreditLogoBox
    {
        [Header("Format in Image")]
        public GameObject Target;
    }
}
