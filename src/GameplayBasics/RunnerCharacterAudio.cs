/*
 * Plays the runner's sound effects, one parameterless method per sound. Step and jump methods play
 * only when CharacterSound is set, while shock and fast-move methods play regardless. The three
 * serializable helpers each own one AudioSource and swap its clip before Play, so a new sound on a
 * source replaces the one playing.
 */
using UnityEngine;

namespace GameplayBasics {
    public class RunnerCharacterAudio : MonoBehaviour
    {

        [Header("Sonidos del Personaje")]
        [Tooltip("Sonidos asociados directamente al personaje seleccionado,directamente incrustados en el prefab")]
        public bool CharacterSound = false;

        /// <summary>
        /// Index 0 is the left step and index 1 the right, so at least two sources are needed when
        /// CharacterSound is on.
        /// </summary>
        public AudioSource[] Steps = new AudioSource[0];
        public CharacterJumpSounds Jumps;
        public FastMovements FastMoves;
        public ShocksAnimations Shocks;

        //PlayerTread
        public void PlayerTreadLeft()
        {
	        if (CharacterSound)
	        {
		        Steps[0].Play();
	        }
        }

        public void PlayerTreadRight()
        {
	        if (CharacterSound)
	        {
                Steps[1].Play();
	        }

        }

        //Jump
        public void Jump_SimpleJump()
        {
	        if (CharacterSound)
	        {
                    Jumps.Play(PlayJumpType.Simple);
	        }
        }

        public void Jump_JumpAndRoll()
        {
	        if (CharacterSound)
	        {
                    Jumps.Play(PlayJumpType.Roll);
	        }

        }

        public void Jump_LatJump()
        {
	        if (CharacterSound)
	        {
                    Jumps.Play(PlayJumpType.Lat);
	        }

        }

        public void Jump_LatJump2()
        {
	        if (CharacterSound)
	        {
		        Jumps.Play(PlayJumpType.Lat2);
	        }

        }

        public void Shock_Lateral()
        {
            Shocks.PlayShock(Shocks.LateralShock);
        }

        public void Shock_Front()
        {
            Shocks.PlayShock(Shocks.FrontShock);
        }

        public void FastMove_DragSimple()
        {
            FastMoves.PlayMove(FastMoves.dragSimple);
        }

        public void FastMove_LightMove()
        {
             FastMoves.PlayMove(FastMoves.lightMove);
        }

        public void FastMove_WhooshSimple()
        {
            FastMoves.PlayMove(FastMoves.whooshSimple);
        }

       

    }

    /// <summary>
    /// FastMove must be assigned in the inspector before any FastMove_ method runs.
    /// </summary>
    [System.Serializable]
    public class FastMovements
    {
        [Header("Fast Moves")]
        public AudioSource FastMove;
        public AudioClip whooshSimple;
        public AudioClip lightMove;
        public AudioClip dragSimple;

        public void PlayMove(AudioClip move)
        {
            FastMove.clip = move;
            FastMove.Play();
        }
    }
    [System.Serializable]
    public class ShocksAnimations
    {
        [Header("Shocks Animations")]
        public AudioSource Shocks;
        public AudioClip LateralShock;
        public AudioClip FrontShock;

        public void PlayShock(AudioClip shock)
        {
            Shocks.clip = shock;
            Shocks.Play();
        }
    }
    [System.Serializable]
    public class CharacterJumpSounds
    {
        [Header("Jumps")]
        public AudioSource Jump;
        public AudioClip SimpleJump;
        public AudioClip JumpAndRoll;
        public AudioClip LateralJump;
        public AudioClip LateralJump2;

        /// <summary>
        /// Each jump type has its own clip on one shared source; enum values without a case play
        /// nothing.
        /// </summary>
        public void Play(PlayJumpType jump)
        {
            switch(jump)
            {
	            case PlayJumpType.Simple:
		            Jump.clip=SimpleJump;
		            Jump.Play();
		        break;
			
		            case PlayJumpType.Roll:
		            Jump.clip=JumpAndRoll;
		            Jump.Play();
		        break;
			
		            case PlayJumpType.Lat:
		            Jump.clip=LateralJump;
		            Jump.Play();
		        break;
			
		            case PlayJumpType.Lat2:
		            Jump.clip=LateralJump2;
		            Jump.Play();
		        break;
	        }
            
        }
    }
}
