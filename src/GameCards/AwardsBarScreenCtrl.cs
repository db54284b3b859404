/*
 * Runs the end-of-level awards screen and the move to the next scene. Active first computes
 * awards, then compares the score with a threshold. Below it, the panel closes at once. Otherwise
 * blur and shade come on, the bar opens, OnOpen fires, and ActiveContent plays the sound, shows
 * the awards and enables either the next-level bar or the end-game bar, depending on whether
 * gameplay reached Finished. ClosePanel plays the quit animation, clears awards and buttons, fires
 * AtClosing and hides the whole object. OpenNextLevel either advances the level number and reloads
 * the main scene, or loads the end-game scene on the last level of a completed module. Each step
 * is a coroutine started by its method name as a string, so renaming an IEnumerator method without
 * changing the string stops that step from running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using BookLevels;
using GameplayBasics;
using UnityStandardAssets.ImageEffects;

namespace GameCards{

    public class AwardsBarScreenCtrl : MonoBehaviour
    {
        [Header("Data")]
        public LevelEnvironmentSettings LevelSettings;
        public BaseGameplayEvents gameplayEvents;
        public GameStatisticsCtrl GameStatistics;
        public AwardCalculator AwardCalc;
        public BlurOptimized blur;

        [Header("Objects")]
        public bool Testing;
        public GameObject MainAwardsObj;
        public AwardsActionBar endGameBar;
        public AwardsActionBar NextLvlBar;

        public AudioSource AwardSound;

        [Space]
        public GameObject AwardsBar;
        public TelneTec.AnimationProperties awardsBarAnim;
        public BaseShadeOfTheUI backgroundShadow;
        public ThreeTimesFormat OpeningTimes;
        public UnityEvent OnOpen;

        [Header("Load Next Level")]
        public SceneOpeningFormat MainScene;
        public SceneOpeningFormat EndGameScene;
        public GameObject FadeA;

        [Header("Execution Events")]
        public UnityEvent AtClosing;

        /// <summary>
        /// This is read fresh on every access. With Testing set it returns 0, so any score passes;
        /// otherwise it returns a new random value from 500 to 699, because the int overload of
        /// Random.Range excludes the upper bound.
        /// </summary>
        int MinimScore {
            get{
                if(Testing){
                    return 0;
                }
                return Random.Range(500,700);
            }
        }
        
        /// <summary>
        /// True only when the gameplay state is Finished; every other state leads to the end-game
        /// bar instead of the next-level bar.
        /// </summary>
        bool LoadNextLevel{
            get{
                if(gameplayEvents.CurrentState == StateGameplay.Finished){
                    return true;
                }
                else{
                    return false;
                }
            }
        }

        public void OpenNextLevel(){
            StartCoroutine("_open");
        }
        IEnumerator _open(){
            // Levels below the module's last level advance in place. On the last level nothing
            // happens unless the module reports all its levels complete. These waits are unscaled,
            // so they pass even when Time.timeScale is 0.
            if(LevelSettings.levelNumber < LevelSettings.CurrentModule.GetNumberLastLevel()){
                FadeA.SetActive(true);
                yield return new WaitForSecondsRealtime(1.0f);
                LevelSettings.LevelNumber++;
                UnityEngine.SceneManagement.SceneManager.LoadScene(MainScene.GetSceneName());
            }
            else{
                if(LevelSettings.CurrentModule.ModuleLevelsComplete()){
                    FadeA.SetActive(true);
                    yield return new WaitForSecondsRealtime(1.0f);
                    UnityEngine.SceneManagement.SceneManager.LoadScene(EndGameScene.GetSceneName());
                }
            }
        }



        public void Active(){
            StartCoroutine("_Active");
        }
        IEnumerator _Active(){

            AwardCalc.CalculateAwards();

            // The threshold is sampled once so the check uses a single value; for example, a
            // threshold of 620 with a score of 600 closes the panel without showing awards.
            int minimScore = MinimScore;
            if(GameStatistics.Score >= minimScore){
                blur.enabled = true;
                backgroundShadow.gameObject.SetActive(true);

                yield return new WaitForSecondsRealtime(0.2f);
                AwardsBar.SetActive(true);
                // This wait is scaled by Time.timeScale, unlike the 0.2 second realtime wait
                // above.
                yield return new WaitForSeconds(OpeningTimes.HalfTime);

                OnOpen.Invoke();

                ActiveContent();
            }
            else{
                ClosePanel();
            }
        }

        public void ActiveContent(){
            StartCoroutine("_ActiveContent");
        }
        IEnumerator _ActiveContent(){

            yield return new WaitForSeconds(0.3f);

            AwardSound.Play();

            AwardCalc.Active();

            if(LoadNextLevel){
                NextLvlBar.Bar.SetActive(true);
                yield return new WaitForSeconds(0.2f);

                for (int i = 0; i < NextLvlBar.buttons.Length; i++)
                {
                    NextLvlBar.buttons[i].interactable = true;
                }
            }
            else{
                endGameBar.Bar.SetActive(true);
                yield return new WaitForSeconds(0.2f);
                
                for (int i = 0; i < endGameBar.buttons.Length; i++)
                {
                    endGameBar.buttons[i].interactable = true;
                }
            }
        }

        public void ClosePanel(){
            StartCoroutine("_ClosePanel");
        }
        IEnumerator _ClosePanel(){

            awardsBarAnim.Anim.SetTrigger(awardsBarAnim.QuitAnim);
            AwardCalc.Remove();
            endGameBar.Remove();

            yield return new WaitForSeconds(awardsBarAnim.TimeToQuit);

            if(blur.enabled){
                blur.enabled = false;
            }

            AtClosing.Invoke();

            // Waiting one frame lets AtClosing listeners run before the root object is
            // deactivated.
            yield return null;
            MainAwardsObj.SetActive(false);
        }
    }

    [System.Serializable]
    public class AwardsActionBar{

        public GameObject Bar;
        public UnityEngine.UI.Button[] buttons;

        public void Remove(){

            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].interactable = false;
            }
        }
    }
}
