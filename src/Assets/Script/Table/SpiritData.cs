/// <summary>
/// Character table row; PlayerInfo reads bombNumber, lengthOfFlame and moveSpeed as a character's
/// base stats, and Scene reads hp for bosses.
/// </summary>
public class SpiritData
{
	public int id;
	public string name;
	public float moveSpeed;
	public float moveSpeedMax;
	public int bombNumber;
	public int bombNumberMax;
	public int lengthOfFlame;
	public int flameMax;
	public int hp;
	public int hpMax;
	public int life;
	public int bonusPoints;
	public int mobileMode;
	public int moveRange;
	public int skill;
	public string callTheImagePath;
	public string deathEffectPath;
}
