/// <summary>
/// Kinds of model the lottery and exhibit frames show (ExhibitRoleAI, ExhibitPetAI, ExhibitWeaponAI,
/// ExhibitWidgetAI).
/// </summary>
public static class ExhibitManager
{
	public enum ExhibitType
	{
		Hero,
		Pet,
		Weapon,
		Widget,
	}
}
