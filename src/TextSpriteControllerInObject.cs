/*
 * Shows text drawn as an image in the current game language, as useType chooses: either it
 * activates one of two language-specific objects or it swaps ObjImage's sprite. Awake hides both
 * objects and the OnEnable that follows shows the right one. SetLanguageIfTest previews
 * IdiomaDePrueba instead while TestLanguageActive is set.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSettings;

public class TextSpriteControllerInObject : MonoBehaviour {

    public enum UseType {
        Sprites,
        GameObjects,
    }

    public enum TestLanguage {
        English,
        Espanol,
    }

    [Header("Data Objects")]
    public GameSettingsCtrl GameSettings;

    [Header ("Settings")]
    [Tooltip("El tipo de objeto que se usara para mostrar el texto en formato de imagen.")]
    public UseType useType;

    [Header("Objects")]
    public GameObject ObjES, ObjEN;

    [Header("UI And Sprites")]
    public Image ObjImage;
    public Sprite SpriteES, SpriteEN;

    [HideInInspector]
    public string TestActiveText = "Las Pruebas de Texto Estan Activas";
    [HideInInspector]
    public string TestInActiveText = "El Texto Mostrado es Fidedigno";

    [Header("Test")]
    public bool TestLanguageActive;
    public TestLanguage IdiomaDePrueba;

    /// <summary>
    /// Runs before OnEnable, so both objects start hidden whatever state they were saved in. Both
    /// must be assigned even in Sprites mode, where they then stay hidden.
    /// </summary>
    void Awake() {

        if (ObjEN.activeSelf)
            ObjEN.SetActive(false);

        if (ObjES.activeSelf)
            ObjES.SetActive(false);

    }

    void OnEnable() {

        SetLanguage();
    }

    /// <summary>
    /// In GameObjects mode exactly one object ends up active. A language other than EN or ES
    /// changes nothing, so both objects stay hidden after Awake.
    /// </summary>
    public void SetLanguage() {

        if (GameSettings.languageSettings.Current == LanguageCodes.EN) {

            if (useType == UseType.GameObjects) {

                ObjEN.SetActive(true);
                ObjES.SetActive(false);

            } else if (useType == UseType.Sprites) {

                this.ObjImage.sprite = SpriteEN;

            }

        } else if (GameSettings.languageSettings.Current == LanguageCodes.ES) {

            if (useType == UseType.GameObjects) {

                ObjEN.SetActive(false);
                ObjES.SetActive(true);

            } else if (useType == UseType.Sprites) {

                this.ObjImage.sprite = SpriteES;

            }
        }
    }

    /// <summary>
    /// Unlike SetLanguage, this reads the inspector test choice. The flag is never cleared here, so
    /// it stays in force until it is unset.
    /// </summary>
    public void SetLanguageIfTest() {

        if (TestLanguageActive) {

            if (IdiomaDePrueba == TestLanguage.English) {

                if (useType == UseType.GameObjects) {

                    ObjEN.SetActive(true);
                    ObjES.SetActive(false);

                } else if (useType == UseType.Sprites) {

                    this.ObjImage.sprite = SpriteEN;

                }

            } else if (IdiomaDePrueba == TestLanguage.Espanol) {

                if (useType == UseType.GameObjects) {

                    ObjEN.SetActive(false);
                    ObjES.SetActive(true);

                } else if (useType == UseType.Sprites) {

                    this.ObjImage.sprite = SpriteES;

                }

            }

        } else
            SetLanguage();
    }
}
