/*
 * Turns screen presses into swipe or tap calls, and device tilt into shake calls, on the IBatsman
 * of the same object. A press stores its position, and the next release compares how far it
 * travelled to choose swipe or tap. Shakes come from a low-pass filter over Input.acceleration
 * that fires when a sample strays far from the filtered average. All accept flags are static, so
 * toggles on one instance switch input for every BatsmanInput.
 */
using UnityEngine;

public class BatsmanInput : MonoBehaviour, IInputable
{
    private IBatsman batsmanControl;

    /// <summary>
    /// Static, so shared by every instance; the Global flags add a second gate for shake and swipe.
    /// </summary>
    private static bool acceptTouch = true;
    private static bool acceptTap = true;

    private static bool acceptShake = true;
    private static bool acceptSwipe = true;

    private static bool GlobalShake = true;
    private static bool GlobalSwipe = true;

    private Vector3 inputPos;
    public float diveSwipeDistance;
    public float inputDelay;

    private void Awake()
    {
        batsmanControl = GetComponent<IBatsman>();
    }

    public static void ToggleGlobalShake(bool em)
    {
        GlobalShake = em;
    }

    public static void ToggleGlobalSwipe(bool em)
    {
        GlobalSwipe = em;
    }

    #region Shake Logic
    private float accelerometerUpdateInterval = 1.0f / 60.0f;
    // The greater the value of LowPassKernelWidthInSeconds, the slower the
    // filtered value will converge towards current input sample (and vice versa).
    private float lowPassKernelWidthInSeconds = 1.0f;
    private float shakeDetectionThreshold = 2.0f;

    private float lowPassFilterFactor;
    private Vector3 lowPassValue = Vector3.zero;

    private Vector3 acceleration;
    private Vector3 deltaAcceleration;

    #endregion

    void Start()
    {
        // With the defaults this is (1/60)/1 ≈ 0.0167, so each frame moves the filtered value
        // about 1.7% toward the current sample.
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        // Squared because detection compares against sqrMagnitude: the default 2.0 becomes 4.0.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Seeding with the current reading stops the first frames from reading resting
        // acceleration as a shake.
        lowPassValue = Input.acceleration;
    }

    void Update()
    {
        if (!LevelGenerator.instance.gameWon)
        {
            if (acceptTouch)
            {
                if (TutorialControl.instance.isGamePaused())
                    return;
                bool touching = false;

                if (Input.GetMouseButtonDown(0))
                {
                    inputPos = Input.mousePosition;
                    touching = true;
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    if (!touching)
                    {
                        // A release with x beyond 85% of the width and y below 10% of the height
                        // produces neither swipe nor tap.
                        if (Input.mousePosition.x > Screen.width * 0.85f)
                        {
                            if (Input.mousePosition.y < Screen.height * 0.1f)
                            {
                                if (TutorialControl.instance.isGamePaused())
                                {
                                }
                                else
                                    return;
                            }
                        }

                        // Travel over 10% of the screen height is a swipe: on a 1080-pixel-tall
                        // screen, anything beyond 108 pixels.
                        if (Vector3.Distance(Input.mousePosition, inputPos) > Screen.height * 0.1f)
                        {
                            if (acceptSwipe && GlobalSwipe)
                            {
                                batsmanControl.OnSwipe();
                            }
                        }
                        else

                            if (acceptTap)
                            {
                                StartCoroutine(batsmanControl.OnTap());
                            }


                        inputPos = Input.mousePosition;
                        touching = false;
                    }
                }
            }
        }

        // Sits outside the gameWon check, so shakes are still read after a win; the pause return
        // above skips it only while touch is accepted.
        if (acceptShake)
        {
            if (GlobalShake)
            {
                acceleration = Input.acceleration;
                // Low pass filter
                lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
                deltaAcceleration = acceleration - lowPassValue;

                // Shake detection
                if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
                {
                    batsmanControl.OnShake();
                }
            }
        }

    }

    /// <summary>
    /// Tap and swipe default to true, so ToggleTouch(true) alone re-enables both.
    /// </summary>
    public void ToggleTouch(bool em, bool tap=true, bool sw=true)
    {
        acceptTouch = em;
        acceptTap = tap;
        acceptSwipe = sw;
    }

    public void ToggleSwipe(bool em)
    {
        acceptSwipe = em;
    }

    public void ToggleShake(bool em)
    {
        acceptShake = em;
    }
}
