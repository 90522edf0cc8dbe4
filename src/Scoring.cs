/*
 * Draws an on-screen score display and moves a follow camera, both reading and writing static
 * state on GameManager. Scoring picks its top-bar texture and counts HardArea objects once in
 * Start. On each unpaused OnGUI it then draws a panel for the current game mode in the
 * bottom-right corner and a centred bar of counters, scaled down through a GUI matrix on screens
 * narrower than 1024 pixels. SmoothFollow keeps a camera mode from 1 to 4, switched by keys and
 * buttons polled in both FixedUpdate and LateUpdate. Each switch reapplies distance, damping,
 * collider and mass presets, and LateUpdate then places the camera for that mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
[ExecuteInEditMode]
public class Scoring : MonoBehaviour
{
    public GUISkin mySkin;
    /// <summary>
    /// Scale-only matrix, built in Start only when the screen is narrower than 1024 pixels;
    /// otherwise it is never assigned or used.
    /// </summary>
    private Matrix4x4 tMatrix;
    private Matrix4x4 tMatrixNormal;
    /// <summary>
    /// Scale factor from a 1024-pixel-wide layout to the real screen. It stays 1 on screens 1024 or
    /// wider, so every "/ dX" and "* dX" below has no effect there.
    /// </summary>
    private float dX = 1;

    public Texture2D guiTOPon;
    public Texture2D guiTOPoff;
    /// <summary>
    /// Set once in Start to either the on or off texture; OnGUI compares against guiTOPon to decide
    /// whether to draw the bonus counters.
    /// </summary>
    private Texture2D guiTOP;
    /// <summary>
    /// Count of HardArea objects in the scene when Start runs; shown as the denominator of the
    /// hard-to-reach counter.
    /// </summary>
    private int htr_num = 0;
    public Texture2D guiTrickMaster;
    public Texture2D guiAirSpeed;
    public Texture2D guiBonusRoundup;
    public Texture2D guiBubbleBonus;

    public void Start()
    {
        // Speed and 1to21 modes always get the off bar, even with the bonus option enabled.
        if (GameManager.opt_gamebonus && GameManager.gameMode != "speed" && GameManager.gameMode != "1to21")
            guiTOP = guiTOPon;
        else
            guiTOP = guiTOPoff;
        // Counted once, so HardArea objects created or destroyed later do not change the total
        // shown.
        htr_num = ((HardArea[])UnityEngine.Object.FindObjectsOfType(typeof(HardArea))).Length;
        if (Screen.width < 1024)
        {
            // Example: an 800-pixel-wide screen gives dX = 800 / 1024 = 0.78125.
            dX = ((float)Screen.width / 1024f);
            Vector3 position = new Vector3(0f, 0f, 0f);
            Quaternion rotation = Quaternion.Euler(0, 0, 0);
            Vector3 scale = new Vector3(dX, dX, 1f);
            Vector3 scaleNormal = new Vector3(1f, 1f, 1f);
            tMatrix = Matrix4x4.TRS(position, rotation, scale);
        }
    }

    public void OnGUI()
    {
        GUI.skin = this.mySkin;
        // While paused nothing is drawn, including the top bar.
        if (!GameManager.pausing)
        {
            if (dX < 1)
            {
                // From here on, coordinates are in the virtual layout. Example at 800x600 with dX
                // 0.78125: Screen.width / dX is 1024 and Screen.height / dX is 768, so a 640x128
                // panel at (1024-640, 768-128) lands on screen at (300, 500) with size 500x100,
                // flush with the bottom-right corner.
                GUI.matrix = tMatrix;
            }
            if (GameManager.gameMode == "Trick")
            {
                GUI.DrawTexture(new Rect(UnityEngine.Screen.width / dX - 640f, UnityEngine.Screen.height / dX - 128f, 640, 128), guiTrickMaster);
                // Group coordinates are relative to this rectangle, so the label positions below
                // stay fixed inside the panel.
                GUI.BeginGroup(new Rect(Screen.width / dX - 525, Screen  .height / dX - 130, 324, 100));

                    // Each of the five goals shows progress over its target (20, 30, 20, 10, 10)
                    // until the count reaches the target, then shows DONE in its place.
                    if (GameManager.superSpin < 20)
                    {
                        // Two-digit zero padding: 7 shows as "07"; values of 100 or more are not
                        // cut.
                        GUI.Label(new Rect(21, 10, 50, 90), GameManager.superSpin.ToString().PadLeft(2, '0'), "interface_values_big");
                        GUI.Label(new Rect(26, 40, 50, 90), "20", "interface_values");
                    }
                    else
                        GUI.Label(new Rect(18, 35, 60, 90), "DONE", "interface_values_small");

                    if (GameManager.hangTime < 30)
                    {
                        GUI.Label(new Rect(88, 10, 50, 90), GameManager.hangTime.ToString().PadLeft(2, '0'), "interface_values_big");
                        GUI.Label(new Rect(93, 40, 50, 90), "30", "interface_values");
                    }
                    else
                        GUI.Label(new Rect(84, 35, 60, 90), "DONE", "interface_values_small");

                    if (GameManager.hangTimeA < 20)
                    {
                        GUI.Label(new Rect(153, 10, 50, 90), GameManager.hangTimeA.ToString().PadLeft(2, '0'), "interface_values_big");
                        GUI.Label(new Rect(157, 40, 50, 90), "20", "interface_values");
                    }
                    else
                        GUI.Label(new Rect(149, 35, 60, 90), "DONE", "interface_values_small");

                    if (GameManager.hangTimeI < 10)
                    {
                        GUI.Label(new Rect(217, 10, 50, 90), GameManager.hangTimeI.ToString().PadLeft(2, '0'), "interface_values_big");
                        GUI.Label(new Rect(221, 40, 50, 90), "10", "interface_values");
                    }
                    else
                        GUI.Label(new Rect(213, 35, 60, 90), "DONE", "interface_values_small");

                    if (GameManager.Wheelie < 10)
                    {
                        GUI.Label(new Rect(280, 10, 50, 90), GameManager.Wheelie.ToString().PadLeft(2, '0'), "interface_values_big");
                        GUI.Label(new Rect(284, 40, 50, 90), "10", "interface_values");
                    }
                    else
                        GUI.Label(new Rect(276, 35, 60, 90), "DONE", "interface_values_small");

                GUI.EndGroup();
            }
            if (GameManager.gameMode == "speed")
            {
                GUI.DrawTexture(new Rect(UnityEngine.Screen.width / dX - 640f, UnityEngine.Screen.height / dX - 128f, 640, 128), guiAirSpeed);
                // Padded to six digits, so 1234 shows as "001234".
                GUI.Label(new Rect(UnityEngine.Screen.width / dX - 346, UnityEngine.Screen.height / dX - 71, 200, 30), GameManager.speedScore.ToString().PadLeft(6, '0'), "interface_values_bigger");
            }
            if (GameManager.gameMode == "bonus")
            {
                GUI.DrawTexture(new Rect(UnityEngine.Screen.width / dX - 640f, UnityEngine.Screen.height / dX - 128f, 640, 128), guiBonusRoundup);
                GUI.Label(new Rect(UnityEngine.Screen.width / dX - 370, UnityEngine.Screen.height / dX - 82, 200, 30), GameManager.num_bonuses.ToString().PadLeft(2, '0'), "interface_values_biggest");
            }
            if (GameManager.gameMode == "1to21")
            {
                GUI.DrawTexture(new Rect(UnityEngine.Screen.width / dX - 640f, UnityEngine.Screen.height / dX - 128f, 640, 128), guiBubbleBonus);
                // Values below 22 are shown zero-padded; 22 and above show "--".
                if (GameManager.nextBubble < 22)
                    GUI.Label(new Rect(UnityEngine.Screen.width / dX - 319, UnityEngine.Screen.height / dX - 101, 200, 30), GameManager.nextBubble.ToString().PadLeft(2, '0'), "interface_values_biggest");
                else
                    GUI.Label(new Rect(UnityEngine.Screen.width / dX - 319, UnityEngine.Screen.height / dX - 101, 200, 30), "--", "interface_values_biggest");

                // The sign is written in front of the padded absolute value, so -42 shows as
                // "-00042" and not "000-42".
                if (GameManager.bubbleScore < 0)
                    GUI.Label(new Rect(UnityEngine.Screen.width / dX - 335, UnityEngine.Screen.height / dX - 47, 200, 30), "-" + Mathf.Abs(GameManager.bubbleScore).ToString().PadLeft(5, '0'), "interface_values_bigger");
                else
                    GUI.Label(new Rect(UnityEngine.Screen.width / dX - 335, UnityEngine.Screen.height / dX - 47, 200, 30), GameManager.bubbleScore.ToString().PadLeft(5, '0'), "interface_values_bigger");

            }
            // The bar's x works out as Screen.width/2 - 512*dX in scaled space. Below 1024 pixels
            // that is always 0, so the scaled bar spans the full width; at 1280 pixels dX is 1 and
            // x is 128, centring the 1024-wide bar.
            GUI.DrawTexture(new Rect(UnityEngine.Screen.width / 2 - 512 * dX, 2, 1024, 128), guiTOP);
            GUI.BeginGroup(new Rect(UnityEngine.Screen.width / 2 - 512 * dX, 2, 1024, 128));
                // The bonus counters are drawn only when Start picked the on texture.
                if (guiTOP == guiTOPon)
                {
                    GUI.Label(new Rect(391, 8, 30, 20), GameManager.bon5000.ToString(), "interface_values");    // bon5000
                    GUI.Label(new Rect(334, 8, 30, 20), GameManager.bon500.ToString(), "interface_values");// bon500
                    GUI.Label(new Rect(271, 8, 30, 20), GameManager.bon100.ToString(), "interface_values");// bon100
                }
                GUI.Label(new Rect(213, 8, 30, 20), GameManager.Wheelie.ToString(), "interface_values");// wheelie
                GUI.Label(new Rect(599, 8, 40, 20), GameManager.hangTime.ToString(), "interface_values_less");
                GUI.Label(new Rect(658, 8, 40, 20), GameManager.hangTimeA.ToString(), "interface_values_less");
                GUI.Label(new Rect(716, 8, 40, 20), GameManager.hangTimeI.ToString(), "interface_values_less");
                GUI.Label(new Rect(779, 8, 40, 20), GameManager.superSpin.ToString(), "interface_values_less");
                // Total shown is rotScore plus bonScore, padded to eight digits.
                GUI.Label(new Rect(432, 16, 160, 20), (GameManager.rotScore + GameManager.bonScore).ToString().PadLeft(8, '0'), "interface_values_big");
                // One decimal place, so 12.34 shows as "12.3 sec".
                GUI.Label(new Rect(474, 51, 100, 20), GameManager.gameTimer.ToString("0.0") + " sec", "interface_values_left");
                // Shown as collected over the total counted in Start, for example "2/5".
                GUI.Label(new Rect(374, 42, 60, 20), GameManager.hardtoreach_num + "/" + htr_num, "interface_values");// bon hardtoreach
                GUI.Label(new Rect(592, 42, 60, 20), GameManager.outofarena_num.ToString(), "interface_values");// bon outofarena
            GUI.EndGroup();
        }
    }

}


/// <summary>
/// Camera that follows a target in one of four modes, moved in LateUpdate after the target has
/// moved for the frame.
/// </summary>
[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public Transform targetCam;
    public Transform targetLock;
    public Transform targetPOV;
    /// <summary>
    /// Active mode. The input bindings name 1 Normal, 2 Top Down, 3 POV and 4 Locked Behind; Start
    /// replaces this value with GameManager.opt_def_camera.
    /// </summary>
    public int cam = 0;
    /// <summary>
    /// Set by any camera input and cleared once the matching preset is applied.
    /// </summary>
    private bool cam_change = false;
    public float targetHeight = 0.0f;
    public float distance = 3.5f;
    public float height = 1.4f;
    public bool cam_trigger = false;
    public float heightDamping = 6.0f;
    public float rotationDamping = 6.0f;
    public float turnFromInput = 25f;
    /// <summary>
    /// Extra camera height in units: raised by one per collision in OnCollisionEnter and eased back
    /// toward zero in LateUpdate.
    /// </summary>
    private float hDiff = 0;
    private RaycastHit hit;
    /// <summary>
    /// -1 sets every bit, so the line-of-sight cast tests all layers unless changed in the
    /// inspector.
    /// </summary>
    public LayerMask mask = -1;
    /// <summary>
    /// Until GameManager.can_start becomes true, LateUpdate forces the collider solid every frame.
    /// </summary>
    private bool starting = false;
    /// <summary>
    /// True while makemeaCollider is waiting, so only one such coroutine runs at a time.
    /// </summary>
    private bool checkingTrigger = false;
    public SphereCollider mySphereCollider;
    public MotionBlur myMotionBlur;
    public Car carLogic;
    /// <summary>
    /// FixedUpdate and LateUpdate do nothing until Start has applied the first preset.
    /// </summary>
    private bool amReady = false;
    /// <summary>
    /// Both FixedUpdate and LateUpdate poll the same button, and GetKeyDown stays true for the
    /// whole frame. Without this check, one press could advance the mode two or more times.
    /// </summary>
    private int cycledFrame = -1;   // the frame whose button press has already cycled the camera

    private Transform myT;
    /// <summary>
    /// Caches the transform once, for use on every frame.
    /// </summary>
    public void Awake() { myT = transform; }

    public void Start()
    {
        cam = GameManager.opt_def_camera;
        mySphereCollider = (SphereCollider)gameObject.GetComponent(typeof(SphereCollider));
        myMotionBlur = (MotionBlur)gameObject.GetComponent(typeof(MotionBlur));
        // Presets for modes 1 and 2 set mass 50 here, while the runtime switches below set 10. A
        // default outside 1 to 4 keeps the inspector values.
        if (cam == 1)
        {
            targetHeight = 1.0f;
            distance = 4.0f;
            height = 1.5f;
            heightDamping = 10.0f;
            rotationDamping = 10.0f;
            turnFromInput = 25f;
            mySphereCollider.radius = 1f;
            rigidbody.mass = 50f;
        }
        if (cam == 2)
        {
            targetHeight = 1.5f;
            distance = 6.0f;
            height = 8.0f;
            heightDamping = 4.0f;
            rotationDamping = 4.0f;
            turnFromInput = 25f;
            mySphereCollider.radius = 0.5f;
            rigidbody.mass = 50f;
        }
        if (cam == 3)
        {
            // Modes 3 and 4 shrink the collider to zero radius and make the body nearly
            // weightless.
            mySphereCollider.radius = 0;
            rigidbody.mass = 0.001f;
        }
        if (cam == 4)
        {
            mySphereCollider.radius = 0;
            rigidbody.mass = 0.001f;
        }
        amReady = true;
    }

    public void FixedUpdate()
    {
        if (amReady == true)
        {
            if (Input.GetKeyDown("joystick button 4") && cycledFrame != Time.frameCount)
            {
                cycledFrame = Time.frameCount;
                cam++;
                // Cycling wraps 4 back to 1, so the button steps 1, 2, 3, 4, 1.
                if (cam > 4) cam = 1;
                cam_change = true;
            }
            // The key-up bindings jump straight to a mode. If several fire at once, the later
            // check wins, so 4 beats 1.
            if (Input.GetKeyUp("1") || Input.GetKeyUp(KeyCode.Keypad1) || Input.GetButtonUp("Camera Normal"))
            {
                cam = 1;
                cam_change = true;
            }
            if (Input.GetKeyUp("2") || Input.GetKeyUp(KeyCode.Keypad2) || Input.GetButtonUp("Camera Top Down"))
            {
                cam = 2;
                cam_change = true;
            }
            if (Input.GetKeyUp("3") || Input.GetKeyUp(KeyCode.Keypad3) || Input.GetButtonUp("Camera POV"))
            {
                cam = 3;
                cam_change = true;
            }
            if (Input.GetKeyUp("4") || Input.GetKeyUp(KeyCode.Keypad4) || Input.GetButtonUp("Camera Locked Behind"))
            {
                cam = 4;
                cam_change = true;
            }
            // Only the branch for the current mode runs, and it clears the flag so the preset is
            // applied once per change.
            if (cam_change)
            {
                if (cam == 1)
                {
                    targetHeight = 1.0f;
                    distance = 4.0f;
                    height = 1.5f;
                    heightDamping = 10.0f;
                    rotationDamping = 10.0f;
                    turnFromInput = 25f;
                    mySphereCollider.radius = 1f;
                    rigidbody.mass = 10f;
                    cam_change = false;
                }
                else if (cam == 2)
                {
                    targetHeight = 1.5f;
                    distance = 6.0f;
                    height = 8.0f;
                    heightDamping = 4.0f;
                    rotationDamping = 4.0f;
                    turnFromInput = 25f;
                    mySphereCollider.radius = 0.5f;
                    rigidbody.mass = 10f;
                    cam_change = false;
                }
                else if (cam == 3)
                {
                    mySphereCollider.radius = 0;
                    rigidbody.mass = 0.001f;
                    cam_change = false;
                }
                else if (cam == 4)
                {
                    mySphereCollider.radius = 0;
                    rigidbody.mass = 0.001f;
                    cam_change = false;
                }
            }
        }
    }

    public void LateUpdate()
    {
        if (amReady == true)
        {
            // Same input handling as FixedUpdate, so a press is seen even in frames where
            // FixedUpdate does not run.
            if (Input.GetKeyDown("joystick button 4") && cycledFrame != Time.frameCount)
            {
                cycledFrame = Time.frameCount;
                cam++;
                if (cam > 4) cam = 1;
                cam_change = true;
            }
            if (Input.GetKeyUp("1") || Input.GetKeyUp(KeyCode.Keypad1) || Input.GetButtonUp("Camera Normal"))
            {
                cam = 1;
                cam_change = true;
            }
            if (Input.GetKeyUp("2") || Input.GetKeyUp(KeyCode.Keypad2) || Input.GetButtonUp("Camera Top Down"))
            {
                cam = 2;
                cam_change = true;
            }
            if (Input.GetKeyUp("3") || Input.GetKeyUp(KeyCode.Keypad3) || Input.GetButtonUp("Camera POV"))
            {
                cam = 3;
                cam_change = true;
            }
            if (Input.GetKeyUp("4") || Input.GetKeyUp(KeyCode.Keypad4) || Input.GetButtonUp("Camera Locked Behind"))
            {
                cam = 4;
                cam_change = true;
            }

            if (cam_change)
                if (cam == 1)
                {
                    targetHeight = 1.0f;
                    distance = 4.0f;
                    height = 1.5f;
                    heightDamping = 10.0f;
                    rotationDamping = 10.0f;
                    turnFromInput = 25f;
                    mySphereCollider.radius = 1f;
                    rigidbody.mass = 10f;
                    cam_change = false;
                }
                else if (cam == 2)
                {
                    targetHeight = 1.5f;
                    distance = 6.0f;
                    height = 8.0f;
                    heightDamping = 4.0f;
                    rotationDamping = 4.0f;
                    turnFromInput = 25f;
                    mySphereCollider.radius = 0.5f;
                    rigidbody.mass = 10f;
                    cam_change = false;
                }
                else if (cam == 3)
                {
                    mySphereCollider.radius = 0;
                    rigidbody.mass = 0.001f;
                    cam_change = false;
                }
                else if (cam == 4)
                {
                    mySphereCollider.radius = 0;
                    rigidbody.mass = 0.001f;
                    cam_change = false;
                }

            // Before the game may start, the collider is kept solid; after that the line-of-sight
            // logic below may toggle it.
            if (!starting) collider.isTrigger = false;
            if (GameManager.can_start && !starting) starting = true;
            
            // Example: speedoRPM 20 gives blur 0.4 and a field of view of 80; speedoRPM 100 clamps
            // to blur 0.7 and a field of view of 110.
            if (GameManager.opt_motionblur && GameManager.opt_motionblurscale)
                if (cam == 1 || cam == 3 || cam == 4)
                {
                    myMotionBlur.blurAmount = Mathf.Clamp(GameManager.speedoRPM * 0.02f, 0.2f, 0.7f);
                    Camera.main.fieldOfView = 70 + Mathf.Clamp(GameManager.speedoRPM * 0.5f, 0, 40);
                }

            // Eases the bump toward zero: at a deltaTime of 0.02 a value of 1 becomes 0.98 in one
            // frame.
            if (hDiff > 0) hDiff = Mathf.Lerp(hDiff, 0, Time.deltaTime);

            float wantedRotationAngle = 0;
            float wantedHeight;
            float currentRotationAngle;
            float currentHeight;
            Quaternion currentRotation;
            Vector3 targetCamPos;
            Vector3 lookPosition;


            // Auto-Fix Cam Start POS :: YES, it's STUPID
            if (GameManager.teleporting && GameManager.teleportingCam)
            {
                // Snaps the camera 3.5 units along -z and 1.4 units above the target, then clears
                // both flags so this runs once per teleport.
                myT.position = target.position;
                myT.position = new Vector3(myT.position.x, myT.position.y, myT.position.z - 3.5f);
                myT.position = new Vector3(myT.position.x, myT.position.y + 1.4f, myT.position.z);
                GameManager.teleporting = false;
                GameManager.teleportingCam = false;
            }

            if (cam == 1)
            {
                if (!cam_trigger)
                {
                    // With the option on, rotation damping drifts toward the target's angular
                    // speed, so faster spinning makes the camera turn more quickly.
                    if (GameManager.opt_camerarotdampening)
                        rotationDamping = Mathf.Lerp(rotationDamping, Mathf.Abs(rigidbody.angularVelocity.magnitude), Time.deltaTime * 1);
                    // Reapplied every frame, so mode 1 always returns to these values and carries
                    // the hDiff bump in its height.
                    distance = 4.0f;
                    height = 1.5f + hDiff;
                }
            }
            else if (cam == 2)
            {
                distance = 6.0f;
                height = 8.0f;
            }

            // Chase logic for modes 1 and 2, and also for any value below 1.
            if (cam < 3)
            {
                // turn the camera collider into a trigger while level geometry blocks the view
                if (Physics.Linecast(myT.position, targetCam.position, out hit, mask))
                {
                    // A blocking object whose name contains "evel" turns the camera collider into
                    // a trigger so the camera can pass through it. Any other hit while already a
                    // trigger starts the two-second timer that makes it solid again; no hit leaves
                    // it unchanged.
                    if (hit.transform.name.IndexOf("evel") > -1)
                    {
                        collider.isTrigger = true;
                    }
                    else if (collider.isTrigger && !checkingTrigger)
                    {
                        StartCoroutine(makemeaCollider());
                    }
                }

                // Calculate the current rotation angles
                if (!target.rigidbody.IsSleeping())
                    wantedRotationAngle = Quaternion.LookRotation(target.rigidbody.velocity).eulerAngles.y;

                // GetAxisRaw ranges from -1 to 1, so full steering adds up to turnFromInput
                // degrees; with 25, full right aims 25 degrees to the right of the travel
                // direction.
                wantedRotationAngle += Input.GetAxisRaw("Horizontal") * turnFromInput;

                wantedHeight = target.position.y + height;
                currentRotationAngle = myT.eulerAngles.y;
                currentHeight = myT.position.y;

                // Damp the rotation around the y-axis
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
                // Panning adds up to 15 degrees after the damping step, so it is not smoothed in
                // this frame.
                currentRotationAngle += Input.GetAxisRaw("camPAN")*15;

                // Damp the height
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight + hDiff, heightDamping * Time.deltaTime);

                // Convert the angle into a rotation
                currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

                // Set the position of the camera on the x-z plane to:
                // distance meters behind the target
                targetCamPos = targetCam.position;
                // The look point is taken before the targetHeight offset, so the camera aims at
                // targetCam itself while sitting relative to a raised point.
                lookPosition = targetCamPos;
                targetCamPos.y = targetCamPos.y + targetHeight;
                // Example: at a yaw of 90 degrees forward is +x, so a distance of 4 puts the point
                // 4 units along -x from targetCam.
                targetCamPos -= currentRotation * Vector3.forward * distance;
                // Only x and z of this eased position are kept; y is overwritten by the damped
                // height next.
                myT.position = Vector3.Lerp(myT.position, targetCamPos, Time.deltaTime*6);

                // Set the height of the camera
                myT.position = new Vector3(myT.position.x, currentHeight, myT.position.z);

                // Always look at the target
                myT.LookAt(lookPosition);
            }
            else if (cam == 3)
            {
                // POV copies the mount exactly, with no smoothing.
                myT.position = targetPOV.position;
                myT.rotation = targetPOV.rotation;
            }
            else if (cam == 4)
            {
                // Locked mode eases toward the mount at twice the chase rate and keeps facing the
                // target.
                myT.position = Vector3.Lerp(myT.position, targetLock.position, Time.deltaTime * 12);
                myT.LookAt(target);
            }
        }
    }

    /// <summary>
    /// Waits two seconds, then makes the collider solid again. checkingTrigger blocks a second
    /// start while this one waits.
    /// </summary>
    public IEnumerator makemeaCollider()
    {
        checkingTrigger = true;
        yield return new WaitForSeconds(2);
        collider.isTrigger = false;
        checkingTrigger = false;
    }

    /// <summary>
    /// Each contact with an object whose name contains "evel" raises the camera by one more unit,
    /// which LateUpdate then decays.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name.IndexOf("evel") > -1)
            hDiff++;
    }
}
