/// <summary>
/// The game's wrapper over the Ogury ads SDK; the garage only holds a reference to it.
/// </summary>
public class ST_OguryController : SA_Singleton<ST_OguryController>
{
}
