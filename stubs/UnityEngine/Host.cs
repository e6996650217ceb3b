// Stand-in for the Unity engine's player loop, and the host driver that the example and the tests use:
// it runs frames (Start, trigger and mouse messages, Update, Invoke and coroutines on game time,
// end-of-frame Destroy), presses, moves and releases the mouse, sets touches and clears the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static List<Timer> timers = new List<Timer>();
        static GameObject mouseTarget;

        internal class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at, repeat;
            internal int fromFrame;
            internal bool cancelled;
            internal IEnumerator routine;

            internal Timer(MonoBehaviour owner, string method, float delay, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.repeat = repeat;
                at = Time.time + delay;
                fromFrame = Time.frameCount + 1;
            }

            internal bool due { get { return Time.frameCount >= fromFrame && at <= Time.time + 1e-4f; } }

            internal bool gone { get { return cancelled || !owner || (routine != null && !owner.gameObject.activeInHierarchy); } }

            internal void Run()
            {
                if (routine != null)
                {
                    Step();
                    return;
                }
                if (repeat > 0) at += repeat;
                else cancelled = true;
                owner.Send(method);
            }

            /// <summary>Runs the routine to its next yield and sets when it goes on.</summary>
            internal void Step()
            {
                bool more;
                try { more = routine.MoveNext(); }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                    more = false;
                }
                if (!more)
                {
                    cancelled = true;
                    return;
                }
                // Anything yielded other than WaitForSeconds, including a WWW or another
                // coroutine, resumes the routine on the next frame here; Unity waits until that
                // download or coroutine has finished.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                at = Time.time + (wait == null ? 0 : wait.seconds);
                fromFrame = Time.frameCount + 1;
            }
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                b.Send("Start");
            }
            // Triggers run once a frame here, with no Rigidbody2D needed and only OnTriggerStay2D
            // sent; Unity sends them on its fixed physics steps, only for pairs with a
            // Rigidbody2D, and also sends Enter and Exit.
            Physics2D.SendTriggers();
            SendMouse();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) b.Send("Update");
            for (Timer t = NextTimer(); t != null; t = NextTimer()) t.Run();
            timers.RemoveAll(t => t.gone);
            DestroyMarked();
            Input.down = Input.up = false;
            Input.touches = new Touch[0];
        }

        /// <summary>Runs frames of the given length for that many seconds of game time.</summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frame) Frame(frame);
        }

        static Timer NextTimer() { return timers.FirstOrDefault(t => !t.gone && t.due); }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();
        }

        static bool Runs(MonoBehaviour b) { return b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void SendMouse()
        {
            if (Input.down)
            {
                Collider2D hit = Physics2D.Under(Camera.main.ScreenToWorldPoint(Input.mousePosition))
                    .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.gameObject.id).FirstOrDefault();
                mouseTarget = hit == null ? null : hit.gameObject;
                if (mouseTarget) mouseTarget.SendMessage("OnMouseDown");
            }
            else if (Input.held && mouseTarget) mouseTarget.SendMessage("OnMouseDrag");
            if (Input.up && mouseTarget) mouseTarget.SendMessage("OnMouseUp");
            if (Input.up) mouseTarget = null;
        }

        static void DestroyMarked()
        {
            foreach (Object o in toDestroy.ToArray())
            {
                if (o.destroyed) continue;
                GameObject g = o as GameObject;
                List<Component> parts = g != null ? g.Subtree().SelectMany(x => x.components).ToList() : new List<Component> { (Component)o };
                foreach (Component c in parts) c.Sleep();
                foreach (Component c in parts.Where(c => c.awoken)) c.Send("OnDestroy");
                foreach (Component c in parts) c.destroyed = true;
                if (g == null)
                {
                    parts[0].gameObject.components.Remove(parts[0]);
                    continue;
                }
                foreach (GameObject x in g.Subtree())
                {
                    x.destroyed = true;
                    objects.Remove(x);
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            toDestroy.Clear();
        }

        /// <summary>Takes an object out of the scene, to serve as a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.inScene = false;
            objects.Remove(g);
            return g;
        }

        public static void Press(float x, float y)
        {
            Move(x, y);
            Input.held = Input.down = true;
        }

        public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

        public static void Release()
        {
            Input.held = false;
            Input.up = true;
        }

        /// <summary>The touches of the next frame.</summary>
        public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

        /// <summary>Empties the scene, the timers, the input, the clock and PlayerPrefs.</summary>
        public static void Clear()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            toDestroy.Clear();
            timers.Clear();
            mouseTarget = null;
            Input.held = Input.down = Input.up = false;
            Input.touches = new Touch[0];
            Input.mousePosition = Vector3.zero;
            Time.time = 0;
            Time.frameCount = 0;
            PlayerPrefs.DeleteAll();
            Application.loadedLevel = Application.openedURL = null;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
