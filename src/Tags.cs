/// <summary>
/// Holds the tag names as string constants, so code that compares or looks up tags shares one
/// spelling per tag instead of repeating literals.
/// </summary>
public class Tags {
	public const string CONTROLLERS = "Controllers";
	public const string BIKE = "Bike";
	public const string PLAYER = "Player";
	public const string RIDER = "Rider";
	public const string BUMP = "Bump";
	public const string ENEMY = "Enemy";
	public const string WHEEL = "Wheel";
	public const string VEHICLE_BOTTOM = "VehicleBottom";
	public const string CAMERA_TARGET = "CameraTarget";
	public const string BIKE_COLLIDER = "BikeCollider";
	public const string ENGINE_UPGRADE = "EngineUpgrade";
	public const string ABILITY_UPGRADE = "AbilityUpgrade";
}
