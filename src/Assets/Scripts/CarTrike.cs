/*
 * Drives a three-wheeled player vehicle: it turns keyboard and axis input into rigidbody forces,
 * into a simulated motor speed handed to three wheel scripts, and into airborne tricks, and it
 * reports scores and pickups through static GameManager fields. Main links the wheel scripts, and
 * it has to run before Update and FixedUpdate, because both read the wheels' wheeloff flags. Start
 * finds scene objects by name and hooks up the camera and the follow object. Update handles
 * one-off actions, ground detection, spin and hang-time scoring and exhaust effects, while
 * FixedUpdate applies continuous forces and advances the motor model. OnTriggerEnter scores
 * pickups by matching substrings of collider names, and coroutines show timed GUI textures and
 * audio.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CarTrike : MonoBehaviour
{
	public GUISkin mySkin;

	public ParticleEmitter exhaust_l;

	public ParticleEmitter exhaust_r;

	public Light exlight_l;

	public Light exlight_r;

	public ParticleEmitter teleport_particle;

	public ParticleEmitter pink_particles;

	public ParticleEmitter green_particles;

	public ParticleEmitter yellow_particles;

	public ParticleEmitter blue_particles;

	public ParticleEmitter red_particles;

	public ParticleEmitter ss_particles;

	public Transform audio_engine;

	public Transform audio_spinout;

	public Transform audio_hangtime;

	public Transform audio_brakes;

	public Transform bump;

	public AudioClip hangTime;

	public AudioClip hangTimeA;

	public AudioClip hangTimeI;

	public AudioClip teleportAudio;

	/// <summary>
	/// One-shot latches, one per hang-time tier. Each is cleared when its tier is awarded in the
	/// air and set again on landing, so a tier counts at most once per flight.
	/// </summary>
	private bool canHT;

	private bool canHTI;

	private bool canHTA;

	private int count_1to41;

	private GameObject superspinout;

	private GameObject trickmaster;

	private GameObject collectedError;

	private GUIText nextBubble;

	private GameObject rev_mirror;

	private GameObject gameStatus;

	public GameObject arrow;

	/// <summary>
	/// Transform of the scene object named by GameManager.nextBubble. In 1to21 mode the arrow is
	/// turned toward it on every physics step.
	/// </summary>
	private Transform arrowTarget;

	public Transform camPOV;

	public Transform camLOCK;

	public Transform camTARGET;

	private GameObject camMAIN;

	public Transform wheelFL;

	public Transform wheelFR;

	public Transform wheelM;

	public TrailRenderer wheelFL_trail;

	public TrailRenderer wheelFR_trail;

	public TrailRenderer wheelM_trail;

	public Transform audioBonus;

	/// <summary>
	/// Seconds spent airborne in the current flight. It drives the hang-time tiers and goes back to
	/// zero on landing.
	/// </summary>
	private float flyTime;

	private float wheelTime;

	/// <summary>
	/// Seconds both front wheels have been off while a wheelie is requested. Going past 0.5 awards
	/// one wheelie.
	/// </summary>
	private float wheelieTime;

	public bool frontWheelSteering;

	public bool rearWheelSteering;

	public bool frontWheelDrive;

	public bool rearWheelDrive;

	public float minSteeringAngle;

	public float maxSteeringAngle;

	public float highSpeed;

	public float motorMass;

	public float motorDrag;

	public float maxAcceleration;

	public float maxMotorSpeed;

	public float minTorque;

	public float maxTorque;

	public Vector3 centerOfMass;

	private RaycastHit hit;

	/// <summary>
	/// True only while all three wheels report wheeloff and col_onGround is false. It starts true,
	/// so the first touchdown plays the bump sound.
	/// </summary>
	private bool offGround;

	/// <summary>
	/// Set by contacts with colliders whose name contains "evel", and recomputed on each running
	/// Update from the wheel flags and the speed.
	/// </summary>
	public bool col_onGround;

	/// <summary>
	/// Cooldown deadlines measured on Time.fixedTime. Each action is refused until the clock passes
	/// its deadline.
	/// </summary>
	private float nextJump;

	private float nextReset;

	private float nextMirror;

	private float nextWheelie;

	private float nextTeleport;

	/// <summary>
	/// Seconds of continuous fast airborne spin. It resets whenever the spin condition fails.
	/// </summary>
	private float spinner;

	/// <summary>
	/// Lets only one showSuperSpin sequence run at a time. That coroutine clears the flag and sets
	/// it back two seconds later.
	/// </summary>
	private bool cansuperspin;

	/// <summary>
	/// The GameManager counters as last seen. In Trick mode they are compared each frame to detect
	/// a new award.
	/// </summary>
	private int old_superspin;

	private int old_hangtime;

	private int old_hangtimeA;

	private int old_hangtimeI;

	private WheelTrike scriptWheelFL;

	private WheelTrike scriptWheelFR;

	private WheelTrike scriptWheelM;

	/// <summary>
	/// Smoothed steering value that eases toward the raw horizontal axis, or back toward zero when
	/// no key is held.
	/// </summary>
	public float steeringInput;

	public float motorInput;

	/// <summary>
	/// FixedUpdate clamps this to 1..1000, so it stays nonzero where it is used as a divisor.
	/// </summary>
	public float motorTorque;

	public float motorAccel;

	/// <summary>
	/// Simulated motor speed that all three wheel scripts share. A negative throttle can drive it
	/// negative.
	/// </summary>
	public float motorSpeed;

	/// <summary>
	/// Degrees, interpolated from maxSteeringAngle at rest down to minSteeringAngle at highSpeed.
	/// </summary>
	public float steeringAngle;

	private Transform carFollow;

	private gameTimer gTimer;

	/// <summary>
	/// Local position that the centre of mass eases toward while a wheelie is held.
	/// </summary>
	public Transform com_wheelie;

	/// <summary>
	/// Field defaults. The public fields are serialized, so values set on the component in the
	/// scene take their place.
	/// </summary>
	public CarTrike()
	{
		canHT = true;
		canHTI = true;
		canHTA = true;
		count_1to41 = 0;
		flyTime = 0f;
		wheelTime = 0f;
		wheelieTime = 0f;
		frontWheelSteering = false;
		rearWheelSteering = false;
		frontWheelDrive = false;
		rearWheelDrive = false;
		minSteeringAngle = 0f;
		maxSteeringAngle = 0f;
		highSpeed = 0f;
		// motorMass divides the motor acceleration, so a default of 1 keeps that division finite.
		motorMass = 1f;
		motorDrag = 0f;
		maxAcceleration = 0f;
		maxMotorSpeed = 0f;
		minTorque = 0f;
		maxTorque = 0f;
		// Starting airborne makes the first landing count as a touchdown.
		offGround = true;
		col_onGround = true;
		nextJump = 0f;
		nextReset = 0f;
		nextMirror = 0f;
		nextWheelie = 0f;
		nextTeleport = 0f;
		spinner = 0f;
		cansuperspin = false;
		old_superspin = 0;
		old_hangtime = 0;
		old_hangtimeA = 0;
		old_hangtimeI = 0;
		steeringInput = 0f;
		motorInput = 0f;
		motorTorque = 0f;
		motorAccel = 0f;
		motorSpeed = 0f;
		steeringAngle = 0f;
	}

	public void Start()
	{
		// GameObject.Find returns null for a missing name, so the scene must contain carFollow,
		// GameStatus, superspinout, trickmaster, collectedError and camera_Main, and this object
		// needs a child named Mirror.
		carFollow = GameObject.Find("carFollow").transform;
		// Sets myTarget on the carFollow component by name at runtime, so that object follows this
		// trike. Its forward and right axes then aim the air-control forces in FixedUpdate.
		RuntimeServices.SetProperty(carFollow.gameObject.GetComponent("carFollow"), "myTarget", transform);
		gTimer = (gameTimer)GameObject.Find("GameStatus").GetComponent("gameTimer");
		// Trails start at zero length. Update grows them toward 0.3 only while the trike is
		// airborne.
		wheelM_trail.time = 0f;
		wheelFR_trail.time = 0f;
		wheelFL_trail.time = 0f;
		superspinout = GameObject.Find("superspinout");
		trickmaster = GameObject.Find("trickmaster");
		collectedError = GameObject.Find("collectedError");
		rev_mirror = transform.FindChild("Mirror").gameObject;
		if (!GameManager.opt_carfxexhaust)
		{
			exlight_r.enabled = false;
			exlight_l.enabled = false;
		}
		else
		{
			exlight_r.enabled = true;
			exlight_l.enabled = true;
		}
		if (GameManager.gameMode == "1to21")
		{
			// Bubbles are scene objects named by their number, and the sequence restarts at 1.
			GameManager.nextBubble = 1;
			arrowTarget = GameObject.Find(GameManager.nextBubble.ToString()).transform;
		}
		camMAIN = GameObject.Find("camera_Main");
		SmoothFollow follow = (SmoothFollow)camMAIN.GetComponent(typeof(SmoothFollow));
		follow.target = gameObject.transform;
		follow.targetCam = camTARGET;
		follow.targetLock = camLOCK;
		follow.targetPOV = camPOV;
		cansuperspin = true;
		// Any nonzero option value shows the mirror.
		if (GameManager.opt_mirror != 0)
		{
			rev_mirror.SetActiveRecursively(true);
		}
		else
		{
			rev_mirror.SetActiveRecursively(false);
		}
		superspinout.guiTexture.enabled = false;
		// A true opt_enginesound silences the engine: the sound plays only when the option is
		// false and effects are allowed. opt_bumpsound and opt_breaksound work the same way below.
		if (!GameManager.opt_enginesound && GameManager.instance.can_sfx())
		{
			audio_engine.audio.Play();
		}
		else
		{
			audio_engine.audio.Stop();
		}
	}

	/// <summary>
	/// Draws a slowmo badge while Slowmo is held, and a flip badge while shift is held in the air.
	/// In timed and crazy modes they sit on the bottom edge, otherwise 100 pixels higher. On a
	/// 1024x768 screen the box spans x 384..640, and y 640..768 or 540..668.
	/// </summary>
	public void OnGUI()
	{
		if (Input.GetButton("Slowmo") && GameManager.can_start)
		{
			GUI.skin = mySkin;
			if (GameManager.gameMode == "timed" || GameManager.gameMode == "crazy")
			{
				GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 128, 256f, 128f), string.Empty, "slowmo");
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 228, 256f, 128f), string.Empty, "slowmo");
			}
		}
		// Returns unless a shift key is held and the trike is airborne after the game has started.
		if (!(Input.GetKey("left shift") || Input.GetKey("right shift")) || !(offGround & GameManager.can_start))
		{
			return;
		}
		GUI.skin = mySkin;
		if (GameManager.gameMode == "timed" || GameManager.gameMode == "crazy")
		{
			GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 128, 256f, 128f), string.Empty, "flip");
		}
		else
		{
			GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 228, 256f, 128f), string.Empty, "flip");
		}
	}

	/// <summary>
	/// Plays a clip on the hang-time source and ducks the music to 0.22 until the clip ends, then
	/// restores it to 0.65. Used for the hang-time tiers and for teleports. With effects disabled
	/// it does nothing and leaves the music alone.
	/// </summary>
	public IEnumerator playHangtime(object clip)
	{
		if (GameManager.instance.can_sfx())
		{
			audio_hangtime.audio.clip = (AudioClip)clip;
			GameManager.instance.music_volume(0.22f);
			audio_hangtime.audio.Play();
			// Yields once per frame. If a later call swaps the clip, this loop keeps waiting on
			// that clip too.
			while (audio_hangtime.audio.isPlaying)
			{
				yield return null;
			}
			GameManager.instance.music_volume(0.65f);
		}
	}

	public void Update()
	{
		if (GameManager.pausing)
		{
			return;
		}
		if (GameManager.can_start)
		{
			// Jump is allowed only on the ground, at most once per second, and only while
			// GameManager.jumping is clear. The superjump pickup raises the upward force from 2000
			// to 5000.
			if (Input.GetButton("jump") && !GameManager.jumping && Input.GetButton("jump") && Time.fixedTime > nextJump && !offGround)
			{
				if (!GameManager.superjumpEnabled)
				{
					rigidbody.AddForce(Vector3.up * 2000f);
				}
				else
				{
					rigidbody.AddForce(Vector3.up * 5000f);
				}
				nextJump = Time.fixedTime + 1f;
				GameManager.jumping = true;
			}
			// Reset works on the ground, or in the air once speed is below 2, with a one-second
			// cooldown. It lifts the trike 0.65 up and 0.5 along world z, then zeroes roll and
			// then pitch, keeping the heading.
			if (Input.GetButtonDown("reset") && !GameManager.resetting && Input.GetButtonDown("reset") && Time.fixedTime > nextReset && (!offGround || rigidbody.velocity.magnitude < 2f))
			{
				transform.position = transform.position + new Vector3(0f, 0.65f, 0.5f);
				Vector3 angles = transform.eulerAngles;
				angles.z = 0f;
				transform.eulerAngles = angles;
				// Angles are re-read after the z write, so the pitch edit starts from the already
				// levelled rotation.
				angles = transform.eulerAngles;
				angles.x = 0f;
				transform.eulerAngles = angles;
				nextReset = Time.fixedTime + 1f;
				GameManager.resetting = true;
			}
			// Turns the heading by 180 degrees and levels the trike. It needs the mirror pickup
			// and has a one-second cooldown.
			if (Input.GetButtonDown("mirror") && !GameManager.mirroring && GameManager.mirrorEnabled && Input.GetButtonDown("mirror") && Time.fixedTime > nextMirror)
			{
				transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y + 180f, 0f);
				nextMirror = Time.fixedTime + 1f;
				GameManager.mirroring = true;
			}
			// With speed at or below 1 the trike counts as grounded even if every wheel is off,
			// for example while lying still on its side, so jump and reset stay available.
			if (scriptWheelFL.wheeloff && scriptWheelFR.wheeloff && scriptWheelM.wheeloff && rigidbody.velocity.magnitude > 1f)
			{
				col_onGround = false;
			}
			else
			{
				col_onGround = true;
			}
			// With col_onGround just computed, this holds exactly when all wheels are off and the
			// speed is above 1.
			if (scriptWheelFL.wheeloff && scriptWheelFR.wheeloff && scriptWheelM.wheeloff && !col_onGround)
			{
				offGround = true;
				wheelTime = 0f;
				wheelieTime = 0f;
				if (GameManager.opt_carfx)
				{
					// While flying, the trails close 2*deltaTime of the gap to 0.3 each frame. At
					// 60 fps that is about 3 percent per frame.
					wheelFR_trail.time = Mathf.Lerp(wheelFR_trail.time, 0.3f, Time.deltaTime * 2f);
					wheelFL_trail.time = Mathf.Lerp(wheelFL_trail.time, 0.3f, Time.deltaTime * 2f);
					wheelM_trail.time = Mathf.Lerp(wheelM_trail.time, 0.3f, Time.deltaTime * 2f);
				}
				// In speed mode every airborne frame above 40 on the speedo adds a point, so this
				// score depends on the frame rate.
				if (GameManager.gameMode == "speed" && GameManager.speedoRPM > 40)
				{
					GameManager.speedScore = checked(GameManager.speedScore + 1);
				}
			}
			else
			{
				// The bump plays only on the frame of touchdown, because offGround still holds the
				// previous frame's true.
				if (!GameManager.opt_bumpsound && offGround && GameManager.instance.can_sfx())
				{
					bump.audio.Play();
				}
				offGround = false;
				if (GameManager.opt_carfx)
				{
					wheelFR_trail.time = Mathf.Lerp(wheelFR_trail.time, 0f, Time.deltaTime * 2f);
					wheelFL_trail.time = Mathf.Lerp(wheelFL_trail.time, 0f, Time.deltaTime * 2f);
					wheelM_trail.time = Mathf.Lerp(wheelM_trail.time, 0f, Time.deltaTime * 2f);
				}
			}
			// An airborne spin faster than 3.5 rad/s adds half the rate, rounded, to rotScore on
			// each frame. For example, 8 rad/s adds 4.
			if (rigidbody.angularVelocity.magnitude > 3.5f && cansuperspin && offGround)
			{
				GameManager.rotScore = checked((int)(GameManager.rotScore + Mathf.Round(rigidbody.angularVelocity.magnitude / 2f)));
				// Holding the spin for more than 0.6 s starts the super-spin display, and
				// cansuperspin blocks repeats while it runs.
				spinner += Time.deltaTime;
				if (spinner > 0.6f && cansuperspin)
				{
					StartCoroutine_Auto(showSuperSpin());
				}
			}
			else
			{
				spinner = 0f;
			}
			// Each tier fires once per flight as flyTime passes it. A 4.5 s flight awards hangTime
			// at 1.8 s, hangTimeA at 3 s and hangTimeI at 4 s, each in its own frame.
			if (offGround)
			{
				flyTime += Time.deltaTime;
				if (flyTime > 4f && canHTI)
				{
					GameManager.hangTimeI = checked(GameManager.hangTimeI + 1);
					if (canHTI)
					{
						StartCoroutine_Auto(playHangtime(hangTimeI));
					}
					canHTI = false;
				}
				if (flyTime > 3f && canHTA)
				{
					GameManager.hangTimeA = checked(GameManager.hangTimeA + 1);
					if (canHTA)
					{
						StartCoroutine_Auto(playHangtime(hangTimeA));
					}
					canHTA = false;
				}
				if (flyTime > 1.8f && canHT)
				{
					GameManager.hangTime = checked(GameManager.hangTime + 1);
					if (canHT)
					{
						StartCoroutine_Auto(playHangtime(hangTime));
					}
					canHT = false;
				}
			}
			else
			{
				if (Input.GetButton("brake"))
				{
					// If any wheel touches, braking pulls the velocity toward zero by 5*deltaTime
					// of itself per frame. The brake volume follows the remaining speed, and the
					// sound stops once speed is below 1.
					if (!scriptWheelFL.wheeloff || !scriptWheelFR.wheeloff || !scriptWheelM.wheeloff)
					{
						rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, new Vector3(0f, 0f, 0f), Time.deltaTime * 5f);
						float vol = Vector3.Distance(rigidbody.velocity, new Vector3(0f, 0f, 0f));
						audio_brakes.audio.volume = vol;
						if (!audio_brakes.audio.isPlaying && vol > 1f && GameManager.instance.can_sfx() && !GameManager.opt_breaksound)
						{
							audio_brakes.audio.Play();
						}
						if (vol < 1f)
						{
							audio_brakes.audio.Stop();
							audio_brakes.audio.volume = 0f;
						}
					}
				}
				else if (audio_brakes.audio.isPlaying)
				{
					audio_brakes.audio.Stop();
				}
				// Landing re-arms all three hang-time tiers.
				flyTime = 0f;
				canHT = true;
				canHTI = true;
				canHTA = true;
			}
		}
		// Runs even before the game starts. Any rise in a hang-time counter since the last frame
		// shows the trickmaster badge, and the stored values are refreshed every frame.
		if (GameManager.gameMode == "Trick")
		{
			if (old_hangtime < GameManager.hangTime)
			{
				StartCoroutine_Auto(showTrickmaster());
			}
			if (old_hangtimeA < GameManager.hangTimeA)
			{
				StartCoroutine_Auto(showTrickmaster());
			}
			if (old_hangtimeI < GameManager.hangTimeI)
			{
				StartCoroutine_Auto(showTrickmaster());
			}
			old_superspin = GameManager.superSpin;
			old_hangtime = GameManager.hangTime;
			old_hangtimeA = GameManager.hangTimeA;
			old_hangtimeI = GameManager.hangTimeI;
		}
		// Exhaust size and light scale with motorTorque while motorSpeed is positive. A torque of
		// 10 gives particle sizes of 1.4 to 1.6 and a light intensity of about 6.7 with range 10.
		if (motorSpeed > 0f)
		{
			exhaust_l.minSize = (exhaust_r.minSize = motorTorque * 0.14f);
			exhaust_l.maxSize = (exhaust_r.maxSize = motorTorque * 0.16f);
			if (exlight_l.gameObject.active && exlight_r.gameObject.active)
			{
				exlight_l.intensity = (exlight_r.intensity = motorTorque / 1.5f);
				exlight_l.range = (exlight_r.range = motorTorque);
			}
			if (GameManager.car_choice == 1)
			{
				// For car choice 1 the particles are also blown backward along local z at half the
				// torque.
				float exhaustSpeed = motorTorque * 0.5f * -1f;
				Vector3 velocityR = exhaust_r.localVelocity;
				velocityR.z = exhaustSpeed;
				exhaust_r.localVelocity = velocityR;
				Vector3 velocityL = exhaust_l.localVelocity;
				velocityL.z = exhaustSpeed;
				exhaust_l.localVelocity = velocityL;
			}
		}
		else
		{
			// When the motor is not moving forward, the particles shrink to 0.001 and the lights
			// go dark.
			exhaust_l.minSize = (exhaust_r.minSize = (exhaust_l.maxSize = (exhaust_r.maxSize = 0.001f)));
			if (exlight_l.gameObject.active && exlight_r.gameObject.active)
			{
				exlight_l.intensity = (exlight_r.intensity = 0f);
			}
			exlight_l.range = (exlight_r.range = 0f);
		}
	}

	/// <summary>
	/// Applies control forces each physics step and then advances the motor model. Before the game
	/// starts the rigidbody is put to sleep, but the steering and motor lines at the end still run.
	/// </summary>
	public void FixedUpdate()
	{
		if (!GameManager.pausing)
		{
			// The arrow follows only while fewer than 22 bubbles have been reached. This matches
			// the guard in OnTriggerEnter, beyond which arrowTarget is no longer updated.
			if (GameManager.gameMode == "1to21" && GameManager.nextBubble < 22)
			{
				arrow.transform.LookAt(arrowTarget);
			}
			if (GameManager.can_start)
			{
				GameManager.speedoRPM = rigidbody.velocity.magnitude;
				// On the ground, shift plus up performs a wheelie unless the brake sound is
				// playing or a cooldown is active. No wheelie starts once the count reaches 99.
				if (!offGround)
				{
					if (GameManager.Wheelie < 99)
					{
						if ((Input.GetKey("left shift") || Input.GetKey("right shift")) && Input.GetKey("up") && !audio_brakes.audio.isPlaying && Time.fixedTime > nextWheelie)
						{
							// The centre of mass moves toward com_wheelie gradually. Releasing the
							// keys restores the configured centerOfMass at once.
							rigidbody.centerOfMass = Vector3.Lerp(rigidbody.centerOfMass, com_wheelie.localPosition, Time.deltaTime * 2f);
							if (scriptWheelFL.wheeloff && scriptWheelFR.wheeloff)
							{
								wheelieTime += Time.deltaTime;
								// Both front wheels off for more than 0.5 s scores one wheelie and
								// blocks the next one for 2 s.
								if (wheelieTime > 0.5f)
								{
									GameManager.Wheelie = checked(GameManager.Wheelie + 1);
									wheelieTime = 0f;
									nextWheelie = Time.fixedTime + 2f;
								}
							}
							else
							{
								wheelieTime = 0f;
							}
						}
						else
						{
							if (rigidbody.centerOfMass != centerOfMass)
							{
								rigidbody.centerOfMass = centerOfMass;
							}
							wheelieTime = 0f;
						}
					}
				}
				else if (Input.GetKey("left shift") || Input.GetKey("right shift"))
				{
					if (Input.GetKey("up"))
					{
						rigidbody.AddRelativeTorque(Vector3.right * 25f);
					}
					if (Input.GetKey("down"))
					{
						rigidbody.AddRelativeTorque(Vector3.left * 25f);
					}
					if (Input.GetKey("left"))
					{
						rigidbody.AddRelativeTorque(Vector3.forward * 10f);
						rigidbody.AddRelativeTorque(Vector3.down * 25f);
					}
					if (Input.GetKey("right"))
					{
						rigidbody.AddRelativeTorque(Vector3.back * 10f);
						rigidbody.AddRelativeTorque(Vector3.up * 25f);
					}
				}
				else
				{
					if (Input.GetKey("up"))
					{
						if (GameManager.sliderEnabled)
						{
							rigidbody.AddForce(carFollow.forward * 40f);
						}
						else
						{
							rigidbody.AddForce(carFollow.forward * 20f);
						}
					}
					if (Input.GetKey("down"))
					{
						if (GameManager.sliderEnabled)
						{
							rigidbody.AddForce(carFollow.forward * -90f);
						}
						else
						{
							rigidbody.AddForce(carFollow.forward * -60f);
						}
					}
					if (Input.GetKey("left"))
					{
						if (GameManager.sliderEnabled)
						{
							rigidbody.AddForce(carFollow.right * -100f);
						}
						else
						{
							rigidbody.AddForce(carFollow.right * -50f);
						}
					}
					if (Input.GetKey("right"))
					{
						if (GameManager.sliderEnabled)
						{
							rigidbody.AddForce(carFollow.right * 100f);
						}
						else
						{
							rigidbody.AddForce(carFollow.right * 50f);
						}
					}
				}
				motorInput = Input.GetAxis("Vertical");
				// Each step closes opt_sensitivity*deltaTime of the gap to the raw axis, and when
				// released, opt_gravity*deltaTime of the gap to zero. A sensitivity of 3 with 0.02
				// s steps closes 6 percent per step.
				if (Input.GetButton("Horizontal") || !(Input.GetAxisRaw("Horizontal") == 0f))
				{
					steeringInput = Mathf.Lerp(steeringInput, Input.GetAxisRaw("Horizontal"), GameManager.opt_sensitivity * Time.deltaTime);
				}
				else
				{
					steeringInput = Mathf.Lerp(steeringInput, 0f, GameManager.opt_gravity * Time.deltaTime);
				}
				if (!GameManager.opt_enginesound)
				{
					// Engine pitch rises from 1 up to a cap of 1.75 with throttle, and volume
					// rises from 0.1 to 0.6.
					audio_engine.audio.pitch = Mathf.Clamp(Mathf.Abs(motorInput) + 1f, 0.1f, 1.75f);
					audio_engine.audio.volume = Mathf.Abs(motorInput) * 0.5f + 0.1f;
				}
			}
			else
			{
				rigidbody.Sleep();
			}
			if (frontWheelSteering)
			{
				// Both front wheels get the same yaw, aimed along (s, 0, 1-|s|) with s =
				// steeringInput*steeringAngle/90. Full lock at 30 degrees gives s = 1/3, about a
				// 26.6 degree turn.
				wheelFL.localRotation = (wheelFR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput * (steeringAngle / 90f), 0f, 1f + -1f * Mathf.Abs(steeringInput * (steeringAngle / 90f)))));
			}
			// Torque falls linearly from maxTorque/30 at rest to minTorque/30 at maxMotorSpeed, is
			// scaled by throttle and is clamped to 1..1000. With max 300, min 150, half speed and
			// full throttle it is 7.5.
			motorTorque = Mathf.Clamp(Mathf.Lerp(maxTorque * 0.033333f, minTorque * 0.033333f, motorSpeed / maxMotorSpeed) * Mathf.Abs(motorInput), 1f, 1000f);
			motorAccel = Mathf.Lerp(maxAcceleration, 0f, motorSpeed / maxMotorSpeed);
			// Mathf.Lerp clamps its fraction, so at or above highSpeed the angle stays at
			// minSteeringAngle.
			steeringAngle = Mathf.Lerp(maxSteeringAngle, minSteeringAngle, rigidbody.velocity.magnitude / highSpeed);
			// Speed adds throttle*accel/mass for the step and is handed to the wheels. Drag
			// proportional to speed divided by torque then pulls it back, so with no throttle,
			// where torque sits at 1, the drag is strongest.
			motorSpeed += motorInput * motorAccel / motorMass * Time.fixedDeltaTime;
			scriptWheelFL.speed = (scriptWheelFR.speed = (scriptWheelM.speed = motorSpeed));
			motorSpeed += motorSpeed * -1f * motorDrag / motorTorque * Time.fixedDeltaTime;
		}
		else
		{
			rigidbody.Sleep();
		}
	}

	/// <summary>
	/// Nudges motor speed by force divided by the current torque, which FixedUpdate keeps between 1
	/// and 1000.
	/// </summary>
	public void AddForceOnMotor(float force)
	{
		motorSpeed += force / motorTorque;
	}

	/// <summary>
	/// Penalty for a wrong bubble: red particles, minus 500 points, and the error texture for 2 s.
	/// If the texture is already showing, nothing happens, so overlapping hits are penalised once.
	/// </summary>
	public IEnumerator showCollectedError()
	{
		if (collectedError && !collectedError.guiTexture.enabled)
		{
			collectedError.guiTexture.enabled = true;
			Instantiate(red_particles, transform.position, transform.rotation);
			GameManager.bubbleScore = checked(GameManager.bubbleScore - 500);
			yield return new WaitForSeconds(2f);
			collectedError.guiTexture.enabled = false;
		}
	}

	/// <summary>
	/// Shows the trickmaster texture for one second, unless it is already showing.
	/// </summary>
	public IEnumerator showTrickmaster()
	{
		if (trickmaster && !trickmaster.guiTexture.enabled)
		{
			trickmaster.guiTexture.enabled = true;
			yield return new WaitForSeconds(1f);
			trickmaster.guiTexture.enabled = false;
		}
	}

	/// <summary>
	/// A two-second sequence that counts one superSpin. Particles run for 0.5 s and the badge for 1
	/// s, then one more second passes before cansuperspin returns. Trick mode uses the trickmaster
	/// texture as the badge.
	/// </summary>
	public IEnumerator showSuperSpin()
	{
		if (!superspinout.guiTexture.enabled)
		{
			if (GameManager.opt_carfx)
			{
				ss_particles.emit = true;
			}
			if (GameManager.gameMode == "Trick")
			{
				trickmaster.guiTexture.enabled = true;
			}
			else
			{
				superspinout.guiTexture.enabled = true;
			}
			cansuperspin = false;
			GameManager.superSpin = checked(GameManager.superSpin + 1);
			if (!audio_spinout.audio.isPlaying)
			{
				audio_spinout.audio.Play();
			}
			yield return new WaitForSeconds(0.5f);
			if (GameManager.opt_carfx)
			{
				ss_particles.emit = false;
			}
			yield return new WaitForSeconds(0.5f);
			if (GameManager.gameMode == "Trick")
			{
				trickmaster.guiTexture.enabled = false;
			}
			else
			{
				superspinout.guiTexture.enabled = false;
			}
			yield return new WaitForSeconds(1f);
			cansuperspin = true;
		}
	}

	/// <summary>
	/// A coroutine. last_trig holds the collider's name, so a trigger with the same name is ignored
	/// until the name is cleared 0.5 s later. The teleport branch exits early, so that teleporter's
	/// name stays locked until a differently named trigger is entered.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider collision)
	{
		if (GameManager.last_trig != collision.collider.name)
		{
			GameManager.last_trig = collision.collider.name;
			if (collision.collider.name.IndexOf("sphere_bubble") > -1)
			{
				// The bubble's root object must be named with the current nextBubble number; any
				// other bubble costs the penalty instead.
				if (collision.collider.transform.root.gameObject.name != GameManager.nextBubble.ToString())
				{
					StartCoroutine_Auto(showCollectedError());
				}
				else
				{
					GameManager.nextBubble = checked(GameManager.nextBubble + 1);
					if (GameManager.nextBubble < 22)
					{
						arrowTarget = GameObject.Find(GameManager.nextBubble.ToString()).transform;
					}
					Instantiate(teleport_particle, collision.collider.transform.position, transform.rotation);
					Destroy(collision.collider.transform.root.gameObject);
					GameManager.bubbleScore = checked(GameManager.bubbleScore + 1000);
					GameManager.bubbleCount = checked(GameManager.bubbleCount + 1);
					if (GameManager.instance.can_sfx())
					{
						audioBonus.audio.Play();
					}
				}
			}
			if (collision.collider.name.IndexOf("Lant") > -1)
			{
				Instantiate(yellow_particles, transform.position, transform.rotation);
				GameManager.bonScore = checked(GameManager.bonScore + 5000);
				GameManager.bon5000 = checked(GameManager.bon5000 + 1);
				Destroy(collision.collider.gameObject);
			}
			if (collision.collider.name.IndexOf("hardarea") > -1)
			{
				Instantiate(green_particles, transform.position, transform.rotation);
				GameManager.bonScore = checked(GameManager.bonScore + 20000);
				GameManager.hardtoreach_num = checked(GameManager.hardtoreach_num + 1);
				GameManager.hardtoreach = true;
				Destroy(collision.collider.gameObject);
			}
			if (collision.collider.name.IndexOf("myTeleport") > -1 && GameManager.teleportEnabled && nextTeleport < Time.fixedTime)
			{
				// Teleporters are named myTeleport_N. A random destination in 0..numTeleports-1 is
				// drawn until it differs from N.
				string[] teleportSplit = collision.collider.name.Split('_');
				int newTeleport = UnityBuiltins.parseInt(teleportSplit[1]);
				while (newTeleport == UnityBuiltins.parseInt(teleportSplit[1]))
				{
					newTeleport = UnityEngine.Random.Range(0, GameManager.numTeleports);
				}
				Transform newTele = GameObject.Find("myTeleport_" + newTeleport).transform;
				nextTeleport = Time.fixedTime + 5f;
				// Cutting the velocity to a tenth and the 5 s cooldown stop the destination
				// teleporter from firing straight away.
				rigidbody.velocity = rigidbody.velocity * 0.1f;
				transform.position = newTele.position;
				transform.rotation = newTele.rotation;
				if (GameManager.instance.can_sfx())
				{
					StartCoroutine_Auto(playHangtime(teleportAudio));
				}
				yield break;
			}
			// The first matching substring wins, checked in this order. The bonus sound plays for
			// any name containing "bonus", even if no case matched.
			if (collision.collider.name.IndexOf("bonus") > -1)
			{
				if (collision.collider.name.IndexOf("100p") > -1)
				{
					Instantiate(green_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 100);
					GameManager.bon100 = checked(GameManager.bon100 + 1);
					GameManager.num_bonuses = checked(GameManager.num_bonuses - 1);
				}
				else if (collision.collider.name.IndexOf("500p") > -1)
				{
					Instantiate(yellow_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 500);
					GameManager.bon500 = checked(GameManager.bon500 + 1);
					GameManager.num_bonuses = checked(GameManager.num_bonuses - 1);
				}
				else if (collision.collider.name.IndexOf("5000p") > -1)
				{
					Instantiate(pink_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 5000);
					GameManager.bon5000 = checked(GameManager.bon5000 + 1);
					GameManager.num_bonuses = checked(GameManager.num_bonuses - 1);
				}
				else if (collision.collider.name.IndexOf("nitro") > -1)
				{
					Instantiate(blue_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 2500);
					GameManager.nitroEnabled = true;
					GameManager.nitroTime = 50;
					if (GameManager.firstNitro)
					{
						GameManager.showNitro = true;
					}
				}
				else if (collision.collider.name.IndexOf("teleport") > -1)
				{
					Instantiate(teleport_particle, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 2500);
					GameManager.teleportEnabled = true;
					gTimer.spawnTeleports();
					if (GameManager.firstTeleport)
					{
						GameManager.showTeleport = true;
					}
				}
				else if (collision.collider.name.IndexOf("mirror") > -1)
				{
					Instantiate(red_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 2500);
					GameManager.mirrorEnabled = true;
					if (GameManager.firstMirror)
					{
						GameManager.showMirror = true;
					}
				}
				else if (collision.collider.name.IndexOf("jump") > -1)
				{
					Instantiate(yellow_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 2500);
					GameManager.superjumpEnabled = true;
					if (GameManager.firstSuperjump)
					{
						GameManager.showSuperjump = true;
					}
				}
				else if (collision.collider.name.IndexOf("gravity") > -1)
				{
					Instantiate(pink_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 2500);
					GameManager.gravityEnabled = true;
					if (GameManager.firstGravity)
					{
						GameManager.showGravity = true;
					}
				}
				else if (collision.collider.name.IndexOf("slider") > -1)
				{
					Instantiate(blue_particles, transform.position, transform.rotation);
					GameManager.bonScore = checked(GameManager.bonScore + 2500);
					GameManager.sliderEnabled = true;
					if (GameManager.firstSlider)
					{
						GameManager.showSlider = true;
					}
				}
				if (GameManager.instance.can_sfx())
				{
					audioBonus.audio.Play();
				}
			}
		}
		else
		{
			yield break;
		}
		// Destroys the trigger's object unless its name contains one of these substrings, so
		// consumed pickups disappear while teleporters, bubbles and the other listed objects
		// persist.
		if (collision.collider.name.IndexOf("myTele") == -1 && collision.collider.name.IndexOf("Lever") == -1 && collision.collider.name.IndexOf("bubble") == -1 && collision.collider.name.IndexOf("pnch") == -1 && collision.collider.name.IndexOf("peg") == -1 && collision.collider.name.IndexOf("camera") == -1)
		{
			Destroy(collision.collider.gameObject);
		}
		// After 0.5 s the name lock is released.
		yield return new WaitForSeconds(0.5f);
		GameManager.last_trig = string.Empty;
	}

	/// <summary>
	/// Touching a collider whose name contains "evel" marks the trike grounded, and leaving it
	/// clears the flag. A running Update recomputes the flag each frame, so these values last only
	/// until then.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.transform.name.IndexOf("evel") > -1)
		{
			col_onGround = true;
		}
	}

	public void OnCollisionExit(Collision collision)
	{
		if (collision.collider.transform.name.IndexOf("evel") > -1)
		{
			col_onGround = false;
		}
	}

	/// <summary>
	/// Sets the centre of mass, fetches the three WheelTrike components and gives each a reference
	/// back to this car. Only the frontWheelDrive flag marks any wheels as driven here, and only
	/// the front pair.
	/// </summary>
	public void Main()
	{
		rigidbody.centerOfMass = centerOfMass;
		scriptWheelFL = (WheelTrike)wheelFL.GetComponent(typeof(WheelTrike));
		scriptWheelFR = (WheelTrike)wheelFR.GetComponent(typeof(WheelTrike));
		scriptWheelM = (WheelTrike)wheelM.GetComponent(typeof(WheelTrike));
		scriptWheelFL.car = this;
		scriptWheelFR.car = this;
		scriptWheelM.car = this;
		if (frontWheelDrive)
		{
			scriptWheelFL.driven = (scriptWheelFR.driven = true);
		}
	}
}
