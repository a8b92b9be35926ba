/// <summary>
/// Singleton for plain classes: the first access creates the instance.
/// </summary>
public class NonMonoSingleton<T> where T : class, new() {

	private static T _instance;

	public static T Instance {
		get {
			if(_instance == null) {
				_instance = new T();
			}

			return _instance;
		}
	}
}
