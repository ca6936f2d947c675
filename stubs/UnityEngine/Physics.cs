// A plain stand-in for Unity's 2D physics: box colliders, falling bodies that stop against solid ground,
// trigger enter/exit messages and line casts. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A box on its object, centred on its position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool live
        {
            get { return !destroyed && gameObject.activeInHierarchy; }
        }

        internal bool overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only "ground" maps to a layer, 8, and any other name gives 0, whereas Unity returns -1
        /// for a layer name it does not know.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return layerName == "ground" ? 8 : 0;
        }
    }

    public static class Physics2D
    {
        internal static List<Collider2D[]> touching = new List<Collider2D[]>();

        /// <summary>
        /// Gives only whether some box on the masked layers was crossed, where Unity returns a
        /// RaycastHit2D carrying the hit point and collider, which converts to a bool.
        /// </summary>
        public static bool Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (Collider2D collider in colliders())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) != 0 && crosses(start, end, collider))
                {
                    return true;
                }
            }
            return false;
        }

        // Clips the segment against the box's slabs.
        static bool crosses(Vector2 start, Vector2 end, Collider2D box)
        {
            Vector3 centre = box.transform.position;
            float from = 0, to = 1;
            float[] origin = { start.x, start.y };
            float[] delta = { end.x - start.x, end.y - start.y };
            float[] low = { centre.x - box.size.x / 2, centre.y - box.size.y / 2 };
            float[] high = { centre.x + box.size.x / 2, centre.y + box.size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (delta[i] == 0)
                {
                    if (origin[i] < low[i] || origin[i] > high[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (low[i] - origin[i]) / delta[i];
                float t2 = (high[i] - origin[i]) / delta[i];
                from = Math.Max(from, Math.Min(t1, t2));
                to = Math.Min(to, Math.Max(t1, t2));
            }
            return from <= to;
        }

        static List<Collider2D> colliders()
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (GameObject obj in Engine.objects)
            {
                Collider2D collider = obj.GetComponent<Collider2D>();
                if (collider != null && collider.live)
                {
                    found.Add(collider);
                }
            }
            return found;
        }

        internal static void step()
        {
            List<Collider2D> all = colliders();
            foreach (GameObject obj in Engine.objects.ToArray())
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body != null && !body.isKinematic && obj.activeInHierarchy)
                {
                    move(body, all);
                }
            }
            for (int i = touching.Count - 1; i >= 0; i--)
            {
                Collider2D a = touching[i][0], b = touching[i][1];
                if (!a.live || !b.live)
                {
                    touching.RemoveAt(i);
                }
                else if (!a.overlaps(b))
                {
                    touching.RemoveAt(i);
                    tell(a, b, "OnTriggerExit2D");
                }
            }
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // A pair starts touching once one side is a trigger, with no Rigidbody2D
                    // needed, unlike Unity, which reports trigger contacts only when at least one
                    // of the two objects has a Rigidbody2D.
                    if ((a.isTrigger || b.isTrigger) && a.live && b.live && a.overlaps(b) && !isTouching(a, b))
                    {
                        touching.Add(new Collider2D[] { a, b });
                        tell(a, b, "OnTriggerEnter2D");
                    }
                }
            }
        }

        static void move(Rigidbody2D body, List<Collider2D> all)
        {
            body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
            body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            Collider2D own = body.GetComponent<Collider2D>();
            if (own == null)
            {
                return;
            }
            foreach (Collider2D solid in all)
            {
                if (!solid.isTrigger && solid.GetComponent<Rigidbody2D>() == null && own.overlaps(solid))
                {
                    Vector3 place = body.transform.position;
                    float reach = (own.size.y + solid.size.y) / 2;
                    place.y = body.velocity.y <= 0 ? solid.transform.position.y + reach : solid.transform.position.y - reach;
                    body.transform.position = place;
                    body.velocity.y = 0;
                }
            }
        }

        static bool isTouching(Collider2D a, Collider2D b)
        {
            foreach (Collider2D[] pair in touching)
            {
                if (pair[0] == a && pair[1] == b)
                {
                    return true;
                }
            }
            return false;
        }

        static void tell(Collider2D a, Collider2D b, string message)
        {
            Collider2D[] pair = { a, b };
            for (int i = 0; i < 2; i++)
            {
                foreach (Component component in pair[i].gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour)
                    {
                        ((MonoBehaviour)component).send(message, pair[1 - i]);
                    }
                }
            }
        }
    }
}
