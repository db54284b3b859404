/*
 * Shows one awarded card in a results list. Depending on Type, it shows a new-card marker, an
 * amount in a bar, or an amount in a circle.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameCards
{
    public class ReceiverCardsAwards : MonoBehaviour
    {
        [Header("UI Elements")]
        public AwardCardsType Type;
        public string CardName;

        [Space]
        public Text Circle_Cant;
        public GameObject Circle_CantObj;
        public Text Bar_Cant;
        public GameObject NewCard_Ind;
        bool RecentUnlocking;

        public GameObject  MainObject {
            get {
                return gameObject;
            }
        }

        /// <summary>
        /// Looks up the Button with GetComponent on every access; the result is null if none is
        /// attached.
        /// </summary>
        public Button MainButton {
            get {
                return GetComponent<Button>();
            }
        }

        private int ShowCant;

        /// <summary>
        /// For New, the amount is ignored and every counter is hidden; the other kinds go to
        /// SetData.
        /// </summary>
        public void SetCant(int cant) {
            if(Type == AwardCardsType.New) {
                NewCard_Ind.SetActive(true);
                Circle_Cant.gameObject.SetActive(false);
                Circle_CantObj.SetActive(false);
                Bar_Cant.gameObject.SetActive(false);
                return;
            }
            SetData(cant);
        }

        /// <summary>
        /// Coin writes to the bar and hides the circle, leaving the bar's own active state as it
        /// is; Use writes to the circle and hides the bar.
        /// </summary>
        void SetData(int cant) {
            switch (Type) {
                case AwardCardsType.Coin:
                    NewCard_Ind.SetActive(false);
                    Circle_Cant.gameObject.SetActive(false);
                    Circle_CantObj.SetActive(false);
                    Bar_Cant.text = cant.ToString();
                break;

                case AwardCardsType.Use:
                    NewCard_Ind.SetActive(false);
                    Bar_Cant.gameObject.SetActive(false);
                    Circle_CantObj.SetActive(true);
                    Circle_Cant.text = cant.ToString();
                break;
            }
        }

        public void ActiveCard() {

        }

        /// <summary>
        /// New is 0, so it is the default Type of a freshly added component.
        /// </summary>
        public enum AwardCardsType {
            New = 0,
            Coin,
            Use
        }
    }
}
