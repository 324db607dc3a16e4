// Stand-in for the Unity engine's 2D trigger physics: circle colliders only. After each frame's
// updates, each pair of enabled colliders on live objects that starts to overlap sends
// OnTriggerEnter2D to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		// Turned with the object's angle.
		public Vector2 offset;

		internal Vector2 Center()
		{
			double angle = transform.eulerAngles.z * Math.PI / 180;
			return new Vector2(transform.position.x + (float)(offset.x * Math.Cos(angle) - offset.y * Math.Sin(angle)),
				transform.position.y + (float)(offset.x * Math.Sin(angle) + offset.y * Math.Cos(angle)));
		}
	}

	internal static class Physics2D
	{
		internal static HashSet<(CircleCollider2D, CircleCollider2D)> Touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

		internal static void Step()
		{
			List<CircleCollider2D> colliders = Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Components.OfType<CircleCollider2D>()).Where(c => c.enabled).ToList();
			HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Vector2 a = colliders[i].Center();
					Vector2 b = colliders[j].Center();
					float reach = colliders[i].radius + colliders[j].radius;
					if ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < reach * reach)
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((CircleCollider2D first, CircleCollider2D second) in now.Where(pair => !Touching.Contains(pair)).ToList())
			{
				Enter(first.gameObject, second);
				Enter(second.gameObject, first);
			}
			Touching = now;
		}

		static void Enter(GameObject go, Collider2D other)
		{
			foreach (MonoBehaviour script in go.Components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(script, "OnTriggerEnter2D", other);
			}
		}
	}
}
