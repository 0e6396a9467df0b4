/// <summary>
/// Lists six gun kinds with implicit values 0 to 5 in order, so M4A1 is the default.
/// </summary>
public enum GUN_TYPE
{
	M4A1,
	SNIPER,
	AK47,
	SNIPERHIDDEN,
	HKGUN,
	M9GUN
}
