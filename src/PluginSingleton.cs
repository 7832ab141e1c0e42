/// <summary>
/// Gives each T one instance, created lazily on the first read of Instance.
/// </summary>
public class PluginSingleton<T> where T : new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new T();
            return instance;
        }
    }
}
