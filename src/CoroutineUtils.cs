/// <summary>
/// Runs coroutines for static code that has no MonoBehaviour of its own.
/// </summary>
public class CoroutineUtils : MonoSingleton<CoroutineUtils>
{
    public void OpenCamera()
    {
        StartCoroutine(STUtils.StartOpenCamera());
    }
}
