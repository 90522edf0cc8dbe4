/*
 * Applies the same raycast suspension and friction model to one trike wheel, pushing the summed
 * forces into the root rigidbody at the ground contact. It differs in using the fixed timestep
 * directly and snapping friction when smoothing is zero. Sideways damping is built from the local
 * sideways velocity. Undriven wheels track ground speed themselves rather than leaving speed to
 * the motor. Main must run first to cache the rigidbody, the "Graphic" child and the
 * circumference.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WheelTrike : MonoBehaviour
{
	public LayerMask	mask  = 1 << 16 |  1 << 17;
	public float	mass            = 1;
	public float	wheelRadius     = 0;
	public float	suspensionRange =  0;

	public float	suspensionForce =  0;
	public float	suspensionDamp =  0;
	public float	compressionFrictionFactor =  0;
	
	public float	sidewaysFriction =  0;
	public float	sidewaysDamp =  0;
	public float	sidewaysSlipVelocity =  0;
	public float	sidewaysSlipForce =  0;
	public float	sidewaysSlipFriction =  0;
	public float	sidewaysStiffnessFactor =  0;
	
	public float	forwardFriction =  0;
	public float	forwardSlipVelocity =  0;
	public float	forwardSlipForce =  0;
	public float	forwardSlipFriction =  0;
	public float	forwardStiffnessFactor =  0;
	
	public float	frictionSmoothing  = 1; 
	
	
	private RaycastHit hit;
	private Rigidbody parent;
	private Transform graphic;
	private float wheelCircumference = 0;
	
	private float usedSideFriction = 0; 
	private float usedForwardFriction = 0; 
	private float sideSlip = 0; 
	private float forwardSlip = 0; 	
	public bool wheeloff = false;
	
	public CarTrike car;
	public bool driven = false;
	public float speed = 0;
	public bool brake = false;
	public bool skidbrake = false;
	
	
	private int oldWheelie= 0;
	
	public void  FixedUpdate (){
		
		
			if (!GameManager.pausing)
			{
				if (GameManager.can_start)
				{
		Vector3 down = transform.TransformDirection (Vector3.down);
		// Ignores colliders belonging to the trike's own hierarchy, so the wheel cannot rest on
		// its own body.
		if (Physics.Raycast (transform.position, down, out hit, suspensionRange + wheelRadius, mask.value) && hit.collider.transform.root != transform.root)
		{
			if (hit.transform.name.IndexOf("Level")>-1 &&  GameManager.jumping)  GameManager.jumping = false;
			if (hit.transform.name.IndexOf("Level")>-1 &&  GameManager.resetting)  GameManager.resetting = false;
			if (hit.transform.name.IndexOf("Level")>-1 &&  GameManager.mirroring)  GameManager.mirroring = false;
			Vector3 velocityAtPoint = parent.GetPointVelocity (hit.point);
			
			wheeloff = false;
			
			// 0 at the far end of the ray, 1 at its origin.
			float compressionFactor = hit.distance / (suspensionRange + wheelRadius);
			compressionFactor = compressionFactor * -1 + 1;
			
			Vector3 suspForce = -down * compressionFactor * suspensionForce;
			Vector3 upVelocity = transform.InverseTransformDirection (velocityAtPoint);
			upVelocity.z = upVelocity.x = 0;
			upVelocity = transform.TransformDirection (upVelocity);
			Vector3 damp = upVelocity * (suspensionDamp * -1);

			float deltaForwardSlip = transform.InverseTransformDirection (velocityAtPoint).z - speed;


			
			float targetForwardFriction =  Mathf.Lerp (forwardFriction, forwardSlipFriction, forwardSlip * forwardSlip);
			targetForwardFriction = Mathf.Lerp(targetForwardFriction, targetForwardFriction * compressionFactor * 1, compressionFrictionFactor); //Compression friction
			// A smoothing of zero or less uses the target friction directly, without easing.
			if (frictionSmoothing > 0)
				 usedForwardFriction = Mathf.Lerp (usedForwardFriction, targetForwardFriction,	 Time.fixedDeltaTime/ (frictionSmoothing));
			else
				 usedForwardFriction = targetForwardFriction;
			
			Vector3 forwardFrictionForce = transform.TransformDirection (new Vector3 (0.0f, 0.0f, deltaForwardSlip * -1)) * usedForwardFriction;
			
			// This slip feeds the squared blend of the next step's target friction.
			forwardSlip =  Mathf.Lerp (forwardFrictionForce.magnitude / forwardSlipForce,
			                               	deltaForwardSlip / forwardSlipVelocity,
			                               	forwardStiffnessFactor);
			//Side forces
			
			float  velocityAtPointSide = transform.InverseTransformDirection (velocityAtPoint).x;

			
			float targetSidewaysFriction = Mathf.Lerp (sidewaysFriction, sidewaysSlipFriction, sideSlip * sideSlip);
			targetSidewaysFriction = Mathf.Lerp(targetSidewaysFriction, targetSidewaysFriction * compressionFactor * 1, compressionFrictionFactor); //Compression friction
			
			if (frictionSmoothing > 0)
				 usedSideFriction = Mathf.Lerp (usedSideFriction, targetSidewaysFriction, Time.fixedDeltaTime/ (frictionSmoothing));
			else
				 usedSideFriction = targetSidewaysFriction;
		

				
			Vector3 sideFrictionForce = transform.TransformDirection (new Vector3 (velocityAtPointSide * -1, 0.0f, 0.0f)) * usedSideFriction;
			
				
			sideSlip =  Mathf.Lerp (sideFrictionForce.magnitude / sidewaysSlipForce, 
			                               	velocityAtPointSide / sidewaysSlipVelocity, 
			                               	sidewaysStiffnessFactor);
				
				
			upVelocity = transform.InverseTransformDirection (velocityAtPoint);
			// Only local sideways velocity is kept, so damp2 resists sliding.
			upVelocity.z = upVelocity.y = 0;
			upVelocity = transform.TransformDirection (upVelocity);
			Vector3 damp2 = upVelocity * (sidewaysDamp * -1);

            parent.AddForceAtPosition(suspForce + damp + forwardFrictionForce * GameManager.nitro + sideFrictionForce + damp2, hit.point);
			// Driven wheels load the motor. Undriven wheels add their slip to speed, which sets
			// speed equal to the local forward ground velocity: speed 3 with velocity 5 gives slip
			// 2, so speed becomes 5.
			if (driven)
				car.AddForceOnMotor (deltaForwardSlip * usedForwardFriction*Time.fixedDeltaTime);
			else
				speed += deltaForwardSlip;
			
			// Places the wheel centre one radius above the contact point. When airborne, the else
			// branch extends it to full travel instead.
			graphic.position = transform.position + down * (hit.distance - wheelRadius);
		}
		else
		{
			graphic.position = transform.position + down * suspensionRange;
			wheeloff = true;
		}
		
		
		
		// Spins the graphic by the distance travelled this step, expressed in degrees of
		// circumference.
		graphic.transform.Rotate ((360 * (speed / wheelCircumference) * Time.fixedDeltaTime), 0, 0);
		
		// Unlike the four-wheel version, there is no per-wheel switch, so every trike wheel bursts
		// when the counter rises.
		if (GameManager.Wheelie > oldWheelie)
		{
			oldWheelie= GameManager.Wheelie;
			StartCoroutine(wheelieParticles());
		}
	}
				}
	}
	
	public IEnumerator wheelieParticles ()
	{
				// Each call looks the emitter up again under graphic, so the child must keep its
				// name.
				graphic.Find("CarPartiles_Wheels").particleEmitter.emit=true;
				yield return new WaitForSeconds(0.4f);
				graphic.Find("CarPartiles_Wheels").particleEmitter.emit=false;
				yield return null;
	}
	
	
	public void  Main (){
		// Must run before FixedUpdate, which needs parent, graphic and the circumference.
		parent = transform.root.rigidbody;
		graphic = transform.FindChild ("Graphic");
		wheelCircumference = wheelRadius * Mathf.PI * 2;
	}
}
