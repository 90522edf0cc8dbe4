using System;
using UnityEngine;
using UnityEngine.Internal;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Runtime.CompilerServices;

[Serializable]
public class Car : MonoBehaviour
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
	public GameObject headlightL;
	public GameObject headlightR;
	private bool canHT=true;
	private bool canHTI=true;
	private bool canHTA=true;
	private int count_1to41;
	private GameObject superspinout;
	private GameObject trickmaster;
	private GameObject collectedError;
	private GUIText nextBubble;
	private GameObject rev_mirror;
	public GameObject arrow;
	private Transform arrowTarget;
	public Transform camPOV;
	public Transform camLOCK;
	public Transform camTARGET;
	public SmoothFollow camMAIN;
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelBL;
	public Transform wheelBR;
	public TrailRenderer wheelFL_trail;
	public TrailRenderer wheelFR_trail;
	public TrailRenderer wheelBL_trail;
	public TrailRenderer wheelBR_trail;
	public Transform audioBonus;
	private float flyTime=0;
	private float wheelTime=0;
	private float wheelieTime=0;
	public bool frontWheelSteering=false;
	public bool rearWheelSteering=false;
	public bool frontWheelDrive=false;
	public bool rearWheelDrive=false;
	public float minSteeringAngle=0;
	public float maxSteeringAngle=0;
	public float highSpeed=0;
	public float motorMass=1;
	public float motorDrag=0;
	public float maxAcceleration=0;
	public float maxMotorSpeed=0;
	public float minTorque=0;
	public float maxTorque=0;
	public Vector3 centerOfMass;
	private RaycastHit hit;
	private bool offGround=true;
	public bool col_onGround=false;
	private float nextJump=0;
	private float nextReset=0;
	private float nextMirror=0;
	private float nextTeleport=0;
	private float nextWheelie=0;
	private float spinner=0;
	private bool cansuperspin=false;
	private int old_superspin=0;
	private int old_hangtime=0;
	private int old_hangtimeA=0;
	private int old_hangtimeI=0;
	private Wheel scriptWheelFL;
	private Wheel scriptWheelFR;
	private Wheel scriptWheelBL;
	private Wheel scriptWheelBR;
	public float steeringInput=0;
	public float motorInput=0;
	public float motorTorque=0;
	public float motorAccel=0;
	public float motorSpeed=0;
	public float steeringAngle=0;
	public gameTimer gTimer;
	public Transform com_wheelie;
	private Transform myT;
	private Rigidbody myR;
	public float myRM;
	public float RAM;
	public Car()
	{
		count_1to41 = 0;
	}

	public void Awake()
	{
		myT = transform;
		myR = myT.rigidbody;
	}

	public void Start()
	{
		wheelBR_trail.time = 0f;
		wheelBL_trail.time = 0f;
		wheelFR_trail.time = 0f;
		wheelFL_trail.time = 0f;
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
		superspinout = GameObject.Find("superspinout");
		trickmaster = GameObject.Find("trickmaster");
		collectedError = GameObject.Find("collectedError");
		rev_mirror = myT.FindChild("Mirror").gameObject;
		if (GameManager.gameMode == "1to21")
		{
			GameManager.nextBubble = 1;
			arrowTarget = GameObject.Find(GameManager.nextBubble.ToString()).transform;
		}
		cansuperspin = true;
		superspinout.guiTexture.enabled = false;
		if ((!GameManager.opt_enginesound) && GameManager.instance.can_sfx())
		{
			audio_engine.audio.Play();
		}
		else
		{
			audio_engine.audio.Stop();
		}
		Collider camCollider = (Collider)Camera.main.gameObject.GetComponent(typeof(Collider));
		object components = gameObject.GetComponentsInChildren(typeof(Collider));
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(components);
		while (enumerator.MoveNext())
		{
			Collider childCollider = (Collider)enumerator.Current;
			if (childCollider)
			{
				Physics.IgnoreCollision(camCollider, childCollider);
				UnityRuntimeServices.Update(enumerator, childCollider);
			}
		}
	}

	public void OnGUI()
	{
		if (!GameManager.can_start) return;
		GUI.skin = mySkin;
		if (Input.GetButton("Slowmo"))
		{
			if ((GameManager.gameMode == "timed") || (GameManager.gameMode == "crazy"))
			{
				GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 128, 256, 128), string.Empty, "slowmo");
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 228, 256, 128), string.Empty, "slowmo");
			}
		}
		if ((Input.GetKey(KeyCode.LeftShift)) || (Input.GetKey(KeyCode.RightShift)))
		{
			if (offGround)
			{
				if ((GameManager.gameMode == "timed") || (GameManager.gameMode == "crazy"))
				{
					GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 128, 256, 128), string.Empty, "flip");
				}
				else
				{
					GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height - 228, 256, 128), string.Empty, "flip");
				}
			}
		}
	}

	public IEnumerator playHangtime(object clip)
	{
		if (GameManager.instance.can_sfx())
		{
			audio_hangtime.audio.clip = (AudioClip)clip;
			GameManager.instance.music_volume(0.22f);
			audio_hangtime.audio.Play();
			while (audio_hangtime.audio.isPlaying)
			{
				yield return null;
			}
			GameManager.instance.music_volume(0.65f);
		}
	}

	public void Update()
	{
		if ((GameManager.pausing) || (!GameManager.can_start)) return;
		if ((Input.GetButton("jump")) && (!GameManager.jumping) && (Time.fixedTime > nextJump) && (!offGround))
		{
			col_onGround = false;
			if (!GameManager.superjumpEnabled)
			{
				if (GameManager.car_choice == 8)
				{
					myR.AddForce(Vector3.up * 60, ForceMode.Impulse);
				}
				else
				{
					myR.AddForce(Vector3.up * 30, ForceMode.Impulse);
				}
			}
			else
			{
				if (GameManager.car_choice == 8)
				{
					myR.AddForce(Vector3.up * 105, ForceMode.Impulse);
				}
				else
				{
					myR.AddForce(Vector3.up * 75, ForceMode.Impulse);
				}
			}
			nextJump = Time.fixedTime + 1;
			GameManager.jumping = true;
		}
		if ((Input.GetButtonDown("reset")) && (!GameManager.resetting) && (Time.fixedTime > nextReset))
		{
			if ((!offGround) || (myRM < 2))
			{
				myT.position = myT.position + new Vector3(0, 0.65f, 0.5f);
				myT.eulerAngles = new Vector3(myT.eulerAngles.x, myT.eulerAngles.y, 0);
				myT.eulerAngles = new Vector3(0, myT.eulerAngles.y, myT.eulerAngles.z);
				nextReset = Time.fixedTime + 1;
				GameManager.resetting = true;
			}
		}
		if ((Input.GetButtonDown("mirror")) && (!GameManager.mirroring) && (GameManager.mirrorEnabled) && (Time.fixedTime > nextMirror))
		{
			myT.eulerAngles = new Vector3(0, myT.eulerAngles.y + 180, 0);
			nextMirror = Time.fixedTime + 1;
			GameManager.mirroring = true;
		}
		if ((GameManager.opt_nighttime != 0) && (Input.GetButtonDown("Headlights")))
		{
			if (headlightL)
			{
				headlightL.SetActiveRecursively(headlightL.active ? false : true);
			}
			if (headlightR)
			{
				headlightR.SetActiveRecursively(headlightR.active ? false : true);
			}
		}
		if (offGround)
		{
			flyTime += Time.deltaTime;
			if (flyTime > 4 && canHTI)
			{
				GameManager.hangTimeI += 1;
				StartCoroutine(playHangtime(hangTimeI));
				canHTI = false;
			}
			if (flyTime > 3 && canHTA)
			{
				GameManager.hangTimeA += 1;
				StartCoroutine(playHangtime(hangTimeA));
				canHTA = false;
			}
			if (flyTime > 1.8f && canHT)
			{
				GameManager.hangTime += 1;
				StartCoroutine(playHangtime(hangTime));
				canHT = false;
			}
		}
		else
		{
			if (Input.GetButton("brake"))
			{
				if ((!scriptWheelFL.wheeloff) || (!scriptWheelFR.wheeloff) || (!scriptWheelBL.wheeloff) || (!scriptWheelBR.wheeloff))
				{
					myR.velocity = Vector3.Lerp(myR.velocity, new Vector3(0, 0, 0), Time.deltaTime * 5);
					float vol = myRM;
					audio_brakes.audio.volume = vol;
					if ((!audio_brakes.audio.isPlaying) && (vol > 1) && GameManager.instance.can_sfx() && (!GameManager.opt_breaksound))
					{
						audio_brakes.audio.Play();
					}
					if (vol < 1)
					{
						audio_brakes.audio.Stop();
						audio_brakes.audio.volume = 0;
					}
				}
			}
			else
			{
				if (audio_brakes.audio.isPlaying) audio_brakes.audio.Stop();
			}
			flyTime = 0;
			canHT = true;
			canHTI = true;
			canHTA = true;
		}
		if ((RAM > 3.5f) && cansuperspin && offGround)
		{
			GameManager.rotScore += (int)(Mathf.Round(RAM * 0.5f));
			spinner += Time.deltaTime;
			if ((spinner > 0.6f) && cansuperspin)
				StartCoroutine(showSuperSpin());
		}
		else
			spinner = 0;
		if (motorSpeed > 0)
		{
			exhaust_l.minSize = exhaust_r.minSize = motorTorque * 0.14f;
			exhaust_l.maxSize = exhaust_r.maxSize = motorTorque * 0.16f;
			if (exlight_l.gameObject.active && exlight_r.gameObject.active)
			{
				exlight_l.intensity = exlight_r.intensity = (motorTorque / 1.5f);
				exlight_l.range = exlight_r.range = motorTorque;
			}
			if (GameManager.car_choice == 1)
			{
				float exhaustSpeed = motorTorque * 0.5f * -1;
				Vector3 v = exhaust_r.localVelocity;
				v.z = exhaustSpeed;
				exhaust_r.localVelocity = v;
				Vector3 v2 = exhaust_l.localVelocity;
				v2.z = exhaustSpeed;
				exhaust_l.localVelocity = v2;
			}
		}
		else
		{
			exhaust_l.minSize = exhaust_r.minSize = exhaust_l.maxSize = exhaust_r.maxSize = 0.001f;
			if (exlight_l.gameObject.active && exlight_r.gameObject.active)
				exlight_l.intensity = exlight_r.intensity = 0;
			exlight_l.range = exlight_r.range = 0;
		}
		if (GameManager.gameMode == "Trick")
		{
			if (old_hangtime < GameManager.hangTime)
				StartCoroutine(showTrickmaster());
			if (old_hangtimeA < GameManager.hangTimeA)
				StartCoroutine(showTrickmaster());
			if (old_hangtimeI < GameManager.hangTimeI)
				StartCoroutine(showTrickmaster());
			old_superspin = GameManager.superSpin;
			old_hangtime = GameManager.hangTime;
			old_hangtimeA = GameManager.hangTimeA;
			old_hangtimeI = GameManager.hangTimeI;
		}
		if ((scriptWheelFL.wheeloff) && (scriptWheelFR.wheeloff) && (scriptWheelBL.wheeloff) && (scriptWheelBR.wheeloff) && (myRM > 1))
			col_onGround = false;
		else
			col_onGround = true;
		if ((scriptWheelFL.wheeloff) && (scriptWheelFR.wheeloff) && (scriptWheelBL.wheeloff) && (scriptWheelBR.wheeloff) && (!col_onGround))
		{
			offGround = true;
			wheelTime = 0;
			wheelieTime = 0;
			if (GameManager.opt_carfx)
			{
				wheelBR_trail.time = Mathf.Lerp(wheelBR_trail.time, 0.3f, Time.deltaTime * 2);
				wheelBL_trail.time = Mathf.Lerp(wheelBL_trail.time, 0.3f, Time.deltaTime * 2);
				wheelFR_trail.time = Mathf.Lerp(wheelFR_trail.time, 0.3f, Time.deltaTime * 2);
				wheelFL_trail.time = Mathf.Lerp(wheelFL_trail.time, 0.3f, Time.deltaTime * 2);
			}
			if ((GameManager.gameMode == "speed") && (GameManager.speedoRPM > 10))
				GameManager.speedScore += (int)GameManager.speedoRPM;
		}
		else
		{
			if ((!GameManager.opt_bumpsound) && offGround && GameManager.instance.can_sfx())
			{
				bump.audio.Play();
			}
			offGround = false;
			if (GameManager.opt_carfx)
			{
				wheelBR_trail.time = Mathf.Lerp(wheelBR_trail.time, 0f, Time.deltaTime * 2);
				wheelBL_trail.time = Mathf.Lerp(wheelBL_trail.time, 0f, Time.deltaTime * 2);
				wheelFR_trail.time = Mathf.Lerp(wheelFR_trail.time, 0f, Time.deltaTime * 2);
				wheelFL_trail.time = Mathf.Lerp(wheelFL_trail.time, 0f, Time.deltaTime * 2);
			}
		}
	}

	public void FixedUpdate()
	{
		if (GameManager.pausing)
		{
			myR.Sleep();
			myR.velocity = new Vector3(0, 0, 0);
			return;
		}
		if (GameManager.gameMode == "1to21" && GameManager.nextBubble < 22)
		{
			arrow.transform.LookAt(arrowTarget);
		}
		if (GameManager.can_start)
		{
			//speedometer
			myRM = myR.velocity.magnitude;
			GameManager.speedoRPM = myRM;
			RAM = myR.angularVelocity.magnitude;
			if (!offGround)
			{
				if (GameManager.Wheelie < 99)
				{
					if (((Input.GetKey(KeyCode.LeftShift)) || (Input.GetKey(KeyCode.RightShift))) && (Input.GetKey(KeyCode.UpArrow)) && (!audio_brakes.audio.isPlaying) && (Time.fixedTime > nextWheelie))
					{
						myR.centerOfMass = Vector3.Lerp(myR.centerOfMass, com_wheelie.localPosition, Time.deltaTime * 2);
						if ((scriptWheelFL.wheeloff) && (scriptWheelFR.wheeloff))
						{
							wheelieTime += Time.deltaTime;
							if (wheelieTime > 0.5f)
							{
								GameManager.Wheelie += 1;
								wheelieTime = 0;
								nextWheelie = Time.fixedTime + 2;
							}
						}
						else
						{
							wheelieTime = 0;
						}
					}
					else
					{
						if (myR.centerOfMass != centerOfMass)
							myR.centerOfMass = centerOfMass;
						wheelieTime = 0;
					}
				}
			}
			else
			{
				if ((Input.GetKey(KeyCode.LeftShift)) || (Input.GetKey(KeyCode.RightShift)))
				{
					if (Input.GetKey(KeyCode.UpArrow))
						myR.AddRelativeTorque(Vector3.right * 25);
					if (Input.GetKey(KeyCode.DownArrow))
						myR.AddRelativeTorque(Vector3.left * 25);
					if (Input.GetKey(KeyCode.LeftArrow))
					{
						myR.AddRelativeTorque(Vector3.forward * 10);
						myR.AddRelativeTorque(Vector3.down * 25);
					}
					if (Input.GetKey(KeyCode.RightArrow))
					{
						myR.AddRelativeTorque(Vector3.back * 10);
						myR.AddRelativeTorque(Vector3.up * 25);
					}
				}
				else
				{
					if (Input.GetKey(KeyCode.UpArrow))
					{
						if (GameManager.sliderEnabled)
						{
							myR.AddForce(myT.forward * 60);
						}
						else
						{
							myR.AddForce(myT.forward * 40);
						}
					}
					if (Input.GetKey(KeyCode.DownArrow))
					{
						if (GameManager.sliderEnabled)
						{
							myR.AddForce(myT.forward * -60);
						}
						else
						{
							myR.AddForce(myT.forward * -40);
						}
					}
					if (Input.GetKey(KeyCode.LeftArrow))
					{
						if (camMAIN.cam == 2)
						{
							if (GameManager.sliderEnabled)
							{
								myR.AddForce(myT.right * -100);
							}
							else
							{
								myR.AddForce(myT.right * -50);
							}
						}
						else
						{
							if (GameManager.sliderEnabled)
							{
								myR.AddForce(Camera.main.transform.right * -100);
							}
							else
							{
								myR.AddForce(Camera.main.transform.right * -50);
							}
						}
					}
					if (Input.GetKey(KeyCode.RightArrow))
					{
						if (camMAIN.cam == 2)
						{
							if (GameManager.sliderEnabled)
							{
								myR.AddForce(myT.right * 100);
							}
							else
							{
								myR.AddForce(myT.right * 50);
							}
						}
						else
						{
							if (GameManager.sliderEnabled)
							{
								myR.AddForce(Camera.main.transform.right * 100);
							}
							else
							{
								myR.AddForce(Camera.main.transform.right * 50);
							}
						}
					}
				}
			}
			//Input Control
			motorInput = Input.GetAxis("Vertical");
			if ((Input.GetButton("Horizontal")) || (Input.GetAxisRaw("Horizontal") != 0f))
			{
				steeringInput = Mathf.Lerp(steeringInput, Input.GetAxisRaw("Horizontal"), GameManager.opt_sensitivity * Time.deltaTime);
			}
			else
			{
				steeringInput = Mathf.Lerp(steeringInput, 0, GameManager.opt_gravity * Time.deltaTime);
			}
			//sounds
			if (!GameManager.opt_enginesound)
			{
				audio_engine.audio.pitch = Mathf.Clamp(Mathf.Abs(motorInput) + 1f, 0.1f, 1.75f);
				audio_engine.audio.volume = Mathf.Clamp(Mathf.Abs(motorInput) * 0.5f + 0.1f, 0.0f, 1f);
			}
		}
		else
		{
			myR.Sleep();
			myR.velocity = new Vector3(0, 0, 0);
		}
		if (frontWheelSteering)
		{
			float steeringFactor = steeringAngle * 0.011111f;
			wheelFL.localRotation =
				wheelFR.localRotation =
					Quaternion.LookRotation(new Vector3(steeringInput * steeringFactor, 0, 1 + (1 * -1) * Mathf.Abs(steeringInput * steeringFactor)));
		}
		motorTorque = Mathf.Clamp(Mathf.Lerp(maxTorque * 0.033333f, minTorque * 0.033333f, motorSpeed / maxMotorSpeed) * Mathf.Abs(motorInput), 1, 1000);
		motorAccel = Mathf.Lerp(maxAcceleration, 0, motorSpeed / maxMotorSpeed);
		steeringAngle = Mathf.Lerp(maxSteeringAngle, minSteeringAngle, myRM / highSpeed);
		motorSpeed += motorInput * motorAccel / motorMass * Time.deltaTime;
		scriptWheelFL.speed = scriptWheelFR.speed = scriptWheelBL.speed = scriptWheelBR.speed = motorSpeed;
		motorSpeed += motorSpeed * -1 * motorDrag / motorTorque * Time.deltaTime;
	}

	public void AddForceOnMotor(float force)
	{
		motorSpeed += force / motorTorque;
	}

	public IEnumerator showCollectedError()
	{
		if (collectedError)
		{
			if (!collectedError.guiTexture.enabled)
			{
				collectedError.guiTexture.enabled = true;
				Instantiate(red_particles, myT.position, myT.rotation);
				GameManager.bubbleScore -= 500;
				yield return new WaitForSeconds(2);
				collectedError.guiTexture.enabled = false;
			}
		}
	}

	public IEnumerator showTrickmaster()
	{
		if (trickmaster && (!trickmaster.guiTexture.enabled))
		{
			trickmaster.guiTexture.enabled = true;
			yield return new WaitForSeconds(1);
			trickmaster.guiTexture.enabled = false;
		}
	}

	public IEnumerator showSuperSpin()
	{
		if (!superspinout.guiTexture.enabled)
		{
			if (GameManager.opt_carfx)
				ss_particles.emit = true;
			if (GameManager.gameMode == "Trick")
				trickmaster.guiTexture.enabled = true;
			else
				superspinout.guiTexture.enabled = true;
			cansuperspin = false;
			GameManager.superSpin += 1;
			if (!audio_spinout.audio.isPlaying)
				audio_spinout.audio.Play();
			yield return new WaitForSeconds(0.5f);
			if (GameManager.opt_carfx)
				ss_particles.emit = false;
			yield return new WaitForSeconds(0.5f);
			if (GameManager.gameMode == "Trick")
				trickmaster.guiTexture.enabled = false;
			else
				superspinout.guiTexture.enabled = false;
			yield return new WaitForSeconds(1);
			cansuperspin = true;
		}
	}

	public IEnumerator OnTriggerEnter(Collider collision)
	{
		if (GameManager.last_trig != collision.collider.name)
		{
			GameManager.last_trig = collision.collider.name;
			if (collision.collider.name.IndexOf("sphere_bubble") > -1)
			{
				if (collision.collider.transform.root.gameObject.name != GameManager.nextBubble.ToString())
				{
					StartCoroutine(showCollectedError());
				}
				else
				{
					GameManager.nextBubble += 1;
					if (GameManager.nextBubble < 22)
						arrowTarget = GameObject.Find(GameManager.nextBubble.ToString()).transform;
					Instantiate(teleport_particle, collision.collider.transform.position, Quaternion.identity);
					UnityEngine.Object.Destroy(collision.collider.transform.root.gameObject);
					GameManager.bubbleScore += 1000;
					GameManager.bubbleCount += 1;
					if (GameManager.instance.can_sfx())
						audioBonus.audio.Play();
				}
			}
			if (collision.collider.name.IndexOf("Lant") > -1)
			{
				Instantiate(yellow_particles, myT.position, myT.rotation);
				GameManager.bonScore += 5000;
				GameManager.bon5000 += 1;
				UnityEngine.Object.Destroy(collision.collider.gameObject);
			}
			if (collision.collider.name.IndexOf("hardarea") > -1)
			{
				Instantiate(green_particles, myT.position, myT.rotation);
				GameManager.bonScore += 20000;
				GameManager.hardtoreach_num += 1;
				GameManager.hardtoreach = true;
				UnityEngine.Object.Destroy(collision.collider.gameObject);
			}
			if (((collision.collider.name.IndexOf("myTeleport") > -1) && GameManager.teleportEnabled) && (nextTeleport < Time.fixedTime))
			{
				string[] split = collision.collider.name.Split('_');
				int tele_id = UnityBuiltins.parseInt(split[1]);
				while (tele_id == UnityBuiltins.parseInt(split[1]))
					tele_id = UnityEngine.Random.Range(0, GameManager.numTeleports);
				Transform tGO = GameObject.Find("myTeleport_" + tele_id).transform;
				nextTeleport = Time.fixedTime + 5;
				myR.velocity = myR.velocity * 0.1f;
				myT.position = tGO.position;
				myT.rotation = tGO.rotation;
				if (GameManager.instance.can_sfx())
					StartCoroutine(playHangtime(teleportAudio));
				yield break;
			}
			if (collision.collider.name.IndexOf("bonus") > -1)
			{
				if (collision.collider.name.IndexOf("100p") > -1)
				{
					Instantiate(green_particles, myT.position, myT.rotation);
					GameManager.bonScore += 100;
					GameManager.bon100 += 1;
					GameManager.num_bonuses -= 1;
				}
				else
				{
					if (collision.collider.name.IndexOf("500p") > -1)
					{
						Instantiate(yellow_particles, myT.position, myT.rotation);
						GameManager.bonScore += 500;
						GameManager.bon500 += 1;
						GameManager.num_bonuses -= 1;
					}
					else
					{
						if (collision.collider.name.IndexOf("5000p") > -1)
						{
							Instantiate(pink_particles, myT.position, myT.rotation);
							GameManager.bonScore += 5000;
							GameManager.bon5000 += 1;
							GameManager.num_bonuses -= 1;
						}
						else
						{
							if (collision.collider.name.IndexOf("nitro") > -1)
							{
								Instantiate(blue_particles, myT.position, myT.rotation);
								GameManager.bonScore += 2500;
								GameManager.nitroEnabled = true;
								GameManager.nitroTime = 50;
								if (GameManager.firstNitro)
									GameManager.showNitro = true;
							}
							else
							{
								if (collision.collider.name.IndexOf("teleport") > -1)
								{
									Instantiate(teleport_particle, myT.position, myT.rotation);
									GameManager.bonScore += 2500;
									GameManager.teleportEnabled = true;
									gTimer.spawnTeleports();
									if (GameManager.firstTeleport)
										GameManager.showTeleport = true;
								}
								else
								{
									if (collision.collider.name.IndexOf("mirror") > -1)
									{
										Instantiate(red_particles, myT.position, myT.rotation);
										GameManager.bonScore += 2500;
										GameManager.mirrorEnabled = true;
										if (GameManager.firstMirror)
											GameManager.showMirror = true;
									}
									else
									{
										if (collision.collider.name.IndexOf("jump") > -1)
										{
											Instantiate(yellow_particles, myT.position, myT.rotation);
											GameManager.bonScore += 2500;
											GameManager.superjumpEnabled = true;
											if (GameManager.firstSuperjump)
												GameManager.showSuperjump = true;
										}
										else
										{
											if (collision.collider.name.IndexOf("gravity") > -1)
											{
												Instantiate(pink_particles, myT.position, myT.rotation);
												GameManager.bonScore += 2500;
												GameManager.gravityEnabled = true;
												if (GameManager.firstGravity)
													GameManager.showGravity = true;
											}
											else
											{
												if (collision.collider.name.IndexOf("slider") > -1)
												{
													Instantiate(blue_particles, myT.position, myT.rotation);
													GameManager.bonScore += 2500;
													GameManager.sliderEnabled = true;
													if (GameManager.firstSlider)
														GameManager.showSlider = true;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (GameManager.instance.can_sfx())
					audioBonus.audio.Play();
			}
		}
		else
			yield break;
		if ((collision.collider.name.IndexOf("padd") == -1) && (collision.collider.name.IndexOf("tunnel_t") == -1) && (collision.collider.name.IndexOf("myTele") == -1) && (collision.collider.name.IndexOf("Lever") == -1) && (collision.collider.name.IndexOf("bubble") == -1) && (collision.collider.name.IndexOf("pnch") == -1)
			&& (collision.collider.name.IndexOf("peg") == -1) && (collision.collider.name.IndexOf("camera") == -1))
			UnityEngine.Object.Destroy(collision.collider.gameObject);
		yield return new WaitForSeconds(0.5f);
		GameManager.last_trig = string.Empty;
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.transform.root.name.IndexOf("evel") > -1)
		{
			col_onGround = true;
		}
	}

	public void Main()
	{
		GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		scriptWheelFL = (Wheel)wheelFL.GetComponent(typeof(Wheel));
		scriptWheelFR = (Wheel)wheelFR.GetComponent(typeof(Wheel));
		scriptWheelBL = (Wheel)wheelBL.GetComponent(typeof(Wheel));
		scriptWheelBR = (Wheel)wheelBR.GetComponent(typeof(Wheel));
		scriptWheelFL.car = this;
		scriptWheelFR.car = this;
		scriptWheelBL.car = this;
		scriptWheelBR.car = this;
		if (frontWheelDrive)
			scriptWheelFL.driven = scriptWheelFR.driven = true;
		if (rearWheelDrive)
			scriptWheelBL.driven = scriptWheelBR.driven = true;
	}
}
