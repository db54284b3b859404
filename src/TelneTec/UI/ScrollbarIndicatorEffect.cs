/*
 * Colors and lights the indicators of a scrollbar. An ElementLighting value picks one of four
 * palette colors from ColorScrollbar. SetColor applies that color to the indicator images, bar and
 * handle, either at once or by fading in from its GetAlfa_ variant, while the public
 * Set_ElementLighting methods fade from the color to that variant. FadeColor is the coroutine both
 * paths share. ReactToOnChangeValue swaps the two indicator sprites so that the end the scrollbar
 * has reached shows OnInd.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TelneTec.UI
{
    public class ScrollbarIndicatorEffect : MonoBehaviour
    {
        [Header("Elementos Del Scroll")]
        public ElementLighting Lighting;
        /// <summary>
        /// Needs at least two images: ReactToOnChangeValue sets index 0 for value 0 and index 1 for
        /// value 1.
        /// </summary>
        public Image[] IndScrolls = new Image[0];
        [Space]
        public Scrollbar Scroll;
        public float ScrollStatus;
        [Space]
        public Image ScrollBar;
        public Image Handle;
        [Space]
        public Sprite OnInd;
        public Sprite OffInd;


        [Space]
        public ColorForScrollbar ColorScrollbar;
        //Color Controller
        Color Clarity;
        Color Clarity_A;
        Color Darkness;
        Color White;
        Color Black;
        /// <summary>
        /// Caches the palette from ColorScrollbar; SetColor calls it first, so the branches without
        /// a fade use current values.
        /// </summary>
        void SetColorData()
        {
            Clarity = ColorScrollbar.Clarity;
            Clarity_A = ColorScrollbar.GetAlfa_Clarity();
            Darkness = ColorScrollbar.Darkness;
            White = ColorScrollbar.White;
            Black = ColorScrollbar.Black;
        }

        private void Awake()
        {
            // Awake and OnEnable both start a fade, so the first activation runs two fades toward
            // the same color.
            SetColor(Lighting, true);
        }

        void OnEnable()
        {
            SetColor(Lighting, true);
            // Matches the indicator sprites to the scrollbar's current value on every enable.
            ReactToOnChangeValue();
        }


        public void Set_ElementLightingClarity()
        {
            Hide_Scrollbar(ElementLighting.Clarity);
        }

        public void Set_ElementLightingDarkness()
        {
            Hide_Scrollbar(ElementLighting.Darkness);
        }

        public void Set_ElementLightingWhite()
        {
            Hide_Scrollbar(ElementLighting.White);
        }

        public void Set_ElementLightingBlack()
        {
            Hide_Scrollbar(ElementLighting.Black);
        }

        /// <summary>
        /// Starts a fade from the solid color to its GetAlfa_ variant; an ElementLighting outside
        /// these four does nothing.
        /// </summary>
        void Hide_Scrollbar(ElementLighting Light)
        {
            if (Light == ElementLighting.Clarity)
            {
                StartCoroutine(FadeColor(ColorScrollbar.Clarity, ColorScrollbar.GetAlfa_Clarity()));
            }
            else if (Light == ElementLighting.Darkness)
            {
                StartCoroutine(FadeColor(ColorScrollbar.Darkness, ColorScrollbar.GetAlfa_Darkness()));
            }
            else if (Light == ElementLighting.White)
            {
                StartCoroutine(FadeColor(ColorScrollbar.White, ColorScrollbar.GetAlfa_White()));
            }
            else if (Light == ElementLighting.Black)
            {
                StartCoroutine(FadeColor(ColorScrollbar.Black, ColorScrollbar.GetAlfa_Black()));
            }
        }

        IEnumerator FadeColor(Color From, Color To)
        {
            float transitionRate = 0;
            Color NewColor = new Color(0f, 0f, 0f, 0f);
            // t grows by the frame time plus 0.1 per frame, about 0.117 at 60 fps, so the loop
            // runs about 13 frames; Color.Lerp clamps t at 1, so frames past 1 keep the target
            // color.
            while (transitionRate < 1.5f)
            {
                NewColor = Color.Lerp(From, To, transitionRate);
                // The indicators, bar and handle all get the same color on each frame.
                for (int x = 0; x < IndScrolls.Length; x++)
                {
                    IndScrolls[x].color = NewColor;
                }
                ScrollBar.color = NewColor;
                Handle.color = NewColor;
                transitionRate += Time.deltaTime + 0.1f;
                yield return null;
            }
            yield return null;
        }

        public void SetColor(ElementLighting Light, bool UseFade)
        {
            SetColorData();
            if (Light == ElementLighting.Clarity)
            {
                // With fading, the color goes from its GetAlfa_ variant to the solid color;
                // without it, the cached value is applied at once.
                if (UseFade)
                {
                    StartCoroutine(FadeColor(ColorScrollbar.GetAlfa_Clarity(), ColorScrollbar.Clarity));
                }
                else
                {
                    for (int x = 0; x < IndScrolls.Length; x++)
                    {
                        IndScrolls[x].color = Clarity;
                    }
                    ScrollBar.color = Clarity;
                    Handle.color = Clarity;
                }
            }
            else if (Light == ElementLighting.Darkness)
            {
                if (UseFade)
                {
                    StartCoroutine(FadeColor(ColorScrollbar.GetAlfa_Darkness(), ColorScrollbar.Darkness));
                }
                else
                {
                    for (int x = 0; x < IndScrolls.Length; x++)
                    {
                        IndScrolls[x].color = Darkness;
                    }
                    ScrollBar.color = Darkness;
                    Handle.color = Darkness;
                }
            }
            else if (Light == ElementLighting.White)
            {
                if (UseFade)
                {
                    StartCoroutine(FadeColor(ColorScrollbar.GetAlfa_White(), ColorScrollbar.White));
                }
                else
                {
                    for (int x = 0; x < IndScrolls.Length; x++)
                    {
                        IndScrolls[x].color = White;
                    }
                    ScrollBar.color = White;
                    Handle.color = White;
                }

            }
            else if (Light == ElementLighting.Black)
            {
                if (UseFade)
                {
                    StartCoroutine(FadeColor(ColorScrollbar.GetAlfa_Black(), ColorScrollbar.Black));
                }
                else
                {
                    for (int x = 0; x < IndScrolls.Length; x++)
                    {
                        IndScrolls[x].color = Black;
                    }
                    ScrollBar.color = Black;
                    Handle.color = Black;
                }

            }
        }

        /// <summary>
        /// Reads Scroll.value into ScrollStatus and sets both indicator sprites from it.
        /// </summary>
        public void ReactToOnChangeValue()
        {
            ScrollStatus = Scroll.value;
            // Strictly between the ends both indicators are off; at exactly 1 index 1 is on, and
            // at exactly 0 index 0 is on.
            if (ScrollStatus < 1 && ScrollStatus > 0)
            {
                IndScrolls[1].sprite = OffInd;
                IndScrolls[0].sprite = OffInd;
            }
            else if (ScrollStatus == 1)
            {
                IndScrolls[1].sprite = OnInd;
                IndScrolls[0].sprite = OffInd;
            }
            else if (ScrollStatus == 0)
            {
                IndScrolls[1].sprite = OffInd;
                IndScrolls[0].sprite = OnInd;
            }
        }


    }
}
