/*
 * Static helpers that keep the coin balance in PlayerPrefs under KEY_COINS, together with shared
 * key names and price tables. Every read goes through GET_COINS, which first creates the key with
 * 0, so a new player starts with no coins.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour 
{
    public static string KEY_COINS = "STORECOINS";
    public static string LEVELS_UNLOCK = "LEVELSUNLOCK";
    public static string ISPLAYING_SOUND = "IsPlayingSound";

    public static int[] BikeCost = { 0, 5000, 10000, 15000, 25000, 35000, 45000, 60000, 75000, 85000, 100000, 115000, 125000, 135000, 150000 };
    public static int[] StorePack = {5000, 12500, 35000, 65000,110500};
    public static string[] BikeUnlock = {"Bike1", "Bike2", "Bike3", "Bike4", "Bike5", "Bike6", "Bike7", "Bike8", "Bike9", "Bike10", "Bike11", "Bike12", "Bike13", "Bike14", "Bike15"};
    public StoreManager()
    {

    }
    static void init()
    {
        if (!PlayerPrefs.HasKey(KEY_COINS))
            PlayerPrefs.SetInt(KEY_COINS, 0);
    }
    public static void ADDCOINS(int coins)
    {
        // The balance is read, changed and written back, so there is no upper limit on what is
        // stored.
        int currentCoins = GET_COINS();
        currentCoins += coins;
        SET_COINS(currentCoins);
    }
    public static bool CHECK_AND_DEDUCTCOINS(int coins)
    {
        int currentCoins = GET_COINS();
        // Coins are deducted only when the balance covers the cost: holding 5000 and asking 5000
        // leaves 0 and returns true, while asking 5001 returns false and changes nothing.
        if (coins <= currentCoins)
        {
            currentCoins -= coins;
            SET_COINS(currentCoins);
            return true;
        }

        return false;

    }
    public static int GET_COINS()
    {
        init();
        return PlayerPrefs.GetInt(KEY_COINS,1);
    }
    static void SET_COINS(int coins)
    {
        PlayerPrefs.SetInt(KEY_COINS, coins);
    }
    public static string isMute = "SoundStatus";
}
