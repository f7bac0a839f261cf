/*
 * Checks the coin wallet: 500 added and 200 deducted leave 300, and deducting 301 fails without
 * changing the balance saved in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void CoinWalletAddsAndDeductsOnlyWhenCovered()
	{
		Game.Launch("Menu");
		Assert.Equal(0, StoreManager.GET_COINS());
		StoreManager.ADDCOINS(500);
		Assert.True(StoreManager.CHECK_AND_DEDUCTCOINS(200));
		Assert.False(StoreManager.CHECK_AND_DEDUCTCOINS(301));
		Assert.Equal(300, StoreManager.GET_COINS());
		Assert.Equal(300, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
	}
}
