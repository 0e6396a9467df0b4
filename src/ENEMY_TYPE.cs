/// <summary>
/// Lists enemy kinds; its single member ENEMY_SOLDIER has value 0, which is also the enum's
/// default.
/// </summary>
public enum ENEMY_TYPE
{
	ENEMY_SOLDIER
}
