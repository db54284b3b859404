/*
 * Works out what happens when the running character touches obstacles and pickups, and how it
 * loses lives or the game. Each physics step it turns the Animator's current base-layer state into
 * simple flags: running, jumping, sliding, or jumping left or right. The trigger handlers read
 * those flags to pick between a life loss and one of four game-over variants. Each game over
 * removes a life, stops play through PlayerControlDirector1, shakes the camera and fires an
 * Animator trigger. PlayerControlDirector1 fills in the UI references in its Awake. It also calls
 * SetPlayerImpact when a sideways move is blocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhysicalControlPlayerD1 : MonoBehaviour
{
    [Header("Player Director 1")]
    public PlayerControlDirector1 PlayerD1;
    public ControllingCameraBehavior CameraAnim1;
    public ListTagsInObjects Obstacles;
    public ListTagsInObjects SpecialObjs;

    [Header("UI")]
    public UiManagerGameplay UiManager;
    public UiIntegratedScript UiIntegrated;

    [Header("Player Animator Controller")]
    public Animator PlayerAnim;
    /// <summary>
    /// Full-path hashes are cached once in Awake and compared with fullPathHash in FixedUpdate. If
    /// a state in the Animator is renamed or moved out of "Base Layer", the string no longer
    /// matches and its flag stays false.
    /// </summary>
    private int RunAnimState;
    private int RunPlusAnimState;
    private int JumpAnimState;
    private int JumpPlusAnimState;
    private int SlideAnimState;
    private int SlidePlusAnimState;
    private int JumpToL_AnimState;
    private int JumptoR_AnimState;
    private int JumpToL2_AnimState;
    private int JumptoR2_AnimState;

    [Header("Anim States")]
    public bool RunAnimActive;
    public bool JumpAnimActive;
    public bool SlideAnimActive;
    public bool JumpToL_AnimActive;
    public bool JumpToR_AnimActive;
    [Space(10)]
    public bool CheckJump;

    [Header("Game Over Animaciones")]
    public string GameOver1;
    public string GameOver2;
    public string GameOver3;
    public string GameOver4;

    [Space(10)]
    public bool ObsReg;

    [Header("Recognizable obstacles")]
    public RecognizableObstaclesTA RecObstacles;
    private string TagObj;
    /// <summary>
    /// This is a 0/1 latch, so OnTriggerStay applies its penalty only once per CheckJump window.
    /// FalseCheckJump sets it back to 0.
    /// </summary>
    private int Pass;
    private bool SetImpact;//Para controlar la activacion de la corrutina que involucra al UI y a los GameOver

    private void Awake()
    {
        // Replaces any Animator set in the Inspector with the one on this GameObject, so this
        // component must sit on the animated character.
        PlayerAnim = GetComponent<Animator>();

        RunAnimState = Animator.StringToHash("Base Layer.Run 1");
        RunPlusAnimState = Animator.StringToHash("Base Layer.Run 2");
        JumpAnimState = Animator.StringToHash("Base Layer.Jump 1");
        JumpPlusAnimState = Animator.StringToHash("Base Layer.Jump 2");
        SlideAnimState = Animator.StringToHash("Base Layer.Slide 1");
        SlidePlusAnimState = Animator.StringToHash("Base Layer.Slide 2");
        JumpToL_AnimState = Animator.StringToHash("Base Layer.Jump To L");
        JumpToL2_AnimState = Animator.StringToHash("Base Layer.Jump To 2 L");
        JumptoR_AnimState = Animator.StringToHash("Base Layer.Jump To R");
        JumptoR2_AnimState = Animator.StringToHash("Base Layer.Jump To 2 R");
    }
    private void FixedUpdate()
    {
        // Each flag counts both the base state and its "2" variant. OnTriggerEnter,
        // SetPlayerImactCorr and the director's sound coroutines read these flags.
        if (PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == RunAnimState || PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == RunPlusAnimState)
        {
            RunAnimActive = true;
        }
        else
        {
            RunAnimActive = false;
        }
        //---------------------------------------------------------------------------------------------
        if (PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpAnimState || PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpPlusAnimState)
        {
            JumpAnimActive = true;
        }
        else
        {
            JumpAnimActive = false;
        }
        //---------------------------------------------------------------------------------------------
        if (PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == SlideAnimState || PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == SlidePlusAnimState)
        {
            SlideAnimActive = true;
        }
        else
        {
            SlideAnimActive = false;
        }
        //---------------------------------------------------------------------------------------------
        if (PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpToL_AnimState || PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpToL2_AnimState)
        {
            JumpToL_AnimActive = true;
        }
        else
        {
            JumpToL_AnimActive = false;
        }
        //---------------------------------------------------------------------------------------------
        if (PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumptoR_AnimState || PlayerAnim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumptoR2_AnimState)
        {
            JumpToR_AnimActive = true;
        }
        else
        {
            JumpToR_AnimActive = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        TagObj = other.gameObject.tag;
        // ObsReg is cleared on every trigger entry. It becomes true only if the tag appears in
        // either list.
        ObsReg = false;

        //Obstaculos
        foreach (string Item in Obstacles.TagObject)
        {
            // The obstacle rules apply only when the tag is also listed in Obstacles. Each penalty
            // branch breaks out of the loop, so a tag listed twice is penalized once.
            if (TagObj == Item)
            {
                ObsReg = true;
                //Obstaculos LEVEL 1------------------------------------------------
                if (TagObj == "TrainingArea/LowBlock")
                {
                    if (JumpAnimActive == false)
                    {
                        GameOver_4();
                        break;
                    }
                }
                if (TagObj == "TrainingArea/BarJump")
                {
                    if (JumpAnimActive == false)
                    {
                        GameOver_2();
                        break;
                    }
                }
                // A high pole ends the game whether or not the character is jumping. The jump flag
                // only picks the variant: jumping plays GameOver1, otherwise GameOver2.
                if (TagObj == "TrainingArea/HighPole")
                {
                    if (JumpAnimActive == false)
                    {
                        GameOver_2();
                        break;
                    }
                    if (JumpAnimActive == true)
                    {
                        GameOver_1();
                        break;
                    }
                }
                if (TagObj == "TrainingArea/ClosedWall")
                {
                    if (JumpAnimActive == false)
                    {
                        GameOver_2();
                        break;
                    }
                    if (JumpAnimActive == true)
                    {
                        GameOver_1();
                        break;
                    }
                }
                if (TagObj == "TrainingArea/ClosedArea")
                {
                    // A closed area costs a life through SetPlayerClosedArea instead of ending the
                    // game right away, unless no lives are left.
                    if (JumpAnimActive == false)
                    {
                        UiManager.LowLifeScreenIndicator();
                        SetPlayerClosedArea();
                        break;
                    }
                }
            }
        }
        //Objetos especiales
        foreach (string Item in SpecialObjs.TagObject)
        {
            if (TagObj == Item)
            {
                ObsReg = true;
                // This loop has no break, so a coin tag listed twice in SpecialObjs fires
                // WhenCollectingCoins twice.
                if (TagObj == "SpecialObject/SimpleCoins")
                {
                    PlayerD1.WhenCollectingCoins.Invoke();
                }
            }
        }
    }
    /// <summary>
    /// The four GameOver_ methods run the same steps and differ only in the trigger name set in the
    /// Inspector: remove a life, switch the director to game over, shake the camera, then fire the
    /// trigger.
    /// </summary>
    private void GameOver_1()
    {
        UiIntegrated.RemoveLifeByGameOver();
        GameOverPlayerD1();
        ShockCamera1();
        PlayerAnim.SetTrigger(GameOver1);
    }
    private void GameOver_2()
    {
        UiIntegrated.RemoveLifeByGameOver();
        GameOverPlayerD1();
        ShockCamera1();
        PlayerAnim.SetTrigger(GameOver2);
    }
    private void GameOver_3()
    {
        UiIntegrated.RemoveLifeByGameOver();
        GameOverPlayerD1();
        ShockCamera1();
        PlayerAnim.SetTrigger(GameOver3);
    }
    private void GameOver_4()
    {
        UiIntegrated.RemoveLifeByGameOver();
        GameOverPlayerD1();
        ShockCamera1();
        PlayerAnim.SetTrigger(GameOver4);
    }
    //Colisiones perversas
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "TrainingArea/LowBlock")
        {
            if (CheckJump == true)
            {
                if (Pass == 0)
                {
                    GameOver_4();
                    Pass = 1;
                }
            }
        }
        if (other.tag == "TrainingArea/ClosedArea")
        {
            if (CheckJump == true)
            {
                if (Pass == 0)
                {
                    UiManager.LowLifeScreenIndicator();
                    SetPlayerClosedArea();
                    Pass = 1;
                }
            }
        }
    }
    private void GameOverPlayerD1()
    {
        PlayerD1.GameOverState();
    }

    //Accion cuando el personaje golpe un obstaculo--------------------------------------------------
    public void SetPlayerImpact()
    {
        // While a check is pending, SetImpact is true, so repeated calls within the 0.25 s wait
        // start no second coroutine.
        if (SetImpact == false)
        {
            StartCoroutine("SetPlayerImactCorr");
        }
    }
    IEnumerator SetPlayerImactCorr()
    {
        SetImpact = true;
        yield return new WaitForSeconds(0.25f);
        // After 0.25 s, if the character has returned to a run state, there is no penalty.
        // Otherwise it loses a life, or the game ends when LifePlayer is already 0 or below.
        if (RunAnimActive == false)
        {
            if (UiIntegrated.LifePlayer > 0)
            {
                UiIntegrated.RemoveLifeByImpact();
            }
            else
            {
                GameOver_3();
            }
        }
        SetImpact = false;
    }
    public void SetPlayerClosedArea()
    {
        // When LifePlayer is already 0 or below, a closed area ends the game with GameOver3
        // instead of removing a life.
        if (UiIntegrated.LifePlayer > 0)
        {
            UiIntegrated.RemoveLifeByClosedArea();
        }
        else
        {
            GameOver_3();
        }
    }
    //------------------------------------------------------
    private void ShockCamera1()
    {
        CameraAnim1.CameraAnim.SetTrigger("Shock 1");
    }

    public void TrueCheckJump()
    {
        // Opens a 0.25 s window for OnTriggerStay. Each call starts its own coroutine, so the
        // earliest one to finish clears the flag and resets Pass.
        CheckJump = true;
        StartCoroutine("FalseCheckJump");
    }
    IEnumerator FalseCheckJump()
    {
        yield return new WaitForSeconds(0.25f);
        CheckJump = false;
        Pass = 0;
    }
}
