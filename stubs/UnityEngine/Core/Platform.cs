// Stand-in for Unity's UnityEngine.Physics2D, RaycastHit2D, Collider2D, Collider, AndroidJavaClass, AndroidJavaObject, SystemInfo and StateMachineBehaviour on a desktop player:
// nothing carries a 2D collider here, so a raycast hits nothing; the Java bridge exists only on Android and refuses calls here.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }
    public class Collider : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        Exception NotHere() { return new PlatformNotSupportedException("Java class " + className + " exists only on Android"); }
        public void Call(string methodName, params object[] args) { throw NotHere(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw NotHere(); }
        public T GetStatic<T>(string fieldName) { throw NotHere(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName + " (" + Environment.OSVersion.VersionString + ")"; } }
    }

    // Animator state scripts: no Animator runs here, so only the type exists (ILRuntime adapters derive from it).
    public abstract class StateMachineBehaviour : Object { }
}
