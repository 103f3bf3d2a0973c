using UnityEngine;
using Xunit;

public class StoreTests : SceneTest {
	[Fact]
	public void BuyTakesTheCoinsOnlyWhenTheyCoverThePrice () {
		Menu ();
		Assert.Equal (3, Shop.Buy (3, 100));
		Assert.Equal (700, Coins ());
		Assert.Equal (0, Shop.Buy (8, 100));
		Assert.Equal (700, Coins ());
		Assert.Equal (7, Shop.Buy (7, 100));
		Assert.Equal (0, Coins ());
	}
}
