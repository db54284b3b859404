using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GameplayBasics
{
	/// <summary>
	/// Parámetros para reconocer determinado tipo de Obstaculos o de Multimedia en el corredor de juego
	/// </summary>
	[System.Serializable]
	public class ListTagsInObjects
	{
		public string[] TagObject;
	}

	/// <summary>
    /// Controlador del comportamiento del personaje frente a las físicas del videojuego:
    /// Por ejemplo chocar contra obstaculos o recoger items especiales que añaden energía o algo así.
    /// Además, delibera reacciones frente a la salud del personaje.
    /// </summary>
    public class RunnerCharacterPhysics : MonoBehaviour 
    {  
        [Header("Character Data")]
        public CharacterDataControl characterData; 

        [Header("Recognition of Physics")]
		public ListTagsInObjects SpecialObj; //"Coins", "Booster" 
		public ListTagsInObjects Obstacles; // "HighBlock", "HighWall", "LowBlock"

		[HideInInspector] public RunnerCharacterAnimation Anim;
		
		[Range(0,1)] public float TimeStrike;

		[Header("Evento de Game Over")]
        public UnityEvent OnGameOver;
        public UnityEvent CameraShock;

		private string TagObject;
		public GameObject CollObject; 
		void OnEnable()
		{
			TagObject = "";
		}

		/// <summary>
		/// Si el personaje posee ciertas etiquetas, este debe recibir una reacción coherente
        /// por ejemplo que muera, no se puede atravesar un muro, y caso contrario, el personaje puede 
        /// recibir una oleada de salud al pasar por una zona de aumento de las mismas.
		/// </summary>
		/// <param name="other">Other.</param>
		void OnTriggerEnter(Collider other) 
		{ 
			TagObject = other.gameObject.tag;
			CollObject = other.gameObject;
            // chocar contra obstaculos deducir si el personaje puede o no weno si puede se la pasa por varios lados pudiendo ganar cosas pienazo de dificultad
            // recoger objetos o elementos
 
			if(CheckObstacles(TagObject))
			{
				DecideGameOver(TagObject);
			}
			if(CheckSpecialObj(TagObject))
			{
				DecideSpecialObject(TagObject);
			}
        }

		void OnTriggerExit(Collider other)
		{
			if(other.tag == TagObject)
			{
				TagObject = "";
			}
			if(other.gameObject == CollObject)
			{
				CollObject = null;
			}
		}

        /// <summary>
        /// Revisa y establece el obstaculo contra el que choca el personaje en cuestion y frente a esto 
        /// se reproducen las animaciones de derrota y otras acciones de elemenos restantes del entorno fisico del juego.
        /// </summary>
        /// <param name="obs">Obstaculo en el campo del Corredor de juego</param>
        void DecideGameOver(string obs)
		{
			if(obs == "TrainingArea/LowBlock")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.TripHigh, true);
                }
            } 
            else if(obs == "TrainingArea/HighBlocking")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
				else if(Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                } 
            } 
            else if(obs == "TrainingArea/ClosedWall")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                }
            } 
            else if(obs == "TrainingArea/HighPole")
			{
                CheckCheckPosObject(CollObject.transform);
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                }
            } 
            else if(obs == "TrainingArea/HighWoodPost")
			{ 
				CheckCheckPosObject(CollObject.transform);
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                }
            } 
            else if(obs == "TrainingArea/ClosedWallWood")
			{ 
				if(Anim.SlideAnimActive == false)
				{
	                if (Anim.AboveJump == false)
	                {
	                    SetGameOver(TypesGameOver.TripOver, true);
	                }
	                else if (Anim.AboveJump == true)
	                {
	                    SetGameOver(TypesGameOver.Jump, true);
	                }
				}			
            } 
            else if(obs == "TrainingArea/DroneObstruction")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.TripOver, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.TripHigh, true);
                }  
            } 
            else if(obs == "TrainingArea/ScalableBeamType")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                }
            } 
            else if(obs == "TrainingArea/HighWoodBlock")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                }
            } 
            else if(obs == "TrainingArea/TargetTypeDiana")
			{
                if (Anim.AboveJump == false)
                {
                    SetGameOver(TypesGameOver.RunFront, true);
                }
                else if (Anim.AboveJump == true)
                {
                    SetGameOver(TypesGameOver.Jump, true);
                }
            } 
            else if(obs == "TrainingArea/ClosedArea")
			{
                if (Anim.AboveJump == false)
                {
                    DecreaseLife(LifeDamage.Soft);
                }
            }
        }

        /// <summary>
        /// Verefica cual es el objeto especial (Booster) con el que tiene contacto el personaje 
        /// y frente a esta premisa se toma el tipo de objeto para hacer las acciones correspondientes,
        /// como: Invocar la animación de Speed-up, recoger Monedas o Diamantes o cualquier actividad dependiendo
        /// del objeto en cuestion.
        /// </summary>
        /// <param name="obj"> Objeto en el campo del Corredor de juego</param>
        void DecideSpecialObject(string obj)
		{
			if(obj == "SpecialObject/SimpleCoins")
			{
				characterData.eventsSpecialOb.OnCoin.Invoke();
            }
			if(obj == "Booster/x2Coins")
			{
				characterData.eventsSpecialOb.OnX2Coins.Invoke();
			}
            if (obj == "Booster/ScoreBoost")
			{
				characterData.eventsSpecialOb.OnScoreBoost.Invoke();
			}
			if(obj == "CardInWay/GoAheadPrelude")
			{
				characterData.eventsSpecialOb.OnGoAheadPrelude.Invoke();
			}
		}
  
		/// <summary>
		/// Decrease life to character
		/// </summary>
		/// <param name="damage"></param>
		public void DecreaseLife(LifeDamage damage)
		{
			characterData.ReducesLife(damage);
			if(characterData.Life <= characterData.MinimalLife)
			{
				StartCoroutine("_ToGameOver");
			}
		}

		IEnumerator _ToGameOver()
		{
			yield return new WaitForSeconds(TimeStrike);
			SetGameOver(TypesGameOver.EmptyLife, false);
		}

        /// <summary>
        /// Choca la cámara
        /// </summary>
        public void ShockCamera()
        {
            CameraShock.Invoke();
        }

        /// <summary>
        /// Establece el estado del juego en perdida  determinando
        /// el tipo de defrota que resultó afectado el personaje. 
        /// Luego se envian las instrucciones al objeto correspondiente para
        /// substraer o establecer las acciones que sean necesarias con base 
        /// en este estado.
        /// </summary>
        /// <param name="go">Tipo de perdida</param>
        public void SetGameOver(TypesGameOver go, bool shock)
		{
			characterData.FulminateLife();
			Anim.GameOver(go); 
			OnGameOver.Invoke();
            if (shock == true)
            {
                ShockCamera();
            }
		}
 
        /// <summary>
        /// Sitúa al personaje 0,7 metros antes del objeto en el eje Z
        /// </summary>
        /// <param name="Transf"></param>
        void CheckCheckPosObject(Transform Transf)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, Transf.position.z-0.7f);
        }

        /// <summary>
        /// Comprueba la validez del tag de tipo obstaculo en el arreglo de variables establecidas en 
        /// Obstacles.
        /// </summary>
        /// <param name="obstacle">Obstaculo establecido en el corredor de juego</param>
        bool CheckObstacles(string obstacle)
        {
            for (int i = 0; i <= Obstacles.TagObject.Length - 1; i++)
            {
                if (obstacle == Obstacles.TagObject[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Comprueba la validez del tag de tipo objeto especial (Booster) en el arreglo de variables
        /// establecidas en SpecialObj.
        /// </summary>
        /// <param name="specialObj">Objeto especial establecido en el corredor de juego</param>
        bool CheckSpecialObj(string specialObj)
        {
            for (int i = 0; i <= SpecialObj.TagObject.Length - 1; i++)
            {
                if (specialObj == SpecialObj.TagObject[i])
                {
                    return true;
                }
            }
            return false;
        }
    }
}
