// Stand-in for Unity's physics engine, which is not rebuilt: axis-aligned box and sphere colliders, triggers,
// layers, ray and line casts, and rigid bodies integrated one fixed step at a time (semi-implicit Euler with
// a simple box inertia), pushed out of what they touch along the least overlap, with friction. Plain, but the
// cars drive.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component
	{
		public bool isTrigger, enabled = true;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody; return null; }
		}
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
		internal virtual bool Ray(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			distance = 0; normal = Vector3.up;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9f) { if (origin[i] < min[i] || origin[i] > max[i]) return false; continue; }
				float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
				Vector3 n = Vector3.zero; n[i] = -Math.Sign(dir[i]);
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) { tmin = t1; normal = n; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (tmax < 0 || tmin < 0) return false;
			distance = tmin;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
			Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			min = c - h; max = c + h;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), r = Vector3.one * WorldRadius;
			min = c - r; max = c + r;
		}
		internal override bool Ray(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center), m = origin - c;
			float r = WorldRadius, b = Vector3.Dot(m, dir), q = Vector3.Dot(m, m) - r * r, disc = b * b - q;
			distance = 0; normal = Vector3.up;
			if (r <= 0 || q > 0 && b > 0 || disc < 0) return false;
			distance = Math.Max(0, -b - (float)Math.Sqrt(disc));
			normal = (origin + dir * distance - c).normalized;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity, angularVelocity;
		public Vector3 centerOfMass;
		Vector3 force, torque;
		bool sleeping;

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			sleeping = false;
			switch (mode)
			{
				case ForceMode.Force: force += f; break;
				case ForceMode.Acceleration: force += f * mass; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				case ForceMode.VelocityChange: velocity += f; break;
			}
		}
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void AddTorque(Vector3 t) { sleeping = false; torque += t; }
		public void AddRelativeTorque(Vector3 t) { AddTorque(transform.TransformDirection(t)); }
		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			AddForce(f);
			torque += Vector3.Cross(position - worldCenterOfMass, f);
		}
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public Vector3 GetPointVelocity(Vector3 p) { return velocity + Vector3.Cross(angularVelocity, p - worldCenterOfMass); }
		public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }

		// A box's inertia from the body's colliders, in the body's own axes.
		Vector3 Inertia()
		{
			Vector3 min = Vector3.zero, max = Vector3.zero;
			bool any = false;
			foreach (Component c in gameObject.GetComponentsInChildren(typeof(Collider)))
			{
				Collider col = (Collider)c;
				if (col.isTrigger || col.attachedRigidbody != this) continue;
				Vector3 a, b; col.Bounds(out a, out b);
				if (!any) { min = a; max = b; any = true; }
				else for (int i = 0; i < 3; i++) { min[i] = Math.Min(min[i], a[i]); max[i] = Math.Max(max[i], b[i]); }
			}
			Vector3 s = any ? max - min : Vector3.one;
			Vector3 l = new Vector3(Math.Max(s.x, 0.5f), Math.Max(s.y, 0.5f), Math.Max(s.z, 0.5f));
			return new Vector3(l.y * l.y + l.z * l.z, l.x * l.x + l.z * l.z, l.x * l.x + l.y * l.y) * (mass / 12f);
		}

		internal void Integrate(float dt)
		{
			if (isKinematic || sleeping) { force = torque = Vector3.zero; return; }
			if (useGravity) velocity += Physics.gravity * dt;
			velocity += force / mass * dt;
			velocity *= 1f / (1f + drag * dt);
			Quaternion r = transform.rotation;
			Vector3 localTorque = Quaternion.Inverse(r) * torque, inertia = Inertia();
			angularVelocity += r * new Vector3(localTorque.x / inertia.x, localTorque.y / inertia.y, localTorque.z / inertia.z) * dt;
			angularVelocity *= 1f / (1f + angularDrag * dt);
			force = torque = Vector3.zero;
			Vector3 com = worldCenterOfMass + velocity * dt;
			float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (angle > 1e-6f) transform.rotation = Quaternion.AngleAxis(angle, angularVelocity) * r;
			transform.position += com - worldCenterOfMass;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Friction = 0.6f;
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(), triggered = new HashSet<(Collider, Collider)>();

		internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); ignored.Clear(); touching.Clear(); triggered.Clear(); }

		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add((a, b)); ignored.Add((b, a)); }

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.active && !go.destroyed)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
			return all;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = distance;
			foreach (Collider c in Colliders())
			{
				float d; Vector3 n;
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Ray(origin, dir, out d, out n) || d > best) continue;
				best = d;
				hit = new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c };
			}
			return hit.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, -1); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
		{
			return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
		}

		static bool Overlap(Collider a, Collider b, out Vector3 push)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax); b.Bounds(out bmin, out bmax);
			push = Vector3.zero;
			float least = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float up = bmax[i] - amin[i], down = amax[i] - bmin[i];
				if (up <= 0 || down <= 0) return false;
				float depth = up < down ? up : -down;
				if (Math.Abs(depth) < least) { least = Math.Abs(depth); push = Vector3.zero; push[i] = depth; }
			}
			return true;
		}

		// Moves each body, then pushes it out of what it touches and sends the contact and trigger messages.
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.active && !go.destroyed && go.rigidbody != null) { go.rigidbody.Integrate(dt); bodies.Add(go.rigidbody); }
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> nowTouching = new HashSet<(Collider, Collider)>(), nowTriggered = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody body in bodies)
				foreach (Collider mine in all)
				{
					if (mine.attachedRigidbody != body || body.isKinematic) continue;
					foreach (Collider other in all)
					{
						Vector3 push;
						if (other.attachedRigidbody == body || ignored.Contains((mine, other)) || !Overlap(mine, other, out push)) continue;
						if (mine.isTrigger || other.isTrigger)
						{
							if (mine.isTrigger && other.isTrigger) continue;
							nowTriggered.Add((mine, other));
							if (!triggered.Contains((mine, other)) && !triggered.Contains((other, mine)))
							{
								Send(other, "OnTriggerEnter", mine); Send(mine, "OnTriggerEnter", other);
							}
							continue;
						}
						body.transform.position += push;
						Vector3 n = push.normalized;
						float into = Vector3.Dot(body.velocity, n);
						if (into < 0)
						{
							// Friction as of a default material: the push takes off sliding and turning speed (Coulomb, 0.6).
							body.velocity -= n * into;
							float slide = body.velocity.magnitude, keep = slide > 1e-6f ? Math.Max(0, 1 + into * Friction / slide) : 0;
							body.velocity *= keep;
							body.angularVelocity *= Math.Max(keep, 0.9f);
						}
						nowTouching.Add((mine, other));
						if (!touching.Contains((mine, other)))
						{
							Send(mine, "OnCollisionEnter", new Collision { collider = other, relativeVelocity = body.velocity });
							Send(other, "OnCollisionEnter", new Collision { collider = mine, relativeVelocity = body.velocity });
						}
					}
				}
			foreach ((Collider, Collider) pair in touching)
				if (!nowTouching.Contains(pair) && pair.Item1 && pair.Item2)
				{
					Send(pair.Item1, "OnCollisionExit", new Collision { collider = pair.Item2 });
					Send(pair.Item2, "OnCollisionExit", new Collision { collider = pair.Item1 });
				}
			touching = nowTouching;
			triggered = nowTriggered;
		}

		// To the scripts of the collider's own object, and of its body's object when that is another.
		static void Send(Collider to, string message, object arg)
		{
			if (!to) return;
			Rigidbody body = to.attachedRigidbody;
			to.gameObject.SendMessage(message, arg);
			if (body != null && body.gameObject != to.gameObject) body.gameObject.SendMessage(message, arg);
		}
	}
}
