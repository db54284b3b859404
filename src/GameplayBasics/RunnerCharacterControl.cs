using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GameplayBasics
{
	/// <summary>
	/// Parámetros para definir la posición determinada del personaje
	/// </summary>
	[System.Serializable]
	public class PlayableCharacter
	{
		[Header("Active Character")]
		public GameObject Current;
		public Transform ObjectPos;        
		public CharacterTrails trails;	

		[Space]
		public Transform DefaultPos;
	}

	/// <summary>
	/// Parámetros para definir el estado y la asignación de fx de ruedas
	/// </summary>
	[System.Serializable]
	public class CharacterTrails
	{
		[Header("Character Trails")]
		[SerializeField] private Transform hand_L;
        [SerializeField] private Transform hand_R;
        [SerializeField] private Transform foot_L; 
		[SerializeField] private Transform foot_R;

		public void SetTrails(Transform AL, Transform AR, Transform BL, Transform BR)
		{
			hand_L.SetParent(AL);
            hand_R.SetParent(AR);

            foot_L.SetParent(BL);
			foot_R.SetParent(BR);

            hand_L.position = AL.position; 
            hand_R.position = AR.position;

            foot_L.position = BL.position; 
			foot_R.position = BR.position;

			Active(false);
        }

        public void Active(bool state)
        {
            hand_L.gameObject.SetActive(state);            
            hand_R.gameObject.SetActive(state);

            foot_L.gameObject.SetActive(state); 
            foot_R.gameObject.SetActive(state);
        }
	}

	/// <summary>
	/// Parámetros para estabarecer las posiciones del personaje
	/// </summary>
	[System.Serializable]
	public class PositionCharacter
	{
		[Header("Actual Position")]
		[Range(-1,1)]
		public int Current = 0;

        [Tooltip ("Velocidad de desplazamiento lateral del personaje")]
        [Range (0f, 50f)]
        public float travelSpeed;

		[Header("Horizontal Positions")]
		[SerializeField][Range(-1,1)] private int left;
		[SerializeField][Range(-1,1)] private int center = 0;
		[SerializeField][Range(-1,1)] private int right;

		[Header("Elements Positions")]
		public Transform LeftPos;
		public LaneDetector LeftDetect;	[Space]
		public Transform CenterPos;
		public LaneDetector CenterDetect;	[Space]
		public Transform RightPos;
		public LaneDetector RightDetect;

		public int Left { get { return left; } }
		public int Center { get { return center; } }
		public int Right { get { return right; } }

		[Header("Fast Side Jump")]
		[Range(0,5)][SerializeField] private float sideJumpTimer;
		public float SJTimer;

		/// <summary>
		/// Timer que evalúa la capacidad actual del personaje para realizar un salto lateral.
		/// </summary> 
        public float SideJumpTimer { get { return sideJumpTimer; } }

		/// <summary>
		/// Checks the move to lane.
		/// </summary>
		/// <returns><c>true</c>, if move to lane was checked, <c>false</c> otherwise.</returns>
		/// <param name="dir">Dir.</param>
		public bool CheckMoveToLane(MoveDir dir)
		{ 
			if (Current == 0) 
			{
				if(dir == MoveDir.Left && LeftDetect.state == DetectorStatus.obstructed)
				{
					return true; 
				}
				else if(dir == MoveDir.Right && RightDetect.state == DetectorStatus.obstructed)
				{
					return true;
				} 
			}
			if(Current == 1 && dir == MoveDir.Left && CenterDetect.state == DetectorStatus.obstructed)
			{
				return true;
			}
			if(Current == -1 && dir == MoveDir.Right && CenterDetect.state == DetectorStatus.obstructed)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Parámetros que definen el comportamiento lineal frente a la velocidad del personaje.
	/// </summary>
	[System.Serializable]
	public class CharacterSpeeds
	{
		[Header("Speeds")]
		[Range(0,60)] public float BaseSpeed;	[Space]
		[Range(0,60)] public float InitialVelocity = 0;	
		[Range(0,60)] public float MaxSpeed; 	[Space]
		public bool UseSpeedUp = false;				
		[Range(0,60)] public float StateSpeedUp;

		[Header("Increases in Base Speed")]
		[Range(0,1)] public float SlowIncrease;	
		[Range(0,1)] public float RapidIncrease;	
		[Range(0,1)] public float Deceleration;	

		[Tooltip("Cantidad que debe reducir la velocidad del personaje cuando choca con algun objeto de forma lateral.")]
		[Range(0,5)] public float ReduceTo;
	}

	/// <summary>
    /// 
    /// Controlador para los comportamientos de desplazamiento y animaciones del personaje
    /// dentro del Runner
    /// Construido bajo el modelo clasico de la programacion de videojuegos infinite runner
    /// </summary>
    public class RunnerCharacterControl : MonoBehaviour 
    {
		[Header("Data and Components")]
        /// <summary>
        /// Componente con información salubre del personaje
        /// </summary>
		public CharacterDataControl characterData;	
		/// <summary>
        /// Componente controlador de físicas del personaje 
        /// </summary>
        public RunnerCharacterPhysics Physics;
		/// <summary>
        /// Controlador de las animaciones del personaje actualmente activo
        /// </summary>
        [HideInInspector] public RunnerCharacterAnimation Anim;
        /// <summary>
        /// Arreglo de cámaras tipo Runner
        /// </summary>
        public ControllingCameraBehavior cameraCtrl; 
		/// <summary>
        /// Componente que otorga la posiblidad de dar la sensación de pasarelas y centros activos del pasillo
        /// </summary>
		public ShadowPlayer shadowScript;	[Space]
		/// <summary>
        /// Controlador de los spawn del Runner
        /// </summary>
        public GroupSpacesController groupSpacesCtrl;
        /// <summary>
        /// Parámetros de nivel y velocidad del entorno
        /// </summary>	
		public LevelEnvironmentSettings levelSettings;


		[Header("Controller Objects")]
        public Transform ControllerPosition;  
		public PlayableCharacter character;

		#region Speeds and Displacements
		
		[Header("Displacement")]
		/// <summary>
		/// Está el personaje en movimiento?
		/// </summary>
		public bool MovingCharacter;
		/// <summary>
		/// Parámetros de posicionamiento determinado del personaje
		/// </summary>
		public PositionCharacter Pos;
		/// <summary>
		/// Parámetros de velocidadad reglada del personaje
		/// </summary>
		public CharacterSpeeds speeds;	
		#endregion

		#region Events
		[Space]
		public UnityEvent ShootingEvent;
        public UnityEvent OnRestoreGameplay;
        #endregion

        /// <summary>
		/// Iniciar los controles
		/// </summary>
		public void StartGameplayProcess()
		{
			LinearMovement();
			Anim.Audio.CharacterSound = true;
            cameraCtrl.StartGamePlayCamera();
		}

        /// <summary>
        /// Adguiere los parámetros iniciales del personaje desde los datos que este posee.
        /// Los parámetros iniciales como la velocidad, las etiquetas de salud etc,
        /// son tomados desde el personaje actual. 
        /// Su modificación y cambio debe obedece a este componente (RunnerCharacterAnimation) 
        /// del personaje activo
        /// </summary>
        /// <param name="Current">Objeto tipo RunnerCharacterAnimation relacionado al personaje activo</param>
        public void SetCharacter(GameObject Current)
        {
            if(Current.GetComponent<RunnerCharacterAnimation>())
			{
				character.Current = Current;

                Anim = Current.GetComponent<RunnerCharacterAnimation>();
                Physics.Anim = Anim;
                Anim.RunnerCtrl = this; 
				Anim.SetAnimationData();

                characterData.SoftLifeDamage = Anim.Aspects.SoftDamage;
                characterData.MediumLifeDamage = Anim.Aspects.MediumDamage;
                characterData.StrongLifeDamage = Anim.Aspects.StrongDamage;

                speeds.InitialVelocity = Anim.Speeds.InitialVelocity;
				if(Anim.Speeds.MaxSpeed > levelSettings.MaxSpeedLevel())
				{
					speeds.MaxSpeed = levelSettings.MaxSpeedLevel();
				}
				else
				{
					speeds.MaxSpeed = Anim.Speeds.MaxSpeed;
				}
				 
                speeds.SlowIncrease = Anim.Speeds.SlowIncrease;
                speeds.RapidIncrease = Anim.Speeds.RapidIncrease;
                speeds.StateSpeedUp = Anim.Speeds.StateSpeedUp;
				Pos.travelSpeed = Anim.Speeds.TravelSpeed;
				 
				character.Current.transform.SetParent(Physics.transform);
				character.trails.SetTrails(Anim.bones.handL, Anim.bones.handR, Anim.bones.footL, Anim.bones.footR);
                character.Current.transform.position = character.DefaultPos.position;

				shadowScript.SetHips(Anim.bones.hips);
            }
            else
            {
                Debug.LogError("El controlador 'RunnerCharacterAnimation' no se encuentra en el objeto del personaje.");
            }
        }

        /// <summary>
        /// Accion de salto del personaje.
        /// </summary>
        public void Up_Action()
        {
            if (!CheckPause())
            {
                JumpAction();
            }
        }

        /// <summary>
        /// Dispara la animacion de salto lateral izquierdo del personaje,
        /// al tiempo que desplaza al personaje de lado izquierdo 
        /// siempre que la casilla objetivo se encuentre desocupada.
        /// </summary>
        public void Left_Action()
        {
            if (MovingCharacter)
            {
                if (!CheckPause())
                {
                    JumpLeftAction();
					if(Pos.CheckMoveToLane(MoveDir.Left) == false)
					{
						MovingLaterally(MoveDir.Left);
					}
                }
            }
        }

        /// <summary>
        /// Dispara la animacion de salto lateral derecho del personaje,
        /// al tiempo que desplaza al personaje de lado derecho 
        /// siempre que la casilla objetivo se encuentre desocupada.
        /// </summary>
        public void Right_Action()
        {
            if (MovingCharacter)
            {
                if (!CheckPause())
                {
                    JumpRightAction();
					if(Pos.CheckMoveToLane(MoveDir.Right) == false)
					{
						MovingLaterally(MoveDir.Right);
					}
                }
            }
        }

        /// <summary>
        /// Accion de patinazo del personaje.
        /// </summary>
        public void Down_Action()
        {
            if (!CheckPause())
            {
                SlideAction();
            }
        }

        /// <summary>
        /// Play the shooting.
        /// </summary>
        public void PlayShooting()
        {
            Anim.PlayShooting();
        }

        /// <summary>
        /// Verifica si la accion se hace cuando el juego está en pausa
        /// </summary>
        /// <returns></returns>
        bool CheckPause()
        {
            if(Time.deltaTime == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Realiza la animación de salto del personaje
        /// </summary>
        public void JumpAction()
        {
            Anim.Jump();
        }

        /// <summary>
        /// Realiza la animación de patineton
        /// </summary>
        public void SlideAction()
        {
            Anim.GoingDownFromJump();
            Anim.Slide();
			LateralAnimationConsistency();
        }

        /// <summary>
        /// Realiza la animación de salto rapido hacia la izquierda
        /// </summary>
        public void JumpLeftAction()
        {
			LatJumpAction(Pos.Left, MoveDir.Left); 
        }

        /// <summary>
        /// Realiza la animación de salto rapido hacia la derecha
        /// </summary>
        public void JumpRightAction()
        {
			LatJumpAction(Pos.Right, MoveDir.Right);
		}

        /// <summary>
        /// Realiza la animación de salto lateral
        /// </summary>
        public void LatJumpAction(int posDir, MoveDir moveDir)
        {
            if (Pos.Current != posDir)
            {
				if(Pos.CheckMoveToLane(moveDir) == true)
				{
					Anim.Set_RecentLateralMovement(moveDir, true);
					Anim.JumpShock(moveDir); // Palizo-> colisión
					Physics.DecreaseLife(LifeDamage.Medium);

					cameraCtrl.SetShockGliding(moveDir);
				}
				else
				{
					if(LatAnimConsistency == false)
					{
						Anim.Set_RecentLateralMovement(moveDir, false);
						if (CheckFastSideJump())
						{
							Anim.FastLatJump(moveDir); // Jump hacia un lado
							
							if(moveDir == MoveDir.Left)
							{
								cameraCtrl.AnimGlidingR();
							}
							if(moveDir == MoveDir.Right)
							{
								cameraCtrl.AnimGlidingL();
							}
						}
						else
						{  
							if(Anim.SlideAnimActive == false)
							{
								Anim.LatJump(moveDir); // Salto lateral hacia el carril contiguo.
								StartCoroutine("_CheckSideJump");

								if(moveDir == MoveDir.Left)
								{
									cameraCtrl.AnimSmallGlidingR();
								}
								if(moveDir == MoveDir.Right) 
								{
									cameraCtrl.AnimSmallGlidingL();
								}
							}
						}
						LateralAnimationConsistency();
					}
				}
            }
            else
            {
                Anim.SlideJump(moveDir); // Patinaje desde el carril del borde hacia afuera.
				if(moveDir == MoveDir.Left)
				{
					cameraCtrl.AnimSmallGlidingR();
				} 
				if(moveDir == MoveDir.Right) 
				{
					cameraCtrl.AnimSmallGlidingL();
				}
            }
        }


		/// <summary>
		/// Control para intervalo de movimiento en la animación de Salto Lateral (Evita que se ejecuten funciones
		/// de forma consecutiva).
		/// </summary>
		public void LateralAnimationConsistency()
		{
			StartCoroutine("_LateralAnimationConsistency");
		}

        bool LatAnimConsistency;
        IEnumerator _LateralAnimationConsistency()
		{
			LatAnimConsistency = true; 
			yield return new WaitForSeconds(0.4f);
			LatAnimConsistency = false;
		}


		/// <summary>
		/// Timer que evalúa la ejecución de un segundo salto lateral en espacio mínimo
		/// </summary>
		/// <returns></returns>
		public bool CheckFastSideJump()
		{ 
			if(Pos.SJTimer <= 0)
			{
				return false;
			} 
			else
			{ 
				Pos.SJTimer = Pos.SideJumpTimer;  
				return true;
			}  
		} 

		/// <summary>
		/// Corrutina, evalúa el estado, direccion a la que se desplaza y los resultados a retornar desde
		/// la función de control de salto lateral.Se da el refresh de la cuenta
		/// </summary>
		IEnumerator _CheckSideJump()
		{  
			Pos.SJTimer = Pos.SideJumpTimer;  
			while(Pos.SJTimer > 0)
			{
				Pos.SJTimer -= Time.deltaTime;
				yield return null;
			} 
		}

		/// <summary>
		/// Corrutina de desplazamiento lateral controlado entre Posiciones
		/// </summary>
		private bool MovingLaterally_Active;
		private Coroutine movingLaterally;
		public void StopMovingLaterally()
		{
			if(movingLaterally != null) StopCoroutine(movingLaterally);
			MovingLaterally_Active = false;
		}
		public void MovingLaterally(MoveDir dir)
		{
           	float travelSpeed = Pos.travelSpeed * Time.fixedDeltaTime;
           	Vector3 posic = new Vector3(0, 0, 0);

			bool Slide = false;
			int newLane = 0;

			if(Pos.Current == 0)
			{
				if(dir == MoveDir.Left)
				{
					posic = new Vector3(Pos.LeftPos.position.x, posic.y, posic.z);
                    Slide = true;
					newLane = -1;
				}
				if(dir == MoveDir.Right)
				{
					posic = new Vector3(Pos.RightPos.position.x, posic.y, posic.z);
                    Slide = true;
					newLane = 1;
				}
			}
			else if(Pos.Current == 1)
			{
				if(dir == MoveDir.Left)
				{
					posic = new Vector3(Pos.CenterPos.position.x, posic.y, posic.z);
					Slide = true;
					newLane = 0;
				}
			}
			else if(Pos.Current == -1)
			{
				if(dir == MoveDir.Right)
				{ 
					posic = new Vector3(Pos.CenterPos.position.x, posic.y, posic.z);
					Slide = true;
					newLane = 0;
				}
			}

			if(MovingLaterally_Active == true && Slide == true)
			{
				StopMovingLaterally();
			}

			if(MovingLaterally_Active == false)
			{
				movingLaterally = StartCoroutine(_MovingLaterally(newLane, Slide, posic, travelSpeed));
			}
		}
		IEnumerator _MovingLaterally(int NewNumPos, bool Sliding, Vector3 newPos, float speed)
		{
			MovingLaterally_Active = true;

			while(Sliding == true)
            { 
				newPos = new Vector3(newPos.x, character.ObjectPos.position.y, character.ObjectPos.position.z);
                character.ObjectPos.position = Vector3.MoveTowards(character.ObjectPos.position, newPos, speed);

                yield return new WaitForFixedUpdate();

                if(character.ObjectPos.position.x == newPos.x)
                {
					Sliding = false;
					Pos.Current = NewNumPos;
                }

				if(!MovingCharacter) { break; } 
            }

            Anim.GoingDownFromJump();
            
            yield return null;

			MovingLaterally_Active = false;
		}

		/// <summary>
		/// Controla el desplazamiento lineal del personaje y sintetiza
		/// </summary>
		private void LinearMovement()
		{
			speeds.BaseSpeed = speeds.InitialVelocity;
			MovingCharacter = true;
			StartCoroutine("_LinearMovement");
			Anim.SpeedRun_1();
		}

		private void RestoreLinearMovement()
		{
			MovingCharacter = true;
			StartCoroutine("_LinearMovement");
		}

		IEnumerator _LinearMovement()
		{
			while(MovingCharacter == true)
			{
				ControllerPosition.Translate(Vector3.forward * Time.deltaTime * speeds.BaseSpeed, Space.World);

				if(speeds.BaseSpeed <= speeds.MaxSpeed)
				{
					if(speeds.UseSpeedUp == true)
					{
						if(speeds.BaseSpeed < speeds.MaxSpeed)
						{
							speeds.BaseSpeed += speeds.RapidIncrease * Time.deltaTime;
						}
					}
					else
					{ 
						if(speeds.BaseSpeed < speeds.StateSpeedUp)
						{
							speeds.BaseSpeed += speeds.SlowIncrease * Time.deltaTime;
						}
						else
						{
							speeds.BaseSpeed -= speeds.Deceleration * Time.deltaTime;
						}
					}
				}
				else if(speeds.BaseSpeed > speeds.MaxSpeed)
				{
					speeds.BaseSpeed = speeds.MaxSpeed;
				}
				yield return new WaitForFixedUpdate();
			}
		}


		/// <summary>
        /// Activa la animacion de speedUp en el objeto actual. Realiza chequeos en la velocidad porque
        /// el runner polariza el speedUp, así como en la velocidad base polariza estados.
        /// </summary>
        public void ActivateSpeedUp(bool state)
        {
            if (state == true)
            { 
                Anim.SetSpeedUp(true);
				speeds.UseSpeedUp = true;
				character.trails.Active(true);
            }
            else
            {
                Anim.SetSpeedUp(false);
                speeds.UseSpeedUp = false;
				character.trails.Active(false);
            }
        }

		/// <summary>
		/// Reduces the speed.
		/// </summary>
        public void SpeedDown()
		{
			if(speeds.BaseSpeed > speeds.InitialVelocity + speeds.ReduceTo)
			{
				speeds.BaseSpeed -= speeds.ReduceTo;
			}
			else
			{
				speeds.BaseSpeed = speeds.InitialVelocity;
			}
		}
		 
         
		/// <summary>
		/// Desde la escena me voy al nivel inferior
		/// </summary>
		public void RestoreBlockPosition()
		{
			StartCoroutine("_RestoreBlockPosition");
		}


		// Regreso todas las piezas a su estado de inicio
		IEnumerator _RestoreBlockPosition()
		{ 
			transform.position = new Vector3(transform.position.x, 
											 transform.position.y, 
											 groupSpacesCtrl.ReturnsPositionCharacter());
											 
            ReleaseLaneDetectors(); 
			yield return null;
		}


		/// <summary>
		/// Regresa el mundo desde el fin del juego o por salud completa del personaje y vuelve a la fase de JuegoA
		/// </summary>
		public void RestoreCharacter()
		{
			StartCoroutine("_RestoreCharacter");
		}

		// Regreso todas las piezas a su estado de inicio
		IEnumerator _RestoreCharacter()
		{
			Anim.SetKeepPlaying();
			Anim.GoingDownFromJump();
			yield return null;

            OnRestoreGameplay.Invoke();

            if (Pos.Current == 0)
			{
				character.ObjectPos.position = Pos.CenterPos.position;
			}
			else if(Pos.Current == -1)
			{
				character.ObjectPos.position = Pos.LeftPos.position;
			}
			else if(Pos.Current == 1)
			{
				character.ObjectPos.position = Pos.RightPos.position;
			}
	
			transform.position = new Vector3(transform.position.x, 
											 transform.position.y,
											 groupSpacesCtrl.ReturnsPositionCharacter());
	
			ReleaseLaneDetectors(); 
			characterData.RestoresLife();
			RestoreLinearMovement();
		}

		/// <summary>
		/// Libera el régimen obstruido en los detectores de pasillo.
		/// </summary>
		public void ReleaseLaneDetectors()
		{ 
			Pos.CenterDetect.ReleaseDetectors();
			Pos.LeftDetect.ReleaseDetectors();
			Pos.RightDetect.ReleaseDetectors();
		}

		/// <summary>
		/// Game Over
		/// </summary>
		public void GameOver()
		{
            MovingCharacter = false;
            StopMovingLaterally();
            StopCoroutine("_LinearMovement"); 
        }


		/// <summary>
		/// Mute el sonido de los audios .
		/// </summary>
		public void MuteCharacter()
		{
			Anim.Audio.CharacterSound = false;
		}
    }
}
