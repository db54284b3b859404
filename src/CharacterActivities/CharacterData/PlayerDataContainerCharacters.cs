using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.UI;



namespace CharacterActivities.CharacterData
{
    ///-----
    /// <summary>
    /// Contenedor de datos del personaje del juego monstruo.
    /// <para>
    /// Crea la instanacia del objeto de datos que contiene la información de los personajes controlables. El objeto (asset de datos) <see cref="PlayerDataContainerCharacters"/> contiene los datos y perfiles de cada personaje. Los datos relevantes son guardados en almacenamiento local.
    /// </para>
    /// </summary>
    /// <remarks>
    /// Los datos del asset <see cref="PlayerDataContainerCharacters"/> son almacenados en el almacenmiento local del dispositivo (Application.persistentDataPath).
    /// </remarks>
    [CreateAssetMenu(menuName = "Character Data/Player Data Container Characters")]
    public class PlayerDataContainerCharacters : ScriptableObject
    {
        [Header("DataPath")]
        [SerializeField] private string CharactersDataPath = "/SquadData";
        [Space]
        [SerializeField] private string CharactersDataFile = "/Primary.AmData";
        [SerializeField]  private string AvailabilityIndexDataFile = "/AvailabilityIndex.AmData";
        //---Data
        [Header("On Game")]
        public MonstersCharacterProfile SelectedPlayerCharacter;
        public MonstersCharacterProfile DefaultPlayerCharacter;

        //---References
        [Header("Datos del Personaje Primario Seleccionado")]
        [Tooltip("Datos que identifican al personaje primario seleccionado por el jugador.")]
        public SavedDataSelectedCharacter PrimaryCharacter;
        [Header("List of Characters")]
        public CharacterProfileIndex Characters;
        public CharacterAvailabilityIndex AvailabilityCharacters;

        ///-----
        /// <summary>
        /// Clave de validacion del BackData.
        /// </summary>
        /// <value>
        /// Clave de validacion del almacenamiento de datos.
        /// </value>
        public string ValidationKey {
            get { return validationKey; }
        }
        [Space(10)]
        [Tooltip("Clave de validacion para la creacion del banco de datos")]
        [SerializeField] private string validationKey = "Validation of creation of saved file";



        ///-----
        /// <summary>
        /// Carga la información de los perfiles de monstruo (Personaje Controlable)
        /// </summary>
        /// <remarks>
        /// Recopila la disponibilidad de los monstruos y el personaje primario guardado. Si no existen datos guardados, prepara los datos del personaje por defecto.
        /// </remarks>
        public void LoadCharacterData()
        {
            if(Directory.Exists(Application.persistentDataPath + CharactersDataPath))
            {
                LoadAvailabilityDataCharacters();
                LoadPrimaryCharacterSelected();
                Debug.Log("Load Character Data");
            }
            else{
                SetDefaultPlayer (true);
            }
        }

        private void SetDefaultPlayer(bool Valida)
        {
            if(!Directory.Exists(Application.persistentDataPath + CharactersDataPath))
            { 
                Directory.CreateDirectory(Application.persistentDataPath + CharactersDataPath);
                if(!File.Exists(Application.persistentDataPath + CharactersDataPath + CharactersDataFile))
                {
                    //---Se guardan los datos iniciales del personaje
                    PrimaryCharacter.NameCharacter = DefaultPlayerCharacter.Name;
                    PrimaryCharacter.SkinID = DefaultPlayerCharacter.SkinID;

                    //---Preparar datos de personajes con disponibilidad inicial
                    InitialCharacterAvailabilityIndex(); 

                    //--Guardar datos del personaje inicial
                    SavePrimaryCharacterSelected();
                    PlayerPrefs.SetInt(ValidationKey,1);     
                }
            }
        }

        ///-----
        /// <summary>
        /// Establece el personaje primario que el jugador seleciona.
        /// </summary>
        /// <param name="Monster">Recibe el perfil del personaje primario (<see cref="MonstersCharacterProfile"/>) elegido por el jugador.</param>
        /// <seealso cref="SavePrimaryCharacterSelected"/>
        public void SetPrimaryCharacter (MonstersCharacterProfile Monster)
        {
            //---Se guardan los datos del personaje
            PrimaryCharacter.NameCharacter = Monster.Name;
            PrimaryCharacter.SkinID = Monster.SkinID;

            //--Guardar datos del personaje
            SavePrimaryCharacterSelected();
        }


        ///-----
        /// <summary>
        /// Activa un nuevo personaje principal.
        /// </summary>
        /// <param name="Monster">Recibe el perfil del personaje (<see cref="MonstersCharacterProfile"/>) elegido por el jugador.</param>
        /// <seealso cref="SaveCharacterAvailabilityIndex"/>
        public void ActivateNewCharacter(MonstersCharacterProfile Monster)
        {
            if(Monster.Name == Characters.Bite.Name)
            {
                Characters.Bite.Available = true;
                AvailabilityCharacters.Bite = Characters.Bite.Available;
                SaveCharacterAvailabilityIndex();
            }
            else if(Monster.Name == Characters.Dargy.Name)
            {
                Characters.Dargy.Available = true;
                AvailabilityCharacters.Dargy = Characters.Dargy.Available;
                SaveCharacterAvailabilityIndex();
            }
            else if(Monster.Name == Characters.Lilith.Name)
            {
                Characters.Lilith.Available = true;
                AvailabilityCharacters.Lilith = Characters.Lilith.Available;
                SaveCharacterAvailabilityIndex();
            }
            else if(Monster.Name == Characters.MrLeo.Name)
            {
                Characters.MrLeo.Available = true;
                AvailabilityCharacters.MrLeo = Characters.MrLeo.Available;
                SaveCharacterAvailabilityIndex();
            }
            else if(Monster.Name == Characters.Owen.Name)
            {
                Characters.Owen.Available = true;
                AvailabilityCharacters.Owen = Characters.Owen.Available;
                SaveCharacterAvailabilityIndex();
            }
        }

        public void LoadAvailabilityDataCharacters()
        {
            LoadCharacterAvailabilityIndex();

            Characters.Bite.Available = AvailabilityCharacters.Bite;
            Characters.Dargy.Available = AvailabilityCharacters.Dargy;
            Characters.Lilith.Available = AvailabilityCharacters.Lilith;
            Characters.MrLeo.Available = AvailabilityCharacters.MrLeo;
            Characters.Owen.Available = AvailabilityCharacters.Owen;
        }

        //---Personajes disponibles

        public void InitialCharacterAvailabilityIndex()
        {
            AvailabilityCharacters.Bite = Characters.Bite.ActiveByDefault;
            AvailabilityCharacters.Dargy = Characters.Dargy.ActiveByDefault;
            AvailabilityCharacters.Lilith = Characters.Lilith.ActiveByDefault;
            AvailabilityCharacters.MrLeo = Characters.MrLeo.ActiveByDefault;
            AvailabilityCharacters.Owen = Characters.Owen.ActiveByDefault;

            SaveCharacterAvailabilityIndex();
        }

        ///-----
        /// <summary>
        /// Guarda la configuración de dipsonibilidad de los personajes.
        /// </summary>
        private void SaveCharacterAvailabilityIndex ()
        {
            BinaryFormatter formater = new BinaryFormatter();
            FileStream stream = File.Create(Application.persistentDataPath + CharactersDataPath + AvailabilityIndexDataFile);
            CharacterAvailabilityIndexData data = new CharacterAvailabilityIndexData();
            data.IndexData = AvailabilityCharacters;

            formater.Serialize(stream, data);
            stream.Close();
        }
        
        ///-----
        /// <summary>
        /// Carga la configuración de dipsonibilidad de los personajes.
        /// </summary>
        private void LoadCharacterAvailabilityIndex () 
        {
            if (File.Exists (Application.persistentDataPath + CharactersDataPath + AvailabilityIndexDataFile))
            {
                BinaryFormatter formater = new BinaryFormatter();
                FileStream stream = File.Open(Application.persistentDataPath + CharactersDataPath + AvailabilityIndexDataFile , FileMode.Open);
                CharacterAvailabilityIndexData data = (CharacterAvailabilityIndexData)formater.Deserialize(stream); 
                stream.Close();

                AvailabilityCharacters = data.IndexData;
            }
        }

        ///-----
        /// <summary>
        /// Guarda la configuración del perfil primario del jugador-
        /// </summary>
        private void SavePrimaryCharacterSelected ()
        {
            BinaryFormatter formater = new BinaryFormatter();
            FileStream stream = File.Create(Application.persistentDataPath + CharactersDataPath + CharactersDataFile);
            PrimaryCharacterSelection data = new PrimaryCharacterSelection();
            data.PrimaryCharacter=PrimaryCharacter;

            formater.Serialize(stream, data);
            stream.Close();
        }

        ///-----
        /// <summary>
        /// Load la configuración del perfil primario del jugador.
        /// </summary>
        private void LoadPrimaryCharacterSelected () 
        {
            if (File.Exists (Application.persistentDataPath + CharactersDataPath + CharactersDataFile))
            {
                BinaryFormatter formater = new BinaryFormatter();
                FileStream stream = File.Open(Application.persistentDataPath + CharactersDataPath + CharactersDataFile , FileMode.Open);
                PrimaryCharacterSelection data = (PrimaryCharacterSelection)formater.Deserialize(stream); 
                stream.Close();

                PrimaryCharacter=data.PrimaryCharacter;
            }
        }

        


        ///-----
        /// <summary>
        /// Define el personaje primario selccionado
        /// </summary>
        /// <remarks>
        /// Sigue los datos de la <see cref="SavedDataSelectedCharacter"/> guardada para definir el personaje que debe iniciar o cargar.
        /// </remarks>
        public void DefineSelectedPrimaryCharacter()
        {
            if (PrimaryCharacter.NameCharacter == Characters.Bite.Name)
            {
                SelectedPlayerCharacter = Characters.Bite;
            }
            else if (PrimaryCharacter.NameCharacter == Characters.Dargy.Name)
            {
                SelectedPlayerCharacter = Characters.Dargy;
            }
            else if (PrimaryCharacter.NameCharacter == Characters.Lilith.Name)
            {
                SelectedPlayerCharacter = Characters.Lilith;
            }
            else if (PrimaryCharacter.NameCharacter == Characters.MrLeo.Name)
            {
                SelectedPlayerCharacter = Characters.MrLeo;
            }
            else if (PrimaryCharacter.NameCharacter == Characters.Owen.Name)
            {
                SelectedPlayerCharacter = Characters.Owen;
            }
        }

    }
    //------------------//
    //---Data Classes---//
    



    [System.Serializable]
    public class CharacterProfileIndex
    {
        public MonstersCharacterProfile Bite;
        public MonstersCharacterProfile Dargy;
        public MonstersCharacterProfile Lilith;
        public MonstersCharacterProfile MrLeo;
        public MonstersCharacterProfile Owen;
    }

    //---Data Save class for Primary Character
    [System.Serializable]
    class PrimaryCharacterSelection
    {
        public SavedDataSelectedCharacter PrimaryCharacter;
    }
    [System.Serializable]
    class CharacterAvailabilityIndexData
    {
        public CharacterAvailabilityIndex IndexData;
    }
}
