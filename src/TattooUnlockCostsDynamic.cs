/// <summary>
/// Star costs of every tattoo, per category, built from the page star thresholds: the stored ones
/// at first use, the remote ones once FetchInterstitialLinkData has them. A tattoo costs the
/// threshold of the street whose stars unlock it at game over
/// (TattooLockManager.UnlockTattooAtGameOver); the others are free.
/// </summary>
public static class TattooUnlockCostsDynamic
{
	public static int[] AnimalTattoosStarCosts;
	public static int[] BirdTattoosStarCosts;
	public static int[] ButterflyTattoosStarCosts;
	public static int[] FantasyTattoosStarCosts;
	public static int[] FlowerTattoosStarCosts;
	public static int[] GeometryTattoosStarCosts;
	public static int[] HeartTattoosStarCosts;
	public static int[] MarineTattoosStarCosts;
	public static int[] SkullTattoosStarCosts;
	public static int[] TribalTattoosStarCosts;

	static TattooUnlockCostsDynamic ()
	{
		InitValues ();
	}

	public static void InitValues ()
	{
		int p2 = GameConstants.StarCountForPage02, p3 = GameConstants.StarCountForPage03;
		int p4 = GameConstants.StarCountForPage04, p5 = GameConstants.StarCountForPage05;
		AnimalTattoosStarCosts = new int[] { 0, 0, 0, 0, 0, p2, 0, p3, p4, 0 };
		BirdTattoosStarCosts = new int[] { p2, 0, 0, p3, 0, 0, p2, p5, 0, 0 };
		ButterflyTattoosStarCosts = new int[] { 0, 0, 0, 0, 0, p5, p5, 0, p2, 0 };
		FantasyTattoosStarCosts = new int[] { 0, 0, 0, 0, 0, p5, p5, 0, p5, 0 };
		FlowerTattoosStarCosts = new int[] { 0, 0, 0, p3, p5, 0, 0, 0, 0, p4 };
		GeometryTattoosStarCosts = new int[] { 0, 0, 0, p2, p2, 0, 0, 0, p3, 0 };
		HeartTattoosStarCosts = new int[] { 0, 0, 0, p3, p3, 0, 0, p5, 0, p4 };
		MarineTattoosStarCosts = new int[] { 0, p4, 0, p4, 0, 0, 0, 0, p2, 0 };
		SkullTattoosStarCosts = new int[] { 0, 0, 0, 0, 0, 0, p3, p3, p2, 0 };
		TribalTattoosStarCosts = new int[] { 0, p3, 0, p4, 0, 0, 0, p2, p4, 0 };
	}
}
