/*
 * Polls keyboard and touch input once per frame and turns it into one of four direction events
 * (up, down, left or right). A key press locks further keys until a timeout clears the lock. A
 * swipe counts only inside a short window timed by a separate coroutine, and it fires either when
 * the finger lifts or when that window passes TimeTouch. GameOverSequence and EventsStatesGameplay
 * are serialized groups of scene references and events.
 */
using UnityEngine;
using System.Collections;
using System;

namespace GameplayBasics
{
    [Serializable]
    public class GameOverSequence
    {
        [Header("Objects Game Over Sequence")]
        public Flex.SimpleFlexAnimation gameOverSign;
        public GameObject EdgeShadow;
        public GameObject keepPlayingObj;
        public KeepPlayingControl keepPlayingCtrl;
        [Range(0, 5f)] public float TimeBeforeCountdown;
        public ThreeTimesFormat threeTimes;
    }

    [Serializable]
    public class EventsStatesGameplay
    {
        [Header("Events By States Gameplay")]
        public UnityEngine.Events.UnityEvent OnLobby;
        public UnityEngine.Events.UnityEvent OnRunningGame;
        public UnityEngine.Events.UnityEvent OnGameOver;
        public UnityEngine.Events.UnityEvent OnFinished;
    }

    public class BasicGameControls : MonoBehaviour
    {
        [Header("Controls")]
        public TouchCtrl touchCtrl;
        public KeyboardCtrl keyboardCtrl;
        public UnityEngine.Events.UnityEvent AfterApplyingEvent;

        public void StartDetection()
        {
            StartCoroutine("_StartDetection");
        }

        /// <summary>
        /// Runs endlessly from StartDetection. Each pass handles the keyboard, then touches, then
        /// yields until the end of the frame.
        /// </summary>
        private IEnumerator _StartDetection()
        {
            while(true)
            {
                if (keyboardCtrl.keyboardActive)
                {
                    float x = Input.GetAxisRaw("Horizontal");
                    float y = Input.GetAxisRaw("Vertical");

                    // keyPress latches after one direction fires. Holding a key does nothing more
                    // until _keyTimeOut calls RestoreKeys.
                    if (!keyboardCtrl.keyPress)
                    {
                        // x is checked before y, so a diagonal input fires the horizontal event.
                        // Left wins over Right, and Down over Up.
                        if (x < 0)
                        {
                            keyboardCtrl.keyPress = true;
                            keyboardCtrl.Left.Invoke();
                            SetkeyTimeOut();
                        }
                        else if (x > 0)
                        {
                            keyboardCtrl.keyPress = true;
                            keyboardCtrl.Right.Invoke();

                            SetkeyTimeOut();
                        }
                        else if (y < 0)
                        {
                            keyboardCtrl.keyPress = true;
                            keyboardCtrl.Down.Invoke();

                            SetkeyTimeOut();
                        }
                        else if (y > 0)
                        {
                            keyboardCtrl.keyPress = true;
                            keyboardCtrl.Up.Invoke();
                            SetkeyTimeOut();
                        }
                    }

                    // Fires on every polled frame while the keyboard is active, whether or not a
                    // key fired.
                    AfterApplyingEvent.Invoke();
                }

                if (!touchCtrl.interactionUI.Interacting)
                {
                    if (touchCtrl.TouchScreen.phase == TouchPhase.Began)
                    {
                        // Touches are handled in index order. The first one to produce a swipe
                        // ends the loop through break, so later touches in that frame are ignored.
                        for (int i = 0; i < Input.touches.Length; i++)
                        {
                            Touch t = Input.touches[i];

                            if (t.phase == TouchPhase.Began)
                            {
                                // Starts the window counter. ToTouchAction stays non-zero only
                                // while ForApplyTouchAction runs, and each direction branch below
                                // requires that.
                                StartCoroutine("ForApplyTouchAction");

                                touchCtrl.Fp = t.position;
                                touchCtrl.Lp = t.position;
                            }

                            if (t.phase == TouchPhase.Moved)
                            {
                                touchCtrl.Lp = t.position;
                            }

                            // Evaluated for any touch once the window passes TimeTouch, so a swipe
                            // can fire before the finger lifts.
                            if (t.phase == TouchPhase.Ended || touchCtrl.ToTouchAction > touchCtrl.TimeTouch)
                            {
                                // Start minus end, in pixels, so positive x means the finger moved
                                // left and positive y means it moved down. Example: Fp (300,500)
                                // and Lp (200,480) give x=100 and y=20. With MinSize 8 and MaxSize
                                // 1024, x lies in range and exceeds both 20 and -20, so Left
                                // fires.
                                float x = touchCtrl.Fp.x - touchCtrl.Lp.x;
                                float y = touchCtrl.Fp.y - touchCtrl.Lp.y;

                                // Left needs x between MinSize and MaxSize and greater than the
                                // absolute value of y, so the swipe is mostly horizontal. Right is
                                // the mirror with negative x.
                                if (x > touchCtrl.Area.MinSize && x < touchCtrl.Area.MaxSize && x > y * -1 && x > y && touchCtrl.ToTouchAction != 0)
                                {
                                    touchCtrl.Left.Invoke();
                                    StopApplyTouchAction();

                                    // Zeroing the counter blocks every branch until the next Began
                                    // touch starts a fresh window.
                                    touchCtrl.ToTouchAction = 0;
                                    break;
                                }
                                else if (x < touchCtrl.Area.MinSize * -1 && x > touchCtrl.Area.MaxSize * -1 && x < y * -1 && x < y && touchCtrl.ToTouchAction != 0)
                                {
                                    touchCtrl.Right.Invoke();
                                    StopApplyTouchAction();

                                    touchCtrl.ToTouchAction = 0;
                                    break;
                                }
                                else if (y > touchCtrl.Area.MinSize && y < touchCtrl.Area.MaxSize && (touchCtrl.ToTouchAction != 0))
                                {
                                    touchCtrl.Down.Invoke();
                                    StopApplyTouchAction();

                                    touchCtrl.ToTouchAction = 0; break;
                                }
                                else if (y < touchCtrl.Area.MinSize * -1 && y > touchCtrl.Area.MaxSize * -1 && (touchCtrl.ToTouchAction != 0))
                                {
                                    touchCtrl.Up.Invoke();
                                    StopApplyTouchAction();
                                    touchCtrl.ToTouchAction = 0; break;
                                }
                            }
                        }

                        AfterApplyingEvent.Invoke();
                    }
                }

                yield return new WaitForEndOfFrame();
            }

        }

        private void StopApplyTouchAction()
        {
            StopCoroutine("ForApplyTouchAction");
        }

        /// <summary>
        /// Adds 0.2 right away and then after each 0.02 s real-time wait, reaching about 1.2 after
        /// roughly 0.1 s, then resets to 0. With TimeTouch 0.5, the third step (about 0.6 at about
        /// 0.04 s) already passes the threshold. A gesture that matches no direction before the
        /// reset fires nothing.
        /// </summary>
        private IEnumerator ForApplyTouchAction()
        {
            touchCtrl.ToTouchAction += .2f;
            yield return new WaitForSecondsRealtime(.02f);
            touchCtrl.ToTouchAction += .2f;
            yield return new WaitForSecondsRealtime(.02f);
            touchCtrl.ToTouchAction += .2f;
            yield return new WaitForSecondsRealtime(.02f);
            touchCtrl.ToTouchAction += .2f;
            yield return new WaitForSecondsRealtime(.02f);
            touchCtrl.ToTouchAction += .2f;
            yield return new WaitForSecondsRealtime(.02f);
            touchCtrl.ToTouchAction += .2f;
            yield return new WaitForSecondsRealtime(.02f);
            touchCtrl.ToTouchAction = 0;
        }

        private void SetkeyTimeOut()
        {
            StartCoroutine("_keyTimeOut");
        }

        /// <summary>
        /// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the key lock stays set
        /// until time resumes.
        /// </summary>
        private IEnumerator _keyTimeOut()
        {
            yield return new WaitForSeconds(keyboardCtrl.timeOutReset);
            keyboardCtrl.RestoreKeys();
        }

        private bool CheckPause()
        {
            if (Time.deltaTime < 1) return true;
            else return false;
        }
    }

    [Serializable]
    public class TouchCtrl
    {
        [Header("Touch Events")]
        public LighthouseInteractionUI interactionUI;
        [Tooltip("Tiempo para aplicar automanticamente el evento del gesto correspondiente.")]
        [Range(0, 1f)] public float TimeTouch;
        /// <summary>
        /// Written only by ForApplyTouchAction and the swipe branches.
        /// </summary>
        [HideInInspector] public float ToTouchAction;
        /// <summary>
        /// Swipe distance limits in pixels. A gesture must travel more than MinSize and less than
        /// MaxSize along its axis.
        /// </summary>
        public ActiveAreaSize Area;
        [Space]
        public UnityEngine.Events.UnityEvent Up;
        public UnityEngine.Events.UnityEvent Left;
        public UnityEngine.Events.UnityEvent Right;
        public UnityEngine.Events.UnityEvent Down;

        private Touch touchScreen;
        private Vector2 fp;
        private Vector2 lp;


        public Touch TouchScreen
        {
            get
            {
                return this.touchScreen;
            }
        }

        public Vector2 Fp
        {
            get
            {
                return this.fp;
            }

            set
            {
                this.fp = value;
            }
        }

        public Vector2 Lp
        {
            get
            {
                return this.lp;
            }

            set
            {
                this.lp = value;

            }
        }
    }

    [Serializable]
    public class ActiveAreaSize
    {
        [Header("Active Area Size")]
        [Range(0, 1024)] public int MaxSize;
        [Range(0, 8)] public int MinSize;
    }

    [Serializable]
    public class KeyboardCtrl
    {
        [Header("Touch Events")]
        public bool keyboardActive;
        /// <summary>
        /// Set on each fired key and cleared only by RestoreKeys.
        /// </summary>
        public bool keyPress;
        [Range(0, 0.5f)] public float timeOutReset;
        [Space]
        public UnityEngine.Events.UnityEvent Up;
        public UnityEngine.Events.UnityEvent Left;
        public UnityEngine.Events.UnityEvent Right;
        public UnityEngine.Events.UnityEvent Down;

        public void RestoreKeys()
        {
            keyPress = false;
        }
    }
}
