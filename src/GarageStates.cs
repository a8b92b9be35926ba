/// <summary>
/// The screens the garage steps through; PlayerData.GarageState holds the current one.
/// </summary>
public enum GarageStates
{
	WelcomeScreen, SofaScreen, ChooseBikeScreen, CharecterCreate
}
