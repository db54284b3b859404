/*
 * Holds the profiles of the six cards sold in the store and drives their saving and loading by
 * card name. Each profile is saved and loaded under the matching string in CardActive, so those
 * strings act as the keys. LoadAllCardsData first creates the card folder and writes initial data
 * for any card whose file check fails, then loads every card.
 */
using System.IO;
using UnityEngine;

namespace GameCards.CardStore
{
    [CreateAssetMenu(menuName = "Card Store/Card Store Data Container")]
    public class CardStoreDataContainer : ScriptableObject
    {
        /// <summary>
        /// Names used as keys for saving, loading and unlocking; SaveCardData and UnlockCard
        /// compare incoming strings against them.
        /// </summary>
        [Header("Tarjetas Activas en la Tienda")]
        [Tooltip("Textos que contienen el nombre de las tarjetas utilizables por la tienda.")]
        public ActiveCardsInStore CardActive;

        [Header("Perfiles de las Tarjetas Actuales")]
        [Tooltip("Card Profile (Weapon)")]
        public CardProfileWeaponType BlastAttack;
        [Tooltip("Card Profile (Detonator)")]
        public CardProfileDetonatorType Cheating;
        [Tooltip("Card Profile (Ticket)")]
        public CardProfileTicketType KeepPlaying;
        [Tooltip("Card Profile (Boost Skill)")]
        public CardProfileBoostSkillType SpeedUp;
        [Tooltip("Card Profile (Booster)")]
        public CardProfileBoosterType ScoreBoost;
        /// <summary>
        /// ScoreBoost and x2Coins share the booster profile type; only their CardActive names tell
        /// them apart.
        /// </summary>
        [Tooltip("Card Profile (Booster)")]
        public CardProfileBoosterType x2Coins;

        [Header("Datapath")]
        [Tooltip("Directorio donde se guardan los archivos de guardado de las tarjetas.")]
        [SerializeField] protected string dataPathCards;
        public string DataPathCards {
            get {
                return dataPathCards;
            }
        }

        /// <summary>
        /// Seeding must come before loading, so that cards with no file get initial data written
        /// before LoadData runs.
        /// </summary>
        public void LoadAllCardsData() {
            CheckCards_SetInitialData();
            LoadDataAllCards();
        }

        /// <summary>
        /// Saves the one card whose name equals ActiveCard. Names are tested in field order, so the
        /// first match wins; an unknown name only logs a warning and writes nothing.
        /// </summary>
        public void SaveCardData(string ActiveCard) {
            if(ActiveCard == CardActive.BlastAttack) {
                BlastAttack.SaveData(CardActive.BlastAttack);
            }
            else if(ActiveCard == CardActive.Cheating) {
                Cheating.SaveData(CardActive.Cheating);
            }
            else if(ActiveCard == CardActive.KeepPlaying) {
                KeepPlaying.SaveData(CardActive.KeepPlaying);
            }
            else if(ActiveCard == CardActive.SpeedUp) {
                SpeedUp.SaveData(CardActive.SpeedUp);
            }
            else if(ActiveCard == CardActive.ScoreBoost) {
                ScoreBoost.SaveData(CardActive.ScoreBoost);
            }
            else if(ActiveCard == CardActive.x2Coins) {
                x2Coins.SaveData(CardActive.x2Coins);
            }
            else {
                Debug.LogWarning(
                    "El parametro introducido no coincide con ninguna tarjeta activa.\n"+
                    "CardStoreDataContainer.SaveCardData(CardStoreDataContainer.CardActive.'Card');"
                );
            }
        }

        /// <summary>
        /// A card gets SetInitialData(true) and an immediate save only when its CheckFileCard
        /// returns false; cards whose check passes are left untouched.
        /// </summary>
        private void CheckCards_SetInitialData() {
            if(!Directory.Exists(Application.persistentDataPath + DataPathCards)) {
                Directory.CreateDirectory(Application.persistentDataPath + DataPathCards);
            }
            if(!BlastAttack.CheckFileCard()) {
                BlastAttack.SetInitialData(true);
                BlastAttack.SaveData(CardActive.BlastAttack);
            }
            if(!Cheating.CheckFileCard()){
                Cheating.SetInitialData(true);
                Cheating.SaveData(CardActive.Cheating);
            }
            if(!KeepPlaying.CheckFileCard()){
                KeepPlaying.SetInitialData(true);
                KeepPlaying.SaveData(CardActive.KeepPlaying);
            }
            if(!SpeedUp.CheckFileCard()){
                SpeedUp.SetInitialData(true);
                SpeedUp.SaveData(CardActive.SpeedUp);
            }
            if(!ScoreBoost.CheckFileCard()){
                ScoreBoost.SetInitialData(true);
                ScoreBoost.SaveData(CardActive.ScoreBoost);
            }
            if(!x2Coins.CheckFileCard()){
                x2Coins.SetInitialData(true);
                x2Coins.SaveData(CardActive.x2Coins);
            }
        }

        private void LoadDataAllCards() {
            BlastAttack.LoadData(CardActive.BlastAttack);
            Cheating.LoadData(CardActive.Cheating);
            KeepPlaying.LoadData(CardActive.KeepPlaying);
            SpeedUp.LoadData(CardActive.SpeedUp);
            ScoreBoost.LoadData(CardActive.ScoreBoost);
            x2Coins.LoadData(CardActive.x2Coins);
        }

        /// <summary>
        /// Only Cheating and SpeedUp can be unlocked; any other name is ignored without a warning.
        /// </summary>
        public void UnlockCard(string ActiveCard) {
            if(ActiveCard == CardActive.Cheating) {
                Cheating.UnlockCard();
            }
            if(ActiveCard == CardActive.SpeedUp) {
                SpeedUp.UnlockCard();
            }
        }
    }
}
