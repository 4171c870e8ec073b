// Stand-in for the game engine (UnityEngine), which is not on this machine: only what src/ uses.
namespace UnityEngine
{
    public class ScriptableObject
    {
        /// <summary>
        /// Creates the asset and calls its OnEnable, as the engine does when it creates or loads one.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instance = new T();
            typeof(T).GetMethod("OnEnable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                ?.Invoke(instance, null);
            return instance;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : System.Attribute
    {
        public string menuName { get; set; }
    }
}
