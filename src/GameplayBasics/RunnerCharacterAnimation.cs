/*
 * Drives the runner's Animator from gameplay calls: each action method sets a trigger, bool or int
 * whose name comes from animParam, and GameOver picks one of several end animations.
 * SetAnimationData must run first, because it hashes the Animator state paths and starts two
 * endless coroutines. One sets the AnimActive flags from layer 0's current state each frame, and
 * the other samples the lateral-move counter each second. That counter, fed by
 * Set_RecentLateralMovement, decides which empty-life fall plays. The run-speed ramp reads speed
 * settings through the RunnerCtrl reference and pauses while StateGameOver is set.
 */
using UnityEngine;
using System.Collections;

namespace GameplayBasics {

    public class RunnerCharacterAnimation : MonoBehaviour
    {

        [Header("Data and Components")]
        public RunnerCharacterAudio Audio;
        /// <summary>
        /// Set only through the RunnerCtrl property; the speed properties and InvokeShootingEvent
        /// read it, so it must be assigned before SpeedRun_1 or a shooting animation event.
        /// </summary>
        RunnerCharacterControl runnerCtrl;

        [Header("Aspects of the Character")]
        public AspectsCharacter Aspects;
        public ValuesCharacterSpeeds Speeds;

        [Header("Animator and Parameters")]
        public Animator Anim;
        public CharacterAnimationParameters animParam;

        [Header("Objects")]
        public ImportantBones bones;



        //Referencia externa
        public RunnerCharacterControl RunnerCtrl {
            set
            {
               runnerCtrl = value;
            }
        }
        //Referencias internas
        Animator PlayerAnim;
        // Animator States
        int RunAnimState, RunPlusAnimState, JumpAnimState, JumpPlusAnimState, SlideAnimState, SlidePlusAnimState,
            JumpToL_AnimState, JumptoR_AnimState,JumpToL2_AnimState, JumptoR2_AnimState;
        /// <summary>
        /// Full-path hashes filled in by SetAnimationData; until then they are all 0.
        /// </summary>
        int  SlideJump_L_AnimState, SlideJump_R_AnimState;


        //IsActive internals ANIMS
        private bool runAnimActive, jumpAnimActive, slideAnimActive, jumpToL_AnimActive, jumpToR_AnimActive, slideJump_AnimActive, aboveJump;

        //Recent LateralMovement Control
        private int recentLatMove_Cant = 0;
        /// <summary>
        /// True when the counter rose during the last one-second sample of _RecentLateralMovement.
        /// </summary>
        private bool Is_RecentLatMove = false;
        private MoveDir _RecentLatMove;
        private bool reverseDirection;
        //RunSpeed inspect
        private bool IncreasingRun1 = false;

        public bool RunAnimActive {get {return runAnimActive;}}
        public bool JumpAnimActive { get { return jumpAnimActive;} }
        public bool SlideAnimActive { get { return slideAnimActive; } }
        public bool JumpToL_AnimActive { get { return jumpToL_AnimActive; } }
        public bool JumpToR_AnimActive { get { return jumpToR_AnimActive; } }
        public bool SlideJump_AnimActive { get { return slideJump_AnimActive; } }
        public bool AboveJump { get { return aboveJump; } }

        //Cantidad constatante de movimientos Laterales Realizados
        public int Recent_LatMove_Cant
        {
            get { return recentLatMove_Cant; }
            set { recentLatMove_Cant = value; }
        }

        //StateGameOver
        bool StateGameOver;


        /// <summary>
        /// Stops a running _SpeedRun_1 by the same name it was started with, so the ramp stops
        /// writing SpeedRun_1 once the speed-up bool changes.
        /// </summary>
        public void SetSpeedUp(bool state)
        {
            if(IncreasingRun1)
            {
                StopCoroutine("_SpeedRun_1");
                IncreasingRun1 = false;
            }
            Anim.SetBool(animParam.SpeedUp, state);
        }

        public void SetKeepPlaying()
        {
            Anim.SetTrigger(animParam.KeepPlaying);
            // Clearing the flag lets a paused _SpeedRun_1 resume its ramp.
            StateGameOver = false;
           
        }


        //VALORES GENERALES PARA CADA MOVIMIENTO

        //Jump and JumpDown
        public void Jump()
        {
            // Stays true until GoingDownFromJump clears it; read from outside through AboveJump.
            aboveJump = true;
            Anim.SetTrigger(animParam.Jump);
        }

        //Slide
        public void Slide()
        {
            Anim.SetTrigger(animParam.Slide);
        }

        //Lat Jump
        public void LatJump(MoveDir dir)
        {
            if (dir == MoveDir.Left)
            {
                Anim.SetTrigger(animParam.LatJump_L);
            }
            if (dir == MoveDir.Right)
            {
                Anim.SetTrigger(animParam.LatJump_R);
            }
        }
        //Fast Lat Jump
        public void FastLatJump(MoveDir dir)
        {
            if (dir == MoveDir.Left)
            {
                Anim.SetTrigger(animParam.FastLatJump_L);
            }
            if (dir == MoveDir.Right)
            {
                Anim.SetTrigger(animParam.FastLatJump_R);
            }
        }


        //BlastAttack
        public void BlastAttack()
        {
            Anim.SetTrigger(animParam.BlastAttack);
        }

        public void SlideJump(MoveDir dir)
        {
            if (dir == MoveDir.Left)
            {
                Anim.SetTrigger(animParam.SlideJump_L);
            }
            if (dir == MoveDir.Right)
            {
                Anim.SetTrigger(animParam.SlideJump_R);
            }
        }

        public void JumpShock(MoveDir dir)
        {
            if (dir == MoveDir.Left)
            {
                Anim.SetTrigger(animParam.JumpShock_L);
            }
            if (dir == MoveDir.Right)
            {
                Anim.SetTrigger(animParam.JumpShock_R);
            }
        }

        public void GoingDownFromJump()
        {
            aboveJump = false;
        }


        //GameOver Animations
        public void GameOver(TypesGameOver GO)
        {
            // Each case is a separate if, so a call sets only the trigger that matches GO, while
            // EmptyLife runs the directional coroutine instead. StateGameOver is set for every
            // type.
            if (GO == TypesGameOver.RunFront)
            {
                Anim.SetTrigger(animParam.GameOver_RunFront);
            }
            if (GO == TypesGameOver.TripOver)
            {
                Anim.SetTrigger(animParam.GameOver_TripOver);
            }
            if (GO == TypesGameOver.TripHigh)
            {
                Anim.SetTrigger(animParam.GameOver_TripHigh);
            }
            if (GO == TypesGameOver.Jump)
            {
                Anim.SetTrigger(animParam.GameOverJump);
            }
            if (GO == TypesGameOver.EmptyLife)
            {
                GameOver_EmptyLife();
            }

            //Set flag
            StateGameOver = true;
        }

        //Lateral Movement history
        public void Set_RecentLateralMovement(MoveDir dir, bool R_Dir)
        {
            // Only counts and remembers the latest direction; _RecentLateralMovement turns the
            // count into Is_RecentLatMove once per second.
            Recent_LatMove_Cant++;
            reverseDirection = R_Dir;
            _RecentLatMove = dir;

          }

        public void GameOver_EmptyLife()
        {
            StartCoroutine("_GameOver_EmptyLife");
        }

        /// <summary>
        /// Picks fall variant 1 or 2 from the last lateral move: Left maps to 1 and Right to 2,
        /// swapped when reverseDirection is set, e.g. Right with reverse gives 1. With no recent
        /// move, Random.Range(1,3) on ints returns 1 or 2, because the upper bound is exclusive.
        /// </summary>
        IEnumerator _GameOver_EmptyLife()
        {
            int _value=0;
	        Anim.SetBool(animParam.GameOver_EmptyLifeActive,true);

            if (Is_RecentLatMove==true)
            {
                if (_RecentLatMove==MoveDir.Left)// Izq
                {
                    if (reverseDirection==false)
                    {
                        _value=1;
                        Anim.SetInteger(animParam.GameOver_EmptyLife,_value);
                    }
                    else
                    {
                        _value=2;
                        Anim.SetInteger(animParam.GameOver_EmptyLife,_value);
                    }
                }
                else
                    if (_RecentLatMove == MoveDir.Right)// Der
                    {
                        if (reverseDirection==false)
                        {
                            _value=2;
                            Anim.SetInteger(animParam.GameOver_EmptyLife,_value);
                        }
                        else
                        {
                            _value=1;
                            Anim.SetInteger(animParam.GameOver_EmptyLife,_value);
                        }
                    }
	        
	        }
	        else
	        {
		        _value= UnityEngine.Random.Range(1,3);
		        Anim.SetInteger(animParam.GameOver_EmptyLife,_value);
	        }

	        // Holding the integer for one frame lets the Animator read it before it is reset to 0,
	        // so the fall transition fires once.
	        yield return null;

	        Anim.SetInteger(animParam.GameOver_EmptyLife,0);

	        //Set flag
            StateGameOver = true;

            // The Active bool stays true for one more second before it is cleared.
            yield return new WaitForSeconds(1f);

	        Anim.SetBool(animParam.GameOver_EmptyLifeActive,false);
        }

        /// <summary>
        /// Compares the counter with its value one second earlier. Example: three moves since the
        /// last sample give counter 3 &gt; LastCant 0, so Is_RecentLatMove is true; no moves in the
        /// next second make it false. Above 10 the counter resets to 0 and LastCant follows, so the
        /// next move counts as recent again.
        /// </summary>
        IEnumerator _RecentLateralMovement()
        {
            int LastCant=0; //reset dir

	        for(;;)
	        {
		        if(Recent_LatMove_Cant>LastCant)
		        {
                    Is_RecentLatMove=true;
		        }
		        else
		        {
                    Is_RecentLatMove=false;
		        }

		        if(Recent_LatMove_Cant>10)
		        {
		            Recent_LatMove_Cant=0;
		        }

		        LastCant=Recent_LatMove_Cant;

                yield return new WaitForSeconds(1f);
	        }
        }

        /// <summary>
        /// These read runnerCtrl.speeds, not the local Speeds field.
        /// </summary>
        float baseSpeed { get { return runnerCtrl.speeds.BaseSpeed; } }
        float StateSpeed { get { return runnerCtrl.speeds.StateSpeedUp; } }
        float MinSpeed { get { return runnerCtrl.speeds.InitialVelocity; } }
        float SlowIncrease { get { return runnerCtrl.speeds.SlowIncrease; } }

        

        public void SpeedRun_1()
        {
            StartCoroutine("_SpeedRun_1");
        }
        //RunAnimation speed


        float Run_Speed, Run_MaxSpeed;
        /// <summary>
        /// Ramps the SpeedRun_1 float from 1 to 1.2 at a rate scaled by the speed range. Example:
        /// StateSpeedUp 20, InitialVelocity 10 and SlowIncrease 0.5 give Range 10 and Increase
        /// 0.075 per second, so the ramp takes about 2.7 s. While StateGameOver is set it polls
        /// every 0.2 s without advancing.
        /// </summary>
        IEnumerator _SpeedRun_1()
        {
            // Lets SetSpeedUp know a ramp is running so it can stop it.
            IncreasingRun1 = true;
            float Range = StateSpeed - MinSpeed;
            float Increase = (SlowIncrease / Range)*1.5f; //incremento en x medida por el tempo
	        Run_Speed=1;
	        Run_MaxSpeed=1.2f;

            Anim.SetFloat(animParam.SpeedRun_1, Run_Speed);
	        while(Run_Speed<Run_MaxSpeed)
	        {
		        if(!StateGameOver)
		        {
			        Run_Speed+=Increase*Time.deltaTime;
                    Anim.SetFloat(animParam.SpeedRun_1, Run_Speed);

                    yield return null;
		        }
		        else
		        {
                    yield return new WaitForSeconds(0.2f);
		        }
		        
	        }


            IncreasingRun1 = false;
        }



        //Llamado desde la animacion de disparo
        public void InvokeShootingEvent()
        {
            // Relays an animation event to the controller's ShootingEvent, so RunnerCtrl must be
            // assigned before it fires.
            runnerCtrl.ShootingEvent.Invoke();
        }
        public void PlayShooting()
        {
            // Uses the same trigger as BlastAttack.
            Anim.SetTrigger(animParam.BlastAttack);
        }


        //Assign AnimationParameters
        public void SetAnimationData()
        {
            // Each string must match the Animator's full state path exactly, or the matching flag
            // in _CheckActiveAnimations never turns true.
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
            
		    SlideJump_L_AnimState = Animator.StringToHash("Base Layer.Sliding Edge L");
		    SlideJump_R_AnimState = Animator.StringToHash("Base Layer.Sliding Edge R");

            // Both loops are started by name and never end on their own; calling SetAnimationData
            // again starts second copies.
            StartCoroutine("_CheckActiveAnimations");
	        StartCoroutine("_RecentLateralMovement");

        }

        IEnumerator _CheckActiveAnimations()
        {
	        for(;;)
	        {
		        // Each flag covers a pair of states, e.g. Run 1 or Run 2, and is read from layer 0
		        // once per frame.
		        if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == RunAnimState || Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == RunPlusAnimState)
		        {
                    runAnimActive = true;
		        }
		        else
		        {
                    runAnimActive = false;
		        }
		
		        if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpAnimState || Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpPlusAnimState)
		        {
                    jumpAnimActive = true;
		        }
		        else
		        {
                    jumpAnimActive = false;
		        }

                if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == SlideAnimState || Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == SlidePlusAnimState)
		        {
                    slideAnimActive = true;
		        }
		        else
		        {
                    slideAnimActive = false;
		        }

                if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpToL_AnimState || Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumpToL2_AnimState)
		        {
                    jumpToL_AnimActive = true;
		        }
		        else
		        {
                    jumpToL_AnimActive = false;
		        }

                if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumptoR_AnimState || Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == JumptoR2_AnimState)
		        {
                    jumpToR_AnimActive = true;
		        }
		        else
		        {
                    jumpToR_AnimActive = false;
		        }

                if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == SlideJump_L_AnimState || Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == SlideJump_R_AnimState)
		        {
                    slideJump_AnimActive = true;
		        }
		        else
		        {
                    slideJump_AnimActive = false;
		        }
		
	    
	            yield return null;
	        }
        }

    }


    /// <summary>
    /// Transform references to key bones, grouped by side for the inspector.
    /// </summary>
    [System.Serializable]
    public class ImportantBones
    {
        [Header("Important Bones")]
        public Transform hips;
        [Space]
        public Transform shoulderL;
        public Transform upperarmL;
        public Transform forearmL;
        public Transform handL;
        public Transform footL;
        [Space]
        public Transform shoulderR;
        public Transform upperarmR;
        public Transform forearmR;
        public Transform handR;
        public Transform footR;

    }

    /// <summary>
    /// Animator parameter names passed as-is to the Set calls; each must match a parameter in the
    /// controller, e.g. GameOver_EmptyLife names an int and GameOver_EmptyLifeActive a bool.
    /// </summary>
    [System.Serializable]
    public class CharacterAnimationParameters
    {
        [Header("Parameters Animation States")]
        public string SpeedUp;
        public string SpeedRun_1;
        [Space]
        public string Jump;
        public string Slide;
        public string LatJump_R;
        public string LatJump_L;
        public string FastLatJump_R;
        public string FastLatJump_L;
        public string JumpDown;
        public string BlastAttack;
        public string SlideJump_R;
        public string SlideJump_L;
        public string JumpShock_R;
        public string JumpShock_L;
        [Space]
        public string GameOver_RunFront;
        public string GameOver_TripOver;
        public string GameOver_TripHigh;
        public string GameOverJump;
        public string GameOver_EmptyLifeActive;
        public string GameOver_EmptyLife;
        [Space]
        public string KeepPlaying;
    }

    /// <summary>
    /// Damage amounts with inspector ranges of 0.02–0.1 for soft, 0.1–0.3 for medium and 0.3–0.6
    /// for strong; code can only read them.
    /// </summary>
    [System.Serializable]
    public class AspectsCharacter
    {
        [Header("Life Damage")]
        [SerializeField]
        [Tooltip("Daño Minimo del Personaje")]
        [Range(0.02f, 0.1f)]
        private float softDamage;
        [SerializeField]
        [Tooltip("Daño Minimo del Personaje")]
        [Range(0.1f, 0.3f)]
        private float mediumDamage;
        [SerializeField]
        [Tooltip("Daño Minimo del Personaje")]
        [Range(0.3f, 0.6f)]
        private float strongDamage;

        public float SoftDamage { get { return softDamage; } }
        public float MediumDamage { get { return mediumDamage; } }
        public float StrongDamage { get { return strongDamage; } }
    }

    /// <summary>
    /// Speed tuning values, edited in the inspector and read-only to code; the run ramp takes
    /// StateSpeedUp, InitialVelocity and SlowIncrease from runnerCtrl.speeds.
    /// </summary>
    [System.Serializable]
    public class ValuesCharacterSpeeds
    {
        [Header("Speeds")]
        [SerializeField]
        [Range(0f, 60f)]
        private float initialVelocity;
        [SerializeField]
        [Range(0f, 60f)]
        private float maxSpeed;
        [SerializeField]
        [Range(0f, 60f)]
        private float stateSpeedUp;
        [Space]
        [SerializeField]
        [Tooltip("Velocidad de desplazamiento lateral del personaje")]
        [Range(0f, 50f)]
        private float travelSpeed;

        [Header("Increases in Base Speed")]
        [SerializeField]
        [Range(0f, 1f)]
        private float slowIncrease;
        [SerializeField]
        [Range(0f, 1f)]
        private float rapidIncrease;


        public float InitialVelocity { get { return initialVelocity; } }
        public float MaxSpeed { get { return maxSpeed; } }
        public float StateSpeedUp { get { return stateSpeedUp; } }

        public float TravelSpeed { get { return travelSpeed; } }

        public float SlowIncrease { get { return slowIncrease; } }
        public float RapidIncrease { get { return rapidIncrease; } }

    }
}
