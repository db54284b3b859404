/*
 * Adds awarded card quantities to saved card profiles and unlocks cards through the shared card
 * store. Each SaveAward method reads the profile's stored count, adds the amount, writes it back
 * and persists it under the matching entry of CardsData.CardActive. A negative amount lowers the
 * count, and nothing caps it.
 */
using UnityEngine;
using GameCards.CardStore;

namespace GameCards{
    public class AwardsDistributor : MonoBehaviour
    {
        [Header("Data")]
        public CardStoreDataContainer CardsData;

        [Header("CardsProfiles")] 
        public CardProfileWeaponType BlastAttack;
        public CardProfileTicketType KeepPlaying;
        public CardProfileDetonatorType Cheating;
        public CardProfileBoostSkillType SpeedUp;


        /// <summary>
        /// Delegates to the card store, which loads the data of all cards.
        /// </summary>
        public void LoadData(){
            CardsData.LoadAllCardsData();
        }

        /// <summary>
        /// Example: a stored count of 3 with cant 2 saves 5 and logs both values.
        /// </summary>
        public void SaveAward_BlastAttack(int cant){

            int LastData = BlastAttack.SavedData.Cant;
            int newData = LastData + cant;

            BlastAttack.SavedData.Cant = newData;
            BlastAttack.SaveData(CardsData.CardActive.BlastAttack);

            Debug.Log("SaveAward_BlastAttack() : " + LastData + " New : " + newData );
        }

        public void SaveAward_KeepPlaying(int cant){

            int LastData = KeepPlaying.SavedData.Cant;
            int newData = LastData + cant;

            KeepPlaying.SavedData.Cant = newData;
            KeepPlaying.SaveData(CardsData.CardActive.KeepPlaying);

            Debug.Log("SaveAward_KeepPlaying() : " + LastData + " New : " + newData );
        }

        public void SaveAward_Cheating(int cant){

            int LastData = Cheating.SavedData.Cant;
            int newData = LastData + cant;

            Cheating.SavedData.Cant = newData;
            Cheating.SaveData(CardsData.CardActive.Cheating);

            Debug.Log("SaveAward_Cheating() : " + LastData + " New : " + newData );
        }

        /// <summary>
        /// Unlocking goes through the store rather than the profile fields, keyed by that card's
        /// entry in CardActive.
        /// </summary>
        public void Unlock_Cheating(){

            CardsData.UnlockCard(CardsData.CardActive.Cheating);
        }

        public void Unlock_SpeedUp(){

            CardsData.UnlockCard(CardsData.CardActive.SpeedUp);
        }



        public void FinishLevel(){

        }
    }
}
