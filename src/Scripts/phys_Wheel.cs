/*
 * Simulates one raycast wheel of a vehicle each physics step: a downward ray finds the ground, and
 * suspension, damping, forward and sideways friction forces are summed and applied to the root
 * rigidbody at the contact point. Main must run before Start, since it caches the root rigidbody,
 * the "Graphic" child and the circumference that Start and FixedUpdate use. Slip and used friction
 * carry over between steps, so friction eases toward its target rather than jumping. Driven wheels
 * pass their forward slip to the Car motor, and each rise of the GameManager wheelie counter
 * triggers a short particle burst.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Wheel : MonoBehaviour
{
    /// <summary>
    /// The ray only hits colliders on layers 16 and 17.
    /// </summary>
    public LayerMask mask = 1 << 16 | 1 << 17;

    public bool    doWheelie = true;
    public bool    frontWheel= false;

	public string	hitname = string.Empty ;

	public float	mass            = 1;
	public float	wheelRadius     = 0;
	public float	suspensionRange = 0;

	public float	suspensionForce = 0;
	public float	suspensionDamp = 0;
	public float	compressionFrictionFactor = 0;
	
	public float	sidewaysFriction = 0;
	public float	sidewaysDamp = 0;
	public float	sidewaysSlipVelocity = 0;
	public float	sidewaysSlipForce = 0;
	public float	sidewaysSlipFriction = 0;
	public float	sidewaysStiffnessFactor = 0;
	
	public float	forwardFriction = 0;
	public float	forwardSlipVelocity = 0;
	public float	forwardSlipForce = 0;
	public float	forwardSlipFriction = 0;
	public float	forwardStiffnessFactor = 0;
	
	public float	frictionSmoothing = 1; 	
	private RaycastHit hit;
	private Rigidbody parent;
	private Transform graphic;
	
	private float wheelCircumference = 0;

	private float usedSideFriction = 0; 
	private float usedForwardFriction = 0; 
	private float sideSlip = 0; 
	private float forwardSlip = 0; 
	public bool wheeloff = false;
	
	
	private ParticleEmitter wheelieParticlesE;
	
    public Car car;
    public bool driven = false;
    public float speed = 0;
	
    private int oldWheelie= 0;	
	private Transform myT;

	public void  Start (){
		myT = transform;
		// graphic must already be cached by Main, because the emitter is looked up under it.
		wheelieParticlesE = graphic.Find("CarPartiles_Wheels").particleEmitter;
	}


    public void FixedUpdate()
    {
        if (!GameManager.pausing)
        {
            if (GameManager.can_start)
            {
                Vector3 down = myT.TransformDirection(Vector3.down);
                Vector3 wheelPos = myT.position;
                Debug.DrawRay(myT.position, down * (suspensionRange + wheelRadius), Color.green);


                // The ray covers full suspension travel plus the radius, and colliders belonging
                // to this vehicle's own hierarchy are ignored.
                if (Physics.Raycast(myT.position, down, out hit, suspensionRange + wheelRadius, mask.value) && hit.collider.transform.root != myT.root)
                {
                	// Landing on an object whose name contains "Level" clears the pending jump,
                	// reset and mirror flags.
                	if (hit.transform.name.IndexOf("Level")>-1 &&  GameManager.jumping)  GameManager.jumping = false;
                	if (hit.transform.name.IndexOf("Level")>-1 &&  GameManager.resetting)  GameManager.resetting = false;
                	if (hit.transform.name.IndexOf("Level")>-1 &&  GameManager.mirroring)  GameManager.mirroring = false;			
                    wheeloff = false;
                    
                    Vector3 velocityAtPoint = parent.GetPointVelocity(hit.point);

                    float deltaTime = Time.deltaTime / frictionSmoothing;

                    // Equals 1 - distance / length: with range 0.2 and radius 0.3, a hit at 0.25
                    // gives 0.5, while a hit at the ray's end gives 0.
                    float compressionFactor = hit.distance / (suspensionRange + wheelRadius) * -1 + 1;

                    Vector3 suspForce = -down * compressionFactor * suspensionForce;

                    Vector3 upVelocity = myT.InverseTransformDirection (velocityAtPoint);
                    // Only the local vertical component is kept, so damping resists bouncing and
                    // not travel.
                    upVelocity.z = upVelocity.x = 0;
                    upVelocity = myT.TransformDirection (upVelocity);

                    Vector3 damp = upVelocity * (suspensionDamp * -1);

                    //forward/backward force

                    float deltaForwardSlip = myT.InverseTransformDirection(velocityAtPoint).z - speed;
                    // Lerp clamps t, so once the squared slip reaches 1 the slip friction applies
                    // fully.
                    float targetForwardFriction = Mathf.Lerp(forwardFriction, forwardSlipFriction, forwardSlip * forwardSlip);
                    // A factor of 0 ignores compression, and 1 scales friction fully by it.
                    targetForwardFriction = Mathf.Lerp(targetForwardFriction, targetForwardFriction * compressionFactor * 1, compressionFrictionFactor); //Compression friction
                    // Time.deltaTime inside FixedUpdate is the fixed step, so larger smoothing
                    // values ease friction in more slowly.
                    usedForwardFriction = Mathf.Lerp(usedForwardFriction, targetForwardFriction, deltaTime);

                    Vector3 forwardFrictionForce = myT.TransformDirection(new Vector3(0, 0, deltaForwardSlip * -1)) * usedForwardFriction;

                    // Blends a force-based and a velocity-based slip estimate; the result is
                    // squared next step, so its sign does not matter.
                    forwardSlip = Mathf.Lerp(forwardFrictionForce.magnitude / forwardSlipForce,
                                    deltaForwardSlip / forwardSlipVelocity,
                                    forwardStiffnessFactor);

                    //Side forces

                    float velocityAtPointSide = myT.InverseTransformDirection(velocityAtPoint).x;
                    float targetSidewaysFriction = Mathf.Lerp(sidewaysFriction, sidewaysSlipFriction, sideSlip * sideSlip);
                    targetSidewaysFriction = Mathf.Lerp(targetSidewaysFriction, targetSidewaysFriction * compressionFactor * 1, compressionFrictionFactor); //Compression friction
                    usedSideFriction = Mathf.Lerp(usedSideFriction, targetSidewaysFriction, deltaTime);

                    Vector3 sideFrictionForce = myT.TransformDirection(new Vector3(velocityAtPointSide * -1, 0, 0)) * usedSideFriction;

                    sideSlip = Mathf.Lerp(sideFrictionForce.magnitude / sidewaysSlipForce,
                                   velocityAtPointSide / sidewaysSlipVelocity,
                                   sidewaysStiffnessFactor);

                    Vector3 damp2 = myT.TransformDirection(new Vector3(velocityAtPointSide, 0, 0)) * (sidewaysDamp * -1);


                    parent.AddForceAtPosition(suspForce + damp + forwardFrictionForce * GameManager.nitro + sideFrictionForce + damp2, hit.point);
                    // The motor receives the reaction of this wheel's friction, so ground speed
                    // pulls back on engine speed.
                    if (driven)
                        car.AddForceOnMotor(deltaForwardSlip * usedForwardFriction * Time.deltaTime);

                    // Places the wheel centre one radius above the contact point.
                    graphic.position = wheelPos + down * (hit.distance - wheelRadius);
                }
                else
                {
                    graphic.position = wheelPos + down * suspensionRange;
                    wheeloff = true;
                }
                
                // With radius 0.5 the circumference is about 3.14, so speed 6.28 gives two turns
                // per second, or 14.4 degrees in a 0.02 s step.
                graphic.Rotate((360 * (speed / wheelCircumference) * Time.deltaTime), 0, 0);

                // Fires once per rise of the counter, however many steps pass before it changes.
                if (GameManager.Wheelie > oldWheelie && doWheelie)
                {
                    oldWheelie = GameManager.Wheelie;
                    StartCoroutine(wheelieParticles());
                }
            }
        }

    }

public	 IEnumerator wheelieParticles ()
    {
        if (GameManager.opt_carfx)
        {

            wheelieParticlesE.emit=true;
            yield return new WaitForSeconds(0.4f);
            wheelieParticlesE.emit=false;
        }

        yield return null;
    }


    public void Main(){
        parent = transform.root.rigidbody;
        graphic = transform.FindChild("Graphic");
        wheelCircumference = wheelRadius * Mathf.PI * 2;
    }
}
