// Stands in for the game's servers: what they keep of a player's random shops.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>One grid of a random shop: the goods, their price, sold or not.</summary>
	public class ShopGrid
	{
		public int Sn;
		public int ItemId;
		public int Num;
		public int PriceType;
		public int Price;
		public bool Sold;
	}

	/// <summary>A random shop's goods as last drawn, when (unix seconds), and the manual refreshes of Day (yyyymmdd).</summary>
	public class RandomShop
	{
		public int Id;
		public List<ShopGrid> Grids = new List<ShopGrid>();
		public long DrawnAt;
		public int Refreshes;
		public int Day;
	}

	public partial class Player
	{
		public List<RandomShop> Shops = new List<RandomShop>();
	}
}
