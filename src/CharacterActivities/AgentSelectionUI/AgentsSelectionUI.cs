/*
 * Drives the character selection stage. It keeps which character is chosen (SelectedCharacter) and
 * which one is on show (VisualizedCharacter), shows one entry of CharactersOnStage at a time with
 * a shadow on it, and moves a camera between center, left and right anchors. Awake loads the data,
 * snaps the camera to the center and arms the hide flag. OnEnable then refreshes the data, hides
 * the stage and maps the saved primary character back to the enum. Browsing always ends in
 * SetDisplayedCharacter, while selecting and unlocking act on VisualizedCharacter and raise their
 * own events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TelneTec;

using GameCards.Economy;

using CharacterActivities.CharacterData;


namespace CharacterActivities.AgentSelectionUI
{
    public class AgentSelectionControl : MonoBehaviour
    {
        [Header("Data")]
        public PlayerDataContainerCharacters CharactersData;
        public PlayersEconomy PlayerEconomy;
        public FlexBridgeTowerCtrl FlexCtrl;
        public bool TestingFlex;

        [Header("Characters")]
        public ListCharactersUse SelectedCharacter;
        public ListCharactersUse VisualizedCharacter;
        /// <summary>
        /// Entries are matched to characters by their Used value, and the browsing methods treat
        /// their array positions as viewer indexes.
        /// </summary>
        public CharacterContainerObjectAgentSelection[] CharactersOnStage = new CharacterContainerObjectAgentSelection[0];
        public ShadowPlayerSA ShadowCtrl;
        public ListTimesForFlexMenus FlexTimes;

        /// <summary>
        /// Position in CharactersOnStage of the character on show. Browsing methods wrap it within
        /// 0..Length-1.
        /// </summary>
        [SerializeField]
        private int ActiveCharacterViewer = 0;

        /// <summary>
        /// When true, the next StartAgentMenu_WithSelectedCharacter call resets the stage to the
        /// selected character and Set_HideCharacters may hide everything. The side views clear it,
        /// and RestoreHideCharacters sets it again.
        /// </summary>
        private bool HideCharacters = false;
        private bool leftSideView = false;
        private bool rightSideView = false;

        /// <summary>
        /// Lets AgentsListControl set the viewer index before calling DirectCharacterActivation.
        /// </summary>
        public int _ActiveCharacterViewer {get{return ActiveCharacterViewer;} set{ActiveCharacterViewer = value;}}

        [Space]
        public ControlCameraActions CameraCtrl;

        public CharacterUpdateEvents charactersUpdateEvents;

        [System.Serializable]
        public struct CharacterUpdateEvents
        {
            [Header("Data Update")]
            public UnityEvent WhenUpdatingCharacter;
            public UnityEvent UpdateDataUnlockCharacter;
            public UnityEvent UpdateDataSelectCharacter;

            [Space]
            public UnityEvent NotAvailablePurchase;
        }

        /// <summary>
        /// Commits the visualized character as primary and as the selected player character, then
        /// raises UpdateDataSelectCharacter. This method does not check the character's Available
        /// flag.
        /// </summary>
        public void SelectPrimaryCharacter()
        {
            if(VisualizedCharacter == ListCharactersUse.Bite)
            {
                CharactersData.SetPrimaryCharacter(CharactersData.Characters.Bite);
                CharactersData.SelectedPlayerCharacter = CharactersData.Characters.Bite;

                SelectedCharacter = VisualizedCharacter;

                charactersUpdateEvents.UpdateDataSelectCharacter.Invoke();
            }
            else if (VisualizedCharacter == ListCharactersUse.Dargy)
            {
                CharactersData.SetPrimaryCharacter(CharactersData.Characters.Dargy);
                CharactersData.SelectedPlayerCharacter = CharactersData.Characters.Dargy;

                SelectedCharacter = VisualizedCharacter;

                charactersUpdateEvents.UpdateDataSelectCharacter.Invoke();
            }
            else if(VisualizedCharacter == ListCharactersUse.Lilith)
            {
                CharactersData.SetPrimaryCharacter(CharactersData.Characters.Lilith);
                CharactersData.SelectedPlayerCharacter = CharactersData.Characters.Lilith;

                SelectedCharacter = VisualizedCharacter;

                charactersUpdateEvents.UpdateDataSelectCharacter.Invoke();
            }
            else if(VisualizedCharacter == ListCharactersUse.MrLeo)
            {
                CharactersData.SetPrimaryCharacter(CharactersData.Characters.MrLeo);
                CharactersData.SelectedPlayerCharacter = CharactersData.Characters.MrLeo;

                SelectedCharacter = VisualizedCharacter;

                charactersUpdateEvents.UpdateDataSelectCharacter.Invoke();
            }
            else if(VisualizedCharacter == ListCharactersUse.Owen)
            {
                CharactersData.SetPrimaryCharacter(CharactersData.Characters.Owen);
                CharactersData.SelectedPlayerCharacter = CharactersData.Characters.Owen;

                SelectedCharacter = VisualizedCharacter;

                charactersUpdateEvents.UpdateDataSelectCharacter.Invoke();
            }
            // Runs even when no branch matched, and then saves the unchanged SelectedCharacter as
            // its enum integer.
            PlayerPrefs.SetInt("PlayerSelect", (int)SelectedCharacter);
        }

        /// <summary>
        /// Only Bite, Lilith, MrLeo and Owen have a branch here, so for any other visualized
        /// character nothing happens. A purchase needs credits of at least PriceToUnlock.MainPrice
        /// and the character not yet Available. Otherwise no event fires, not even
        /// NotAvailablePurchase.
        /// </summary>
        public void UnlockCharacter()
        {
            if(VisualizedCharacter == ListCharactersUse.Bite)
            {
                if(PlayerEconomy.PlayerGlobalCredits >= CharactersData.Characters.Bite.PriceToUnlock.MainPrice && !CharactersData.Characters.Bite.Available)
                {
                    // The character is activated before the credits are spent. Both calls happen
                    // with no check of their result.
                    CharactersData.ActivateNewCharacter(CharactersData.Characters.Bite);

                    PlayerEconomy.MakePurchaseActionWithCredits(true, CharactersData.Characters.Bite.PriceToUnlock);

                    charactersUpdateEvents.UpdateDataUnlockCharacter.Invoke();
                }
            }
            else if(VisualizedCharacter == ListCharactersUse.Lilith)
            {
                if(PlayerEconomy.PlayerGlobalCredits >= CharactersData.Characters.Lilith.PriceToUnlock.MainPrice && !CharactersData.Characters.Lilith.Available)
                {
                    CharactersData.ActivateNewCharacter(CharactersData.Characters.Lilith);

                    PlayerEconomy.MakePurchaseActionWithCredits(true, CharactersData.Characters.Lilith.PriceToUnlock);

                    charactersUpdateEvents.UpdateDataUnlockCharacter.Invoke();
                }
            }
            else if(VisualizedCharacter == ListCharactersUse.MrLeo)
            {
                if(PlayerEconomy.PlayerGlobalCredits >= CharactersData.Characters.MrLeo.PriceToUnlock.MainPrice && !CharactersData.Characters.MrLeo.Available)
                {
                    CharactersData.ActivateNewCharacter(CharactersData.Characters.MrLeo);

                    PlayerEconomy.MakePurchaseActionWithCredits(true, CharactersData.Characters.MrLeo.PriceToUnlock);

                    charactersUpdateEvents.UpdateDataUnlockCharacter.Invoke();
                }
            }
            else if(VisualizedCharacter == ListCharactersUse.Owen)
            {
                if(PlayerEconomy.PlayerGlobalCredits >= CharactersData.Characters.Owen.PriceToUnlock.MainPrice && !CharactersData.Characters.Owen.Available)
                {
                    CharactersData.ActivateNewCharacter(CharactersData.Characters.Owen);

                    PlayerEconomy.MakePurchaseActionWithCredits(true, CharactersData.Characters.Owen.PriceToUnlock);

                    charactersUpdateEvents.UpdateDataUnlockCharacter.Invoke();
                }
            }
        }

        [Header("When Starting the Scene")]
        public UnityEvent SetInitialData;

        /// <summary>
        /// Unity calls Awake before the first OnEnable, so the character data is loaded and the
        /// hide flag is armed before OnEnable reads them.
        /// </summary>
        private void Awake()
        {
            CharactersData.LoadCharacterData();

            // Snaps the camera with no animation, so the stage always opens centered.
            CameraCtrl.CameraObject.position = CameraCtrl.Center.position;

            RestoreHideCharacters();
        }

        /// <summary>
        /// Runs each time the object is enabled. SetInitialData listeners run first, then the
        /// primary and availability data are refreshed, then the whole stage is hidden. Last, the
        /// saved primary character is turned back into SelectedCharacter.
        /// </summary>
        private void OnEnable()
        {
            SetInitialData.Invoke();

            CharactersData.DefineSelectedPrimaryCharacter();

            CharactersData.LoadAvailabilityDataCharacters();

            DisableCharacters();

            ReadAssignSelectedCharacter();
        }

        /// <summary>
        /// Hides the shadow and every stage character. It does not change VisualizedCharacter or
        /// the viewer index.
        /// </summary>
        public void DisableCharacters()
        {
            if(ShadowCtrl.gameObject.activeSelf)
            {
                ShadowCtrl.gameObject.SetActive(false);
            }

            for (int i = 0; i < CharactersOnStage.Length; i++)
            {
                CharactersOnStage[i].Object.SetActive(false);
            }
        }
        
        
        public void Set_LeftSideView()
        {
            leftSideView = true;
            HideCharacters = false;

            StartCoroutine("Set_LeftSideView_Corr");
        }
        /// <summary>
        /// Waits FlexTimes.List[0] seconds before moving the camera, so the list needs at least one
        /// entry. The right view reads List[1].
        /// </summary>
        private System.Collections.IEnumerator Set_LeftSideView_Corr()
        {
            yield return new WaitForSeconds(FlexTimes.List[0]);
            SetCameraPosition_Left();
        }

        public void Set_RightSideView()
        {
            rightSideView = true;
            HideCharacters = false;

            StartCoroutine("Set_RightSideView_Corr");
        }
        private System.Collections.IEnumerator Set_RightSideView_Corr()
        {
            yield return new WaitForSeconds(FlexTimes.List[1]);
            SetCameraPosition_Right();
        }

        public void RestoreHideCharacters()
        {
            HideCharacters = true;
        }

        /// <summary>
        /// Hides the stage only while the hide flag is armed, so it does nothing after a side view
        /// has been opened and until RestoreHideCharacters runs.
        /// </summary>
        public void Set_HideCharacters()
        {
            if(HideCharacters)
            {
                DisableCharacters();
            }
        }

        public void ReadAssignSelectedCharacter()
        {
            SetCharacterAlreadySelected(CharactersData.SelectedPlayerCharacter.Name);
        }

        /// <summary>
        /// Matches by name against each known character. If nothing matches, SelectedCharacter
        /// keeps its previous value.
        /// </summary>
        private void SetCharacterAlreadySelected(string CharacterName)
        {
            if (CharacterName == CharactersData.Characters.Bite.Name)
            {
                SelectedCharacter = ListCharactersUse.Bite;
            }
            else if(CharacterName == CharactersData.Characters.Dargy.Name)
            {
                SelectedCharacter = ListCharactersUse.Dargy;
            }
            else if (CharacterName == CharactersData.Characters.Lilith.Name)
            {
                SelectedCharacter = ListCharactersUse.Lilith;
            }
            else if (CharacterName == CharactersData.Characters.MrLeo.Name)
            {
                SelectedCharacter = ListCharactersUse.MrLeo;
            }
            else if (CharacterName == CharactersData.Characters.Owen.Name)
            {
                SelectedCharacter = ListCharactersUse.Owen;
            }
        }

        /// <summary>
        /// With the hide flag set, the stage is reset to the selected character, and
        /// VisualizedCharacter and the viewer index follow it. Otherwise the current view stays.
        /// WhenUpdatingCharacter fires in both cases.
        /// </summary>
        public void StartAgentMenu_WithSelectedCharacter()
        {
            if (HideCharacters)
            {
                for (int i = 0; i < CharactersOnStage.Length; i++)
                {
                    if (CharactersOnStage[i].Used == SelectedCharacter)
                    {
                        CharactersOnStage[i].Object.SetActive(true);

                        ActivateCharacterShadow(CharactersOnStage[i].Used);

                        VisualizedCharacter = CharactersOnStage[i].Used;

                        // If two entries share the same Used value, the last one wins the index,
                        // although both are shown.
                        ActiveCharacterViewer = i;
                    }
                    else
                    {
                        CharactersOnStage[i].Object.SetActive(false);
                    }
                }

                charactersUpdateEvents.WhenUpdatingCharacter.Invoke();
            }
            else
            {
                charactersUpdateEvents.WhenUpdatingCharacter.Invoke();
            }
        }

        /// <summary>
        /// Points the shadow at the hips of each entry whose Used matches. With duplicates, the
        /// last match is the one left in place.
        /// </summary>
        private void ActivateCharacterShadow(ListCharactersUse Character)
        {
            for(int i = 0; i<CharactersOnStage.Length; i++)
            {
                if(CharactersOnStage[i].Used == Character)
                {
                    ActivateShadow(CharactersOnStage[i].Hips);
                }
            }
        }

        private void ActivateShadow(Transform Character)
        {
            ShadowCtrl.SetHipsPlayer(Character);

            if(!ShadowCtrl.gameObject.activeSelf)
            {
                ShadowCtrl.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Holds the running camera move so that any new move stops it first. This way two
        /// coroutines never pull the camera toward different anchors.
        /// </summary>
        private Coroutine cameraMove;
        public void SetCameraPosition_Center()
        {
            if (cameraMove != null) StopCoroutine(cameraMove);
            cameraMove = StartCoroutine(CameraCtrl.SetCameraPosition_Corr(PositionsControlActionsCamera.Center));
        }
        public void SetCameraPosition_Left()
        {
            if (cameraMove != null) StopCoroutine(cameraMove);
            cameraMove = StartCoroutine(CameraCtrl.SetCameraPosition_Corr(PositionsControlActionsCamera.Left));
        }
        public void SetCameraPosition_Right()
        {
            if (cameraMove != null) StopCoroutine(cameraMove);
            cameraMove = StartCoroutine(CameraCtrl.SetCameraPosition_Corr(PositionsControlActionsCamera.Right));
        }

        /// <summary>
        /// Instant snap to an anchor with no coroutine. A running move is not stopped and may carry
        /// on from the new position.
        /// </summary>
        public void SetPos_Camara(PositionsControlActionsCamera Pos)
        {
            if(Pos == PositionsControlActionsCamera.Left)
            {
                CameraCtrl.CameraObject.position = CameraCtrl.Left.position;
            }
            else if (Pos == PositionsControlActionsCamera.Center)
            {
                CameraCtrl.CameraObject.position = CameraCtrl.Center.position;
            }
            else if(Pos == PositionsControlActionsCamera.Right)
            {
                CameraCtrl.CameraObject.position = CameraCtrl.Right.position;
            }
        }

        /// <summary>
        /// The loop compares against a copy of the starting index, so changing
        /// ActiveCharacterViewer inside the loop cannot match a second time. From index 0 with 5
        /// entries it jumps to 4. From index 3 it goes to 2.
        /// </summary>
        public void PreviousCharacter()
        {
            int ActiveCharacter = ActiveCharacterViewer;

            for (int i = 0; i <= CharactersOnStage.Length; i++)
            {
                if(i == ActiveCharacter)
                {
                    if(i == 0)
                    {
                        ActiveCharacterViewer = CharactersOnStage.Length - 1;
                        SetDisplayedCharacter(ActiveCharacterViewer);
                    }
                    if(i > 0)
                    {
                        ActiveCharacterViewer--;
                        SetDisplayedCharacter(ActiveCharacterViewer);
                    }
                }
            }
        }

        /// <summary>
        /// It steps forward once, using the local copy so only one step happens. From the last
        /// index, say 4 of 5, it first sets 5, which matches no entry and only hides the visible
        /// one. When i reaches 5 it wraps to 0 and shows entry 0.
        /// </summary>
        public void NextCharacter()
        {
            int ActiveCharacter = ActiveCharacterViewer;

            for (int i = 0; i <= CharactersOnStage.Length; i++)
            {
                if(i == ActiveCharacter)
                {
                    ActiveCharacterViewer++;
                    SetDisplayedCharacter(ActiveCharacterViewer);
                }

                if(i == CharactersOnStage.Length && ActiveCharacterViewer == i)
                {
                    ActiveCharacterViewer = 0;
                    SetDisplayedCharacter(ActiveCharacterViewer);
                }
            }
        }

        /// <summary>
        /// The index is not written to ActiveCharacterViewer here. Callers that want Previous/Next
        /// to continue from it set the viewer index first, as AgentsListControl does.
        /// </summary>
        public void DirectCharacterActivation(int IndexCharacter)
        {
            SetDisplayedCharacter(IndexCharacter);
        }

        /// <summary>
        /// Shows only the entry at this index and hides any other active one. If the index matches
        /// no entry, everything is hidden and neither VisualizedCharacter nor the update event
        /// changes.
        /// </summary>
        private void SetDisplayedCharacter(int Character)
        {
            for (int i = 0; i < CharactersOnStage.Length; i++)
            {
                if(i == Character)
                {
                    CharactersOnStage[i].Object.SetActive(true);

                    ActivateCharacterShadow(CharactersOnStage[i].Used);

                    VisualizedCharacter = CharactersOnStage[i].Used;

                    charactersUpdateEvents.WhenUpdatingCharacter.Invoke();
                }
                else if(CharactersOnStage[i].Object.activeSelf)
                {
                    CharactersOnStage[i].Object.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Camera anchors and step settings for the stage camera. The coroutine below moves
    /// CameraObject toward one anchor in fixed steps.
    /// </summary>
    [System.Serializable] public struct ControlCameraActions
    {
        [Header("Camera Elements")]
        public Transform CameraObject;

        [Space]
        public Transform Center;
        public Transform Left;
        public Transform Right;

        /// <summary>
        /// These are the largest distance moved per step, not durations. The Center move also uses
        /// MoveTime_Right.
        /// </summary>
        [Space]
        [Range(0f, 0.5f)] public float MoveTime_Right;
        [Range(0f, 0.5f)] public float MoveTime_Left;
        [Range(0.01f, 0.04f)] public float RepeatLatency;

        public PositionsControlActionsCamera CameraPos;

        /// <summary>
        /// Each pass moves at most the step distance toward the anchor, then waits RepeatLatency
        /// seconds. For a distance of 2 with a step of 0.5 and a latency of 0.02 s, that is 4
        /// steps, about 0.08 s. MoveTowards lands exactly on the target once it is within one step,
        /// which ends the loop.
        /// </summary>
        public System.Collections.IEnumerator SetCameraPosition_Corr(PositionsControlActionsCamera Pos)
        {
            if(Pos == PositionsControlActionsCamera.Center)
            {
                while(CameraObject.position != Center.position)
                {
                    CameraObject.position = Vector3.MoveTowards(CameraObject.position, Center.position, MoveTime_Right);

                    yield return new WaitForSeconds(RepeatLatency);
                }
            }
            else if(Pos == PositionsControlActionsCamera.Left)
            {
                while(CameraObject.position != Left.position)
                {
                    CameraObject.position = Vector3.MoveTowards(CameraObject.position, Left.position, MoveTime_Left);

                    yield return new WaitForSeconds(RepeatLatency);
                }
            }
            else if(Pos == PositionsControlActionsCamera.Right)
            {
                while (CameraObject.position != Right.position)
                {
                    CameraObject.position = Vector3.MoveTowards(CameraObject.position, Right.position, MoveTime_Right);

                    yield return new WaitForSeconds(RepeatLatency);
                }
            }
        }
    }
}
