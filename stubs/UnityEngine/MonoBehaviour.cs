// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, with Invoke, InvokeRepeating and
// CancelInvoke by name (private methods too) and coroutines, all in scaled time.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method == methodName);
        }

        public void CancelInvoke()
        {
            Host.timers.RemoveAll(t => ReferenceEquals(t.owner, this));
        }

        /// <summary>
        /// StartCoroutine returns nothing here, unlike Unity, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(new Host.Routine { owner = this, routine = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component Copy()
        {
            var mb = (MonoBehaviour)base.Copy();
            mb.awoken = mb.started = false;
            return mb;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : System.Attribute
    {
    }
}
