/*
 * Tracks the pointer and shows the score popups. Each frame, unless GameAttribute reports a pause,
 * Update calls getArrowAngle. While the button is held, it turns the pointer's screen position
 * into the world point stored in target. It does not do this while Linedraw reports the arrow
 * moving. Each start method plays a sound, shows one Spine popup and plays its animation once. It
 * then restarts a coroutine, by name, that hides the popup about half a second later. KeyInput,
 * TouchInput and DirectionAngleInput turn key presses or drags into a DirectionInput. They share
 * currentPos, activeInput, mouseDown and directInput, and resetInput clears that shared state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class Controller : MonoBehaviour
{
    public static Controller instance;
    /// <summary>
    /// Null means no direction has been recognised, and it is the value each detector falls back to
    /// between gestures.
    /// </summary>
    public enum DirectionInput
    {
        Null,
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// The pointer position that drags are measured from. DirectionAngleInput keeps the press point
    /// here, while TouchInput overwrites it every frame.
    /// </summary>
    Vector2 currentPos;
    /// <summary>
    /// Set true when a press starts and cleared when a direction is recognised, so each press
    /// yields at most one direction.
    /// </summary>
    [HideInInspector]
    public bool activeInput;
    
    public bool keyInput;
    public bool touchInput;

    /// <summary>
    /// Set only on a press in KeyInput, DirectionAngleInput and getArrowAngle. It must be true
    /// alongside activeInput before a key or drag is read.
    /// </summary>
    private bool mouseDown;
    DirectionInput directInput;

    public GameObject arrowRefObj;

    /// <summary>
    /// World point under the pointer, refreshed each frame while the button is held. It keeps its
    /// last value after release or while the arrow moves.
    /// </summary>
    [HideInInspector]
    public Vector3 target;

    public GameObject fish1stStop;
    public GameObject fish2ndStop;
    public GameObject fish3rdStop;
    public SkeletonAnimation plus10SkeletonAnimation;
    public SkeletonAnimation plus15SkeletonAnimation;
    public SkeletonAnimation plus20SkeletonAnimation;
    public SkeletonAnimation plus25SkeletonAnimation;
    public SkeletonAnimation plus30SkeletonAnimation;
    public SkeletonAnimation minus20SkeletonAnimation;
    public SkeletonAnimation minus30SkeletonAnimation;
    public SkeletonAnimation minus40SkeletonAnimation;
    public SkeletonAnimation minus50SkeletonAnimation;

    public Camera camera;

    void Start()
    {
        // instance is null until this Start runs, so other scripts must not read it from Awake.
        // Each Controller's Start overwrites it, so the last one to start wins.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, pointer tracking is skipped, so target stays where it was.
        if (GameAttribute.instance.getPause())
            return;

        getArrowAngle();
    }

    /// <summary>
    /// Stopping before starting means repeated calls within half a second keep the popup up for a
    /// full 0.5 s after the latest call. Because both calls use the string overload, the string
    /// must match the hide method's name exactly.
    /// </summary>
    public void startPlus10Anim()
    {
        SoundCtrl.instance.PlayingSound("AddScore");
        string animationName = "animation";
        plus10SkeletonAnimation.gameObject.SetActive(true);
        // Track 0, non-looping, so each call restarts the clip from its beginning.
        plus10SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hidePlus10Anim");
        StartCoroutine("hidePlus10Anim");
    }

    public void startPlus15Anim()
    {
        SoundCtrl.instance.PlayingSound("AddScore");
        string animationName = "animation";
        plus15SkeletonAnimation.gameObject.SetActive(true);
        plus15SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hidePlus15Anim");
        StartCoroutine("hidePlus15Anim");
    }

    public void startPlus20Anim()
    {
        SoundCtrl.instance.PlayingSound("AddScore");
        string animationName = "animation";
        plus20SkeletonAnimation.gameObject.SetActive(true);
        plus20SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hidePlus20Anim");
        StartCoroutine("hidePlus20Anim");
    }

    public void startPlus25Anim()
    {
        SoundCtrl.instance.PlayingSound("AddScore");
        string animationName = "animation";
        plus25SkeletonAnimation.gameObject.SetActive(true);
        plus25SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hidePlus25Anim");
        StartCoroutine("hidePlus25Anim");
    }

    public void startPlus30Anim()
    {
        SoundCtrl.instance.PlayingSound("AddScore");
        string animationName = "animation";
        plus30SkeletonAnimation.gameObject.SetActive(true);
        plus30SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hidePlus30Anim");
        StartCoroutine("hidePlus30Anim");
    }

    /// <summary>
    /// Same pattern as the plus popups, but with the "SubtrctScore" sound key. That key is spelled
    /// as shown and must match what SoundCtrl expects.
    /// </summary>
    public void startMinus20Anim()
    {
        SoundCtrl.instance.PlayingSound("SubtrctScore");
        string animationName = "animation";
        minus20SkeletonAnimation.gameObject.SetActive(true);
        minus20SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hideMinus20Anim");
        StartCoroutine("hideMinus20Anim");
    }

    public void startMinus30Anim()
    {
        SoundCtrl.instance.PlayingSound("SubtrctScore");
        string animationName = "animation";
        minus30SkeletonAnimation.gameObject.SetActive(true);
        minus30SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hideMinus30Anim");
        StartCoroutine("hideMinus30Anim");
    }

    public void startMinus40Anim()
    {
        SoundCtrl.instance.PlayingSound("SubtrctScore");
        string animationName = "animation";
        minus40SkeletonAnimation.gameObject.SetActive(true);
        minus40SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hideMinus40Anim");
        StartCoroutine("hideMinus40Anim");
    }

    public void startMinus50Anim()
    {
        SoundCtrl.instance.PlayingSound("SubtrctScore");
        string animationName = "animation";
        minus50SkeletonAnimation.gameObject.SetActive(true);
        minus50SkeletonAnimation.state.SetAnimation(0, animationName, false);
        StopCoroutine("hideMinus50Anim");
        StartCoroutine("hideMinus50Anim");
    }

    /// <summary>
    /// Adds up smoothDeltaTime, one frame per yield, until the total reaches 0.5. At a steady 60
    /// fps that takes about 30 frames. The loop does not check GameAttribute's pause flag.
    /// </summary>
    IEnumerator hidePlus10Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        // The coroutine runs on the Controller, not on the popup, so hiding the popup here does
        // not stop it.
        plus10SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hidePlus15Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        plus15SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hidePlus20Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        plus20SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hidePlus25Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        plus25SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hidePlus30Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        plus30SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hideMinus20Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        minus20SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hideMinus30Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        minus30SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hideMinus40Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        minus40SkeletonAnimation.gameObject.SetActive(false);
    }

    IEnumerator hideMinus50Anim()
    {
        float count = 0f;
        while (count < 0.5f)
        {
            count += Time.smoothDeltaTime;
            yield return 0;
        }
        minus50SkeletonAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// Any key press arms the detector, then the first of A, D, W, S held sets the direction and
    /// disarms it. For example, pressing D gives Right on that frame. On the next frame activeInput
    /// is false, so the else branch resets directInput to Null and clears mouseDown, and the
    /// direction lasts one frame.
    /// </summary>
    private void KeyInput()
    {
        if (Input.anyKeyDown)
        {
            activeInput = true;
            mouseDown = true;
        }
        
        if (activeInput && mouseDown)
        {
            // The order sets priority: with A and D both held, Left wins.
            if (Input.GetKey(KeyCode.A))
            {
                directInput = DirectionInput.Left;
                activeInput = false;
            }
            else if (Input.GetKey(KeyCode.D))
            {
                directInput = DirectionInput.Right;
                activeInput = false;
            }
            else if (Input.GetKey(KeyCode.W))
            {
                directInput = DirectionInput.Up;
                activeInput = false;
            }
            else if (Input.GetKey(KeyCode.S))
            {
                directInput = DirectionInput.Down;
                activeInput = false;
            }            
        }
        else
        {
            directInput = DirectionInput.Null;
            mouseDown = false;
        }
    }

    /// <summary>
    /// A direction needs more than 40 pixels of movement. Horizontal is tested before vertical, so
    /// a move of +50 x and +60 y gives Right.
    /// </summary>
    private void TouchInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
        }

        if (Input.GetMouseButton(0))
        {
            if (activeInput)
            {
                if (Input.mousePosition.x - currentPos.x > 40f)
                {
                    directInput = DirectionInput.Right;
                    activeInput = false;
                }
                else if (Input.mousePosition.x - currentPos.x < -40f)
                {
                    directInput = DirectionInput.Left;
                    activeInput = false;
                }
                else if (Input.mousePosition.y - currentPos.y > 40f)
                {
                    directInput = DirectionInput.Up;
                    activeInput = false;
                }
                else if (Input.mousePosition.y - currentPos.y < -40f)
                {
                    directInput = DirectionInput.Down;
                    activeInput = false;
                }
            }
            else
            {
                // Once a direction has fired, the next held frame clears it, so each swipe is
                // reported for a single frame.
                directInput = DirectionInput.Null;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            directInput = DirectionInput.Null;
        }

        // currentPos is refreshed every frame, so the 40-pixel threshold applies to movement
        // between consecutive frames, not to total drag distance. A slow drag therefore never
        // registers.
        currentPos = Input.mousePosition;
    }

    /// <summary>
    /// Clears all three shared flags, so the next direction needs a fresh press.
    /// </summary>
    public void resetInput()
    {
        directInput = DirectionInput.Null;
        activeInput = false;
        mouseDown = false;
    }

    /// <summary>
    /// Unlike TouchInput, currentPos stays at the press point, so the 20-pixel threshold is
    /// measured against total drag. GetAngle only returns -90..90, so on the left side the signs
    /// flip. For example, dx = -30 and dy = -40 give atan(1.33) ≈ 53°, which is read as Down.
    /// </summary>
    private void DirectionAngleInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
            mouseDown = true;
        }

        if (Input.GetMouseButton(0) && mouseDown && activeInput)
        {
            // On the press frame the pointer has not moved, so dx and dy are both 0. Neither
            // threshold below is met, and no direction is set.
            float angle = GetAngle(currentPos, Input.mousePosition);

            if (Input.mousePosition.x - currentPos.x > 20f)     //intput Right Direction
            {
                if (angle < 45f && angle > -45f)
                {
                    directInput = DirectionInput.Right;
                    activeInput = false;
                }
                else if (angle >= 45f)
                {
                    directInput = DirectionInput.Up;
                    activeInput = false;
                }
                else if (angle <= -45f)
                {
                    directInput = DirectionInput.Down;
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.x - currentPos.x < -20f)     //intput Left Direction
            {
                if (angle < 45f && angle > -45f)
                {
                    directInput = DirectionInput.Left;
                    activeInput = false;
                }
                else if (angle >= 45f)
                {
                    directInput = DirectionInput.Down;
                    activeInput = false;
                }
                else if (angle <= -45f)
                {
                    directInput = DirectionInput.Up;
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.y - currentPos.y > 20f)     //intput Up Direction
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > 45f && angle <= 90f)
                    {
                        directInput = DirectionInput.Up;
                        activeInput = false;
                    }
                    else if (angle <= 45f && angle >= -45f)
                    {
                        directInput = DirectionInput.Right;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - currentPos.x < 0)
                {
                    if (angle < -45f && angle >= -89f)
                    {
                        directInput = DirectionInput.Up;
                        activeInput = false;
                    }
                    else if (angle >= -45f)
                    {
                        directInput = DirectionInput.Left;
                        activeInput = false;
                    }
                }
            }
            else if (Input.mousePosition.y - currentPos.y < -20f)     //intput Down Direction
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > -89f && angle < -45f)
                    {
                        directInput = DirectionInput.Down;
                        activeInput = false;
                    }
                    else if (angle >= -45f)
                    {
                        directInput = DirectionInput.Right;
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - currentPos.x < 0)
                {
                    if (angle > 45f && angle < 89f)
                    {
                        directInput = DirectionInput.Down;
                        activeInput = false;
                    }
                    else if (angle <= 45f)
                    {
                        directInput = DirectionInput.Left;
                        activeInput = false;
                    }
                }
            }
        }

        // Release clears every flag, so a new press is needed before another direction.
        if (Input.GetMouseButtonUp(0))
        {
            directInput = DirectionInput.Null;
            activeInput = false;
            mouseDown = false;
        }
    }

    /// <summary>
    /// Returns before reading any button state while the arrow moves, so press and release events
    /// in that time are not seen here.
    /// </summary>
    private void getArrowAngle()
    {
        if (Linedraw.instance.isArrowMoveOn() == true)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
            mouseDown = true;
        }

        if (Input.GetMouseButton(0) && mouseDown && activeInput)
        {
            currentPos = Input.mousePosition;
            // The z value is the distance from the camera, so the point lies on the near clip
            // plane.
            target = camera.ScreenToWorldPoint(new Vector3(currentPos.x, currentPos.y, camera.nearClipPlane));
        }

        if (Input.GetMouseButtonUp(0))
        {
            activeInput = false;
            mouseDown = false;
        }
    }

    /// <summary>
    /// Uses the slope only, so opposite directions give the same angle. For example, (10, 10) and
    /// (-10, -10) both give 45°. The result lies within -90..90.
    /// </summary>
    public  float GetAngle(Vector3 from, Vector3 to)
    {
        float radian = Mathf.Atan((to.y - from.y) / (to.x - from.x));

        return RadToDegree(radian);
    }

    /// <summary>
    /// For example, π radians gives 180.
    /// </summary>
    public float RadToDegree(float radian)
    {
        return (radian * 180) / Mathf.PI;
        
    }
}
