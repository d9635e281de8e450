using UnityEngine;

public class VehicleLockController : MonoBehaviour
{
    public int price;
    public GameObject LockObject;
    public GameObject PlayButton;

    /// <summary>
    /// Shows the vehicle's state: a free or bought vehicle hides its lock and shows the play button,
    /// any other shows its lock and hides the play button.
    /// </summary>
    public void Unlock()
    {
        bool isOwned = price == 0 || PlayerPrefs.GetInt(gameObject.name + "Purchased") == 1;
        LockObject.SetActive(!isOwned);
        PlayButton.SetActive(isOwned);
    }

    public void Purchase()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - price);
        // Saved under the vehicle's name, so it stays owned on later visits.
        PlayerPrefs.SetInt(gameObject.name + "Purchased", 1);
        Unlock();
    }
}
