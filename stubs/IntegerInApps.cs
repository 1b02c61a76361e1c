// Stand-in for the IntegerInApps in-app SDK: holds the store's SKUs, in the order Store.cs uses them.
public class IntegerInApps
{
	public static IntegerInApps Instance = new IntegerInApps ();
	public string[] allSkus =
	{
		"com.norvatec.speedcarsracing.noads",
		"com.norvatec.speedcarsracing.minipack",
		"com.norvatec.speedcarsracing.boosterpack",
		"com.norvatec.speedcarsracing.propack",
		"com.norvatec.speedcarsracing.superpack",
		"com.norvatec.speedcarsracing.megapack",
		"com.norvatec.speedcarsracing.ultrapack",
		"com.norvatec.speedcarsracing.hugepack"
	};
}
