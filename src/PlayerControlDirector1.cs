/*
 * Runs the player in a three-lane runner. It spawns or picks the character, moves the root forward
 * each physics step and speeds it up over time. Keyboard or swipe input becomes lane changes,
 * slides and jumps. Sideways moves go through the SideShift coroutine, which slides the
 * character's x toward the left, centre or right target and updates PosActual when it arrives.
 * Actions set Animator bools that QuitPlayerAnims clears 0.1 s later. PhysicalControlPlayerD1 does
 * the collision checks and calls GameOverState, which stops play. StartInGamePlay must run before
 * any movement or action takes effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PlayerControlDirector1 : MonoBehaviour
{
    [Header("Testing Script")]
    [Tooltip("Establece como jugable al personaje activo en el escenario para pruebas.")]
    public bool TestingScript;
    [Tooltip("Lista de personajes siendo configurados en la escena")]
    public GameObject[] PlayerTesting = new GameObject[0];
    [Tooltip("ID del personaje que sera probado, deberia ser agragado a la lista de \"Player Testing\".EL ID NO NESESARIAMENTE DEBE COINCIDIR CON EL ID DEL PERSONAJE DENTRO DEL JUEGO, SOLO ES PARA LA PRUEBA Y CONFIGURACION DURANTE EL DESARROLLO!")]
    public int IdPlayerTesting;
    [Header("Scripts")]
    public PhysicalControlPlayerD1 PhysicPlayerD1;
    public ControllingCameraBehavior CameraCtrl;
    public ShadowPlayer ShadowScript;
    public InteractionInUI IntUI;
    public PlayCharacterSound CharacterSound;
    public PlayPlayerSound PlayerSound;

    [Header("Controles de Partida")]
    public bool InGamePlay;
    public bool InGameOver;

    [Header("Players")]
    public int PlayerID;
    /// <summary>
    /// PlayerPrefs "PlayerSelect" indexes this array, so it must hold at least that many prefabs.
    /// </summary>
    public GameObject[] Players = new GameObject[0];
    public GameObject PlayerActive;
    Transform PlayerActiveTrfrm;
    public Rigidbody RigBodyPlayer;
    public Transform HipsPlayer;
    //UI
    [Header("UI Integrated")]
    public UiManagerGameplay UiManager;
    public UiIntegratedScript UiIntegrated;

    [Header("Player Environment Variables")]
    public bool SpeedUpTestingTime;
    [Space(10)]
    public bool SpeedUpEnabled;
    public int PointsForSpeedUp;
    [Space(10)]
    public bool TrialSpeedFx;
    public bool ChangeOfPath;
    public float SpeedLevel;
    public float[] TestingVelocidades = new float[0];
    /// <summary>
    /// Roles by index, as FixedUpdate uses them: [0] is the current forward speed, [1] the ceiling
    /// it climbs toward, [2] the point where the rate switches, [3] the rate above that point, and
    /// [4] the rate below it, rewritten every step.
    /// </summary>
    public float[] Velocidades = new float[0];
    public GameObject[] TrialsObjs = new GameObject[0];
    public GameObject CoinsFlare;
    public GameObject SpecialFlare;
    //Keyboard var
    private bool TouchUI;
    Touch TouchScreen;
    [Space(10)]
    public float TimeTouchScreen;
    public bool ToTochAction;
    /// <summary>
    /// Counts up in steps of 0.2 while ForApplyTouchAction runs and drops back to 0 afterwards. A
    /// swipe acts only while this is non-zero.
    /// </summary>
    public float CountToTouchAction;
    private float TiempoDisable;

    [Header("Action Events")]
    public UnityEvent WhenCollectingCoins;

    [Header("Side Shift Variables")]
    [Tooltip("Tiempo de latencia para la corrutina de desplazamiento lateral\nEl tiempo de latencia es el tiempo te espera para que el codigo se repita en el \"While\"ignorando la velocidad de los fotogramas")]
    public float TiempoDeLatenciaCor;
    [Tooltip("Tiempo de espera para volver a usar el keyboard para el movieminto")]
    public float TiempoDeLatenciaKeyPress;
    [Tooltip("Velocidad con la que el personaje se desplazara latralmente")]
    public float speedSlideTo;
    public float LevelJumpToTime;

    [Header("Targets Pos")]
    public int LastPos;
    /// <summary>
    /// Lanes are -1 for left, 0 for centre and 1 for right. Only SideShift changes this, and only
    /// after the character arrives.
    /// </summary>
    public int PosActual;
    public Transform TargetC;
    public PlayerPositionIndicatorGizmo TC;
    public Transform TargetL;
    public PlayerPositionIndicatorGizmo TL;
    public Transform TargetR;
    public PlayerPositionIndicatorGizmo TR;
    Vector3 PosC;
    Vector3 PosL;
    Vector3 PosR;
    public float StartPosTime;
    public Vector3 StartPosPlayer;
    [Space(10)]
    public bool SlidingTo_Player;
    public bool slidingToL;
    public bool slidingToR;
    public bool Lats1;
    /// <summary>
    /// When set, these block a move to that side and turn it into an impact. Nothing in this class
    /// sets them.
    /// </summary>
    public bool SideSwipeL;
    public bool SideSwipeR;

    [Header("Audios")]
    public AudioSource SideSwipeAudio;
    public AudioSource SwipeTouchAudio;
    bool PlayingAudioMove;
    int CountMovePlayer;

    [Header("Keyboard var")]
    public bool KeyboardActive;
    public bool KeyboardPress;
    private Vector2 Fp;
    private Vector2 Lp;
    bool UseSoundSlide = true;
    bool UseSoundJump = true;

    Animator PlayerAnim;
    [Header("Anim States")]
    public bool RunAnimActive;
    public bool JumpAnimActive;
    public bool SlideAnimActive;
    public bool JumpToL_AnimActive;
    public bool JumpToR_AnimActive;
    /// <summary>
    /// Flips between 0 and 1, so sideways moves alternate between the "JumpTo" and "JumpTo2"
    /// animations.
    /// </summary>
    int AnimJumpToLevel;
    private void Awake()
    {
        transform.position = new Vector3(0, 0, 0);
        // Returns 0 when the key has never been saved, so the first prefab is the default.
        PlayerID = PlayerPrefs.GetInt("PlayerSelect");
        if (TestingScript == true)
        {
            // Both testing branches leave only the entry at IdPlayerTesting active and make it the
            // player.
            if (IdPlayerTesting == 0)
            {
                PlayerActive = PlayerTesting[IdPlayerTesting];
                foreach (GameObject Item in PlayerTesting) Item.SetActive(Item == PlayerActive);
            }
            else
            {
                int Index = 0;
                foreach (GameObject Item in PlayerTesting)
                {
                    if (Index != IdPlayerTesting)
                    {
                        Item.SetActive(false);
                    }
                    else
                    {
                        Item.SetActive(true);
                        PlayerActive = Item;
                    }
                    Index++;
                }
            }
        }
        else
        {
            // The character is spawned as a child of this object. The forward Translate of this
            // root carries it along, while SideShift moves the child's own x.
            PlayerActive = Instantiate(Players[PlayerID], transform);
        }

        RigBodyPlayer = PlayerActive.GetComponent<Rigidbody>();
        PlayerActiveTrfrm = PlayerActive.transform;

        // Passes the physics component to the lane markers and the UI references to PhysicPlayerD1
        // before any trigger can fire.
        TC.PhysicPlayerD1 = PhysicPlayerD1;
        TL.PhysicPlayerD1 = PhysicPlayerD1;
        TR.PhysicPlayerD1 = PhysicPlayerD1;

        // Takes the first object tagged "HipsPlayer". The scene must contain one, or this line
        // throws.
        HipsPlayer = GameObject.FindGameObjectWithTag("HipsPlayer").transform;
        PlayerAnim = PlayerActive.GetComponent<Animator>();//Playeranim

        PhysicPlayerD1.UiManager = UiManager;
        PhysicPlayerD1.UiIntegrated = UiIntegrated;

        // Replaces the Inspector value with the sound component on the chosen character, which
        // StartInGamePlay later switches on.
        CharacterSound = PlayerActive.GetComponent<PlayCharacterSound>();
    }
    private void FixedUpdate()
    {
        //En Juego
        if (InGamePlay == true)
        {
            // Time.deltaTime inside FixedUpdate returns the fixed step, so at a speed of 10 and a
            // step of 0.02 the root moves 0.2 units per call.
            transform.Translate(Vector3.forward * Time.deltaTime * Velocidades[0], Space.World);
        }
        //ControlTactil
        //SetTouchKey
        if (KeyboardActive == true)
        {

            float HorizontalKey = Input.GetAxisRaw("Horizontal");
            float VerticalKey = Input.GetAxisRaw("Vertical");

            // Only one direction acts per check, in the order left, right, down, up. Each action
            // restarts SideShift so that only one instance runs. SideShift does nothing unless a
            // sideways move set its flags.
            if (HorizontalKey < 0)
            {
                if (KeyboardPress == false)
                {
                    JumpToLeftAction();
                    StopCoroutine("SideShift");
                    StartCoroutine("SideShift");
                    KeyboardPress = true;
                    // Blocks further key actions until FalseKeyboardPress runs
                    // TiempoDeLatenciaKeyPress seconds later, so holding a key repeats at that
                    // rate.
                    Invoke("FalseKeyboardPress", TiempoDeLatenciaKeyPress);
                }
            }
            else if (HorizontalKey > 0)
            {
                if (KeyboardPress == false)
                {
                    JumpToRightAction();
                    StopCoroutine("SideShift");
                    StartCoroutine("SideShift");
                    KeyboardPress = true;
                    Invoke("FalseKeyboardPress", TiempoDeLatenciaKeyPress);
                }
            }
            else if (VerticalKey < 0)
            {
                if (KeyboardPress == false)
                {
                    SlideAction();
                    StopCoroutine("SideShift");
                    StartCoroutine("SideShift");
                    KeyboardPress = true;
                    Invoke("FalseKeyboardPress", TiempoDeLatenciaKeyPress);
                }

            }
            else if (VerticalKey > 0)
            {
                if (KeyboardPress == false)
                {
                    JumpAction();
                    StopCoroutine("SideShift");
                    StartCoroutine("SideShift");
                    KeyboardPress = true;
                    Invoke("FalseKeyboardPress", TiempoDeLatenciaKeyPress);
                }
            }
        }

        
        if (TouchScreen.phase == TouchPhase.Began)
        {
            if (ToTochAction == false)
            {
                foreach (Touch Toque in Input.touches)
                {
                    if (Toque.phase == TouchPhase.Began)
                    {
                        // Every new touch opens a fresh counting window and resets both the start
                        // and end points to the touch position.
                        StartCoroutine("ForApplyTouchAction", true);
                        Fp = Toque.position;
                        Lp = Toque.position;
                    }
                    if (Toque.phase == TouchPhase.Moved)
                    {
                        Lp = Toque.position;
                        
                    }
                    // && binds tighter than ||, so this reads as Ended || (CountToTouchAction >
                    // TimeTouchScreen && InGamePlay). A long enough drag can act before the finger
                    // lifts.
                    if (Toque.phase == TouchPhase.Ended || CountToTouchAction > TimeTouchScreen && InGamePlay == true)
                    {
                        // These differences are start minus current position. A finger moving left
                        // gives a positive Horizontal: from x=500 to x=400 gives 100, which means
                        // move left. A finger moving down gives a positive Vertical, which means
                        // slide.
                        float Horizontal = Fp.x - Lp.x;
                        float Vertical = Fp.y - Lp.y;

                        //Horizontal
                        if (Horizontal > 3 && Horizontal < 800)
                        {
                            // The horizontal difference must be larger than both Vertical and
                            // -Vertical. For Horizontal 100 and Vertical -40, 100 > 40 and 100 >
                            // -40 both hold, so it counts as a left swipe.
                            if (Horizontal > -Vertical && Horizontal > Vertical)
                            {
                                // Requires the counting window to still be open. Acting stops the
                                // window and zeroes the counter, and break ends the loop, so one
                                // swipe gives one action.
                                if (CountToTouchAction != 0)
                                {
                                    JumpToLeftAction();
                                    StopCoroutine("SideShift");
                                    StartCoroutine("SideShift");
                                    StopCoroutine("ForApplyTouchAction");
                                    CountToTouchAction = 0;
                                    break;
                                }
                            }
                        }
                        if (Horizontal < -3 && Horizontal > -800)
                        {
                            if (Horizontal < -Vertical && Horizontal < Vertical)
                            {
                                if (CountToTouchAction != 0)
                                {
                                    JumpToRightAction();
                                    StopCoroutine("SideShift");
                                    StartCoroutine("SideShift");
                                    StopCoroutine("ForApplyTouchAction");
                                    CountToTouchAction = 0;
                                    break;
                                }
                            }
                        }
                        //Vertical
                        if (Vertical > 3 && Vertical < 800)
                        {
                            if (CountToTouchAction != 0)
                            {
                                SlideAction();
                                StopCoroutine("SideShift");
                                StartCoroutine("SideShift");
                                StopCoroutine("ForApplyTouchAction");
                                CountToTouchAction = 0;
                                break;
                            }
                        }
                        if (Vertical < -3 && Vertical > -800)
                        {
                            if (CountToTouchAction != 0)
                            {
                                JumpAction();
                                StopCoroutine("SideShift");
                                StartCoroutine("SideShift");
                                StopCoroutine("ForApplyTouchAction");
                                CountToTouchAction = 0;
                                break;
                            }
                        }
                    }
                }
            }
        }


        if (InGamePlay == true)
        {
            //---------------Aceleracion---------------------------
            //La velocidad principal debe ser menor a la velocidad objetivo
            if (SpeedUpTestingTime == true)
            {
                Velocidades[4] = TestingVelocidades[0];
            }
            else
            {
                Velocidades[4] = 0.2f;
            }
            // Speed grows only while [0] is below [1]. With [0]=10, [2]=15 and [4]=0.2 at a step
            // of 0.02, it gains 0.004 per call. Once above [2] it grows at the rate in [3]. At
            // exactly [2] it does not change.
            if (Velocidades[0] < Velocidades[1])
            {

                if (Velocidades[0] < Velocidades[2])//La velocidad principal debe ser menor a la maxima proximka velocidad
                {
                    Velocidades[0] = Velocidades[0] + Velocidades[4] * Time.deltaTime;
                }
                else if (Velocidades[0] > Velocidades[2])
                {
                    Velocidades[0] = Velocidades[0] + Velocidades[3] * Time.deltaTime;
                }
            }

            //Running Anims-------------
            if (Velocidades[0] > 18)
            {
                PlayerAnim.SetBool("Plus", true);
            }
            else
            {
                PlayerAnim.SetBool("Plus", false);
            }
        }
    }
    //Funciones-------------------------------------
    IEnumerator ForApplyTouchAction(bool Active)
    {
        CountToTouchAction += 0.2f;
        yield return new WaitForSecondsRealtime(0.02f);
        CountToTouchAction += 0.2f;
        yield return new WaitForSecondsRealtime(0.02f);

        CountToTouchAction += 0.2f;
        yield return new WaitForSecondsRealtime(0.02f);
        CountToTouchAction += 0.2f;
        yield return new WaitForSecondsRealtime(0.02f);
        CountToTouchAction += 0.2f;
        yield return new WaitForSecondsRealtime(0.02f);
        CountToTouchAction += 0.2f;
        yield return new WaitForSecondsRealtime(0.02f);

        CountToTouchAction = 0;
    }
    public void AddNewCoin()
    {
        UiIntegrated.AddNewCoin();
    }
    //Temporizador para el secuenciador de teclado(De las busquedas de movimientos touch)
    private void FalseKeyboardPress()
    {       
        KeyboardPress = false;
    }
    //Start/ over actions
    public void StartInGamePlay()
    {
        CharacterSound.IsPlayerSoundActive = true;
        PlayerSound.IsPlayerSoundActive = true;
        CameraCtrl.StartGamePlayCamera();
        InGamePlay = true;
    }
    public void GameOverState()
    {
        // Stopping SideShift first leaves the character wherever it was between lanes. PosActual
        // keeps its last settled value.
        StopCoroutine("SideShift");

        InGamePlay = false;
        InGameOver = true;
        UiIntegrated.GameOverSecuencias();
        UiManager.InGameOverTemp();


    }
    IEnumerator SideShift()
    {
        float Vel = 0;
        // The step is computed once per run from the current frame time. Each loop pass moves at
        // most Vel units along x, then waits TiempoDeLatenciaCor seconds.
        Vel = speedSlideTo * Time.deltaTime;
        while (SlidingTo_Player == true && InGamePlay == true)
        {
            if (PosActual == 0 && slidingToL == true)
            {
                // Only x changes; y and z are copied from the character's current position.
                // MoveTowards lands exactly on the target once it is within one step, and that is
                // when the exact x comparison below succeeds.
                PosL = new Vector3(TargetL.position.x, PlayerActiveTrfrm.position.y, PlayerActiveTrfrm.position.z);
                PlayerActiveTrfrm.position = Vector3.MoveTowards(PlayerActiveTrfrm.position, PosL, Vel);
                yield return new WaitForSeconds(TiempoDeLatenciaCor);
                if (PlayerActiveTrfrm.position.x == TargetL.position.x)
                {
                    SlidingTo_Player = false;
                    PosActual = -1;
                    LastPos = PosActual;
                    slidingToL = false;
                }
            }
            else if (PosActual == 0 && slidingToR == true)
            {
                PosR = new Vector3(TargetR.position.x, PlayerActiveTrfrm.position.y, PlayerActiveTrfrm.position.z);
                PlayerActiveTrfrm.position = Vector3.MoveTowards(PlayerActiveTrfrm.position, PosR, Vel);
                yield return new WaitForSeconds(TiempoDeLatenciaCor);
                if (PlayerActiveTrfrm.position.x == TargetR.position.x)
                {
                    SlidingTo_Player = false;
                    PosActual = 1;
                    LastPos = PosActual;
                    slidingToR = false;
                }
            }
            else if (PosActual == -1 && slidingToR == true)
            {
                PosC = new Vector3(TargetC.position.x, PlayerActiveTrfrm.position.y, PlayerActiveTrfrm.position.z);
                PlayerActiveTrfrm.position = Vector3.MoveTowards(PlayerActiveTrfrm.position, PosC, Vel);
                yield return new WaitForSeconds(TiempoDeLatenciaCor);
                if (PlayerActiveTrfrm.position.x == TargetC.position.x)
                {
                    SlidingTo_Player = false;
                    PosActual = 0;
                    LastPos = PosActual;
                    slidingToR = false;
                }
            }
            else if (PosActual == 1 && slidingToL == true)
            {
                PosC = new Vector3(TargetC.position.x, PlayerActiveTrfrm.position.y, PlayerActiveTrfrm.position.z);
                PlayerActiveTrfrm.position = Vector3.MoveTowards(PlayerActiveTrfrm.position, PosC, Vel);
                yield return new WaitForSeconds(TiempoDeLatenciaCor);
                if (PlayerActiveTrfrm.position.x == TargetC.position.x)
                {
                    SlidingTo_Player = false;
                    PosActual = 0;
                    LastPos = PosActual;
                    slidingToL = false;
                }
            }
            else
            {
                SlidingTo_Player = false;
                slidingToL = false;
                slidingToR = false;
                break;
            }
        }
    }
    //Interacciones con los botones
    private void JumpToLeftAction()
    {
        if (InGamePlay == true)
        {
            if (SideSwipeL == false)
            {
                // From the centre or right lane, this sets the flags that the following SideShift
                // run acts on. From the left edge it only plays an edge animation and does not
                // move.
                if (PosActual == 0 || PosActual == 1)
                {
                    SlidingTo_Player = true;
                    slidingToL = true;
                    JumpToL_AnimActive = false;

                    // The first move plays "JumpTo-L" with the normal dodge sound. The next plays
                    // "JumpTo2-L" with a camera glide and the second sound, then the cycle
                    // repeats.
                    if (AnimJumpToLevel == 0)
                    {
                        PlayerAnim.SetBool("JumpTo-L", true);
                        Invoke("QuitPlayerAnims", 0.1f);
                        PlayerSound.PlayDodgeSlip();
                        AnimJumpToLevel++;
                    }
                    else if (AnimJumpToLevel > 0)
                    {
                        CameraCtrl.AnimGlidingL();
                        PlayerAnim.SetBool("JumpTo2-L", true);
                        Invoke("QuitPlayerAnims", 0.1f);
                        PlayerSound.PlayDodgeSlip2();
                        AnimJumpToLevel--;
                    }
                }
                else if (PosActual == -1)
                {
                    PlayerAnim.SetBool("SlidingEdge-L", true);
                    Invoke("QuitPlayerAnims", 0.1f);
                }
            }
            else if (SideSwipeL == true)
            {
                // With the left side blocked, the character stays in its lane and plays a bump
                // animation. PhysicalControlPlayerD1 then decides 0.25 s later whether this costs
                // a life.
                if (PosActual == 0 || PosActual == 1)
                {
                    PlayerAnim.SetBool("JumpAndShock-L", true);
                    PhysicPlayerD1.SetPlayerImpact();
                    Invoke("QuitPlayerAnims", 0.1f);
                }
                else if (PosActual == -1)
                {
                    PlayerAnim.SetBool("SlidingEdge-L", true);
                    Invoke("QuitPlayerAnims", 0.1f);
                }
            }
        }
    }
    private void LevelAnimSequencesJumpTo()
    {
        // Resets the alternation so that the next sideways move uses the first animation variant.
        AnimJumpToLevel = 0;
    }
    /// <summary>
    /// Mirror of JumpToLeftAction, with lane 1 as the edge.
    /// </summary>
    private void JumpToRightAction()
    {
        if (InGamePlay == true)
        {
            if (SideSwipeR == false)
            {
                if (PosActual == 0 || PosActual == -1)
                {
                    SlidingTo_Player = true;
                    slidingToR = true;
                    JumpToR_AnimActive = false;

                    if (AnimJumpToLevel == 0)
                    {
                        PlayerAnim.SetBool("JumpTo-R", true);
                        Invoke("QuitPlayerAnims", 0.1f);
                        PlayerSound.PlayDodgeSlip();
                        AnimJumpToLevel++;
                    }
                    else if (AnimJumpToLevel > 0)
                    {
                        CameraCtrl.AnimGlidingR();
                        PlayerAnim.SetBool("JumpTo2-R", true);
                        Invoke("QuitPlayerAnims", 0.1f);
                        PlayerSound.PlayDodgeSlip2();
                        AnimJumpToLevel--;
                    }
                }
                else if (PosActual == 1)
                {
                    PlayerAnim.SetBool("SlidingEdge-R", true);
                    Invoke("QuitPlayerAnims", 0.1f);
                }
            }
            else if (SideSwipeR == true)
            {
                if (PosActual == 0 || PosActual == -1)
                {
                    PlayerAnim.SetBool("JumpAndShock-R", true);
                    PhysicPlayerD1.SetPlayerImpact();
                    Invoke("QuitPlayerAnims", 0.1f);
                }
                else if (PosActual == 1)
                {
                    PlayerAnim.SetBool("SlidingEdge-R", true);
                    Invoke("QuitPlayerAnims", 0.1f);
                }
            }
        }        
    }
    private void SlideAction()
    {
        if (InGamePlay == true)
        {
            SlideAnimActive = false;            
            PlayerAnim.SetBool("Slide", true);
            Invoke("QuitPlayerAnims", 0.1f);
            // The sound gate closes for 0.6 s in total. The sound plays only if, 0.2 s later,
            // PhysicalControlPlayerD1 sees the Animator in a slide state, so a slide the Animator
            // ignored makes no sound.
            if (UseSoundSlide == true)
            {
                UseSoundSlide = false;
                StartCoroutine("RestoreSlideSoundAction");
            }
        }
    }
    IEnumerator RestoreSlideSoundAction()
    {
        yield return new WaitForSeconds(0.2f);
        if (PhysicPlayerD1.SlideAnimActive == true)
        {
            PlayerSound.PlayDodgeDownSlip();
        }
        yield return new WaitForSeconds(0.4f);
        UseSoundSlide = true;
    }
    private void JumpAction()
    {
        if (InGamePlay == true)
        {
            JumpAnimActive = false;
            PlayerAnim.SetBool("Jump", true);
            Invoke("QuitPlayerAnims", 0.1f);

            // Same gating as the slide, except the gate stays closed for 0.8 s in total and the
            // check uses the jump state.
            if (UseSoundJump == true)
            {
                UseSoundJump = false;
                StartCoroutine("RestoreJumpSoundAction");
            }
        }
    }
    IEnumerator RestoreJumpSoundAction()
    {
        yield return new WaitForSeconds(0.2f);
        if (PhysicPlayerD1.JumpAnimActive == true)
        {
            PlayerSound.PlayDodgeUpSlip();
        }
        yield return new WaitForSeconds(0.6f);
        UseSoundJump = true;
    }
    /// <summary>
    /// Every action bool is cleared together, so each SetBool(true) works as a 0.1 s pulse. An
    /// earlier pending Invoke can cut a newer pulse short.
    /// </summary>
    private void QuitPlayerAnims()
    {
        PlayerAnim.SetBool("Slide", false);
        PlayerAnim.SetBool("Jump", false);
        PlayerAnim.SetBool("JumpTo-L", false);
        PlayerAnim.SetBool("JumpTo2-L", false);
        PlayerAnim.SetBool("SlidingEdge-L", false);
        PlayerAnim.SetBool("JumpAndShock-L", false);
        PlayerAnim.SetBool("JumpTo-R", false);
        PlayerAnim.SetBool("JumpTo2-R", false);
        PlayerAnim.SetBool("SlidingEdge-R", false);
        PlayerAnim.SetBool("JumpAndShock-R", false);
    }   
}
