/*
 * Reflection helpers that let tests read and write fields and call methods by name, including
 * non-public instance members, plus a wait loop that pumps the WinForms message queue. Get, Set
 * and Call search only the target's runtime type with these flags, so private members declared in
 * a base class are not found.
 */
using System.Reflection;
using System.Windows.Forms;

namespace evtalio.Tests
{
    /// <summary>
    /// Reaches the designer's private controls and the handlers the program wires to them.
    /// </summary>
    public static class Private
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Flags).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, Flags).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // For ref and out parameters, Invoke writes the results back into args. EditorTests
            // reads GetContextHelpString's output range this way.
            return target.GetType().GetMethod(name, Flags).Invoke(target, args);
        }

        /// <summary>Processes window messages (timers, invokes) until the condition holds.</summary>
        public static bool WaitFor(System.Func<bool> condition, int seconds)
        {
            // Between checks the loop pumps messages and sleeps 20 ms. The condition is tested
            // once more after the loop, so a condition met exactly at the deadline still returns
            // true.
            System.DateTime end = System.DateTime.Now.AddSeconds(seconds);
            while (!condition() && System.DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }
}
