namespace Helpers
{
	/// <summary>
	/// The store PlayerData reads and writes the profile through.
	/// </summary>
	public interface IPlayerDataLoader
	{
		bool HasKey(string key);
		int GetInt(string key);
		void SetInt(string key, int value);
		float GetFloat(string key);
		void SetFloat(string key, float value);
		string GetString(string key);
		void SetString(string key, string value);
	}
}
