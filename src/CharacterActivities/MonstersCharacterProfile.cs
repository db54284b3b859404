/*
 * Asset holding one monster character's profile: name and skin number, visual elements, translated
 * class and description texts, unlock price, and default and saved availability flags. It only
 * stores data, with no logic of its own.
 */
using UnityEngine;

using GameCards.Economy;

namespace CharacterActivities {
	[CreateAssetMenu(menuName = "Character Data/Character Profile/Monster")]
	public class MonstersCharacterProfile : ScriptableObject {
		[Header("Character Data")]
		[Tooltip("Nombre del personaje, sirve para identificarlo.")]
		public string Name;
        [Tooltip("Identifica el numero de skin dentro del personaje.")]
		public int SkinID;

		[Header("Visual Elements of the Character")]
		public VisualElements VisualElements;

		[Header("Initial Data")]
		public bool ActiveByDefault;

		[Header("Informacion del personaje")]
		public ClassesAgents AgentClass;
		public ListTranslations AgentClassText;
		public ListTranslations SquadAndService;
		public ListTranslations ClassDescription;
		public ListTranslations BasicDescriptionCharacter;

		[Header("Precio Para Desbloquear")]
		public PriceStructure PriceToUnlock;

		[Header("Character Save Data")]
		public bool Available;


		/// <summary>
		/// The underlying integer of each AgentClass value follows this member order, so reordering
		/// the members changes what serialized assets resolve to.
		/// </summary>
		public enum ClassesAgents {
			Recluta, Agente, Soldado, SoldadoSuperior, Contrato, Inteligencia, Direccion
		}
    }
}
