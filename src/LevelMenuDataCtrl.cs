using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TelneTec;

public class LevelMenuDataCtrl : MonoBehaviour
{
    #region 1. Variables y Referencias.
    #region 1.A. Tabla #Data Objects.

    [Header("Data Objects")]

    [Tooltip("Level Profile Type A.\nContiene los datos sobre el progreso de nivel y su escena de origen.")]
    public GameModes.Levels.LevelDataProfileTypeA LevelData;

    [Tooltip("Modulo de niveles, se encarga de realizar los movimientos importantes para los datos del nivel.")]
    public GameModes.Levels.ModuleLevelsTypeA LevelsModule;

    #endregion

    #region 1.B. Tabla #UI.

    [Header("UI Elements")]

    // Imagen del Nivel de Menu.
    public Image ImageLevel;

    // Sprite de Nivel Inactivo.
    public Sprite InactiveLevel;

    // Sprite de Nivel Activo.
    public Sprite ActiveLevel;

    // Sprite de Nivel Finalizado.
    public Sprite FinishedLevel;

    // Numero del Nivel.
    [Space(10)]
    public Text LevelNumber;

    // Indicador de nivel bloquedo.
    public GameObject LevelBlocked;

    // Progress Bar.
    public GameObject ProgressObj;
    public Image ProgressLevel;

    #endregion

    #region 1.C. Tabla #Sounds.

    [Header("Sound based on states")]

    // Efecto de sonido que se activa cuando El jugador accede a un nivel, ya sea comenzado, a medio comenzar y terminado.
    public AudioSource AudioGoLevel;

    // Efecto de sonido que se activa cuando El jugador accede a un nivel bloqueado.
    public AudioSource AudioNotAvailable;

    #endregion

    #region 1.D. Tabla #Flex Objs.

    [Header("Flex Obj")]
    public FlexBridgeTowerCtrl FlexTower;

    #endregion

    #endregion

    #region 2. Metodos Utiles.
    #region 2.C. Carga de Datos.

    private void OnEnable()
    {
        LoadData();
    }

    public void LoadData()
    {
        LevelNumber.text = LevelData.LevelID.ToString();

        if (LevelData.Progress.Unlocked)
        {
            ImageLevel.sprite = ActiveLevel;
            LevelBlocked.SetActive(false);

            if (LevelData.Progress.Finished)
            {
                ImageLevel.sprite = FinishedLevel;

                ProgressObj.SetActive(false);
                ProgressLevel.gameObject.SetActive(false);
            }
            else
            {
                ProgressLevel.gameObject.SetActive(true);
                ProgressLevel.fillAmount = LevelData.Progress.GeneralProgress;
                ProgressObj.gameObject.SetActive(true);
            }
        }
        else
        {
            ImageLevel.sprite = InactiveLevel;
            LevelBlocked.SetActive(true);
            ProgressObj.SetActive(false);
            ProgressLevel.gameObject.SetActive(false);
        }
    }

    #endregion
    #region 2.D. Carga de Escena.

    public void LoadScene()
    {
        if(LevelData.Progress.Unlocked)
        {
            FlexTower.LoadLeveWithLoadingSceneCtrl(LevelData.SceneThatHouses);
        }
    }

    #endregion
    #region 3. Sonido.

    public void AudioEvents()
    {
        if (LevelData.Progress.Unlocked)
        {
            AudioGoLevel.Play();
        }
        else
        {
            AudioNotAvailable.Play();
        }
    }

    #endregion
    #endregion
}
