/*
 * Pages through a row of vehicles with next and previous buttons, moving the camera through a
 * separate singleton and storing the index in PlayerPrefs as SelectedVehicle. Each page calls the
 * vehicle's Unlock and refreshes its spec texts. Buying compares TotalCoins with the vehicle's
 * price and opens either a confirm screen or a not-enough-coins screen; confirming purchases and
 * refreshes the coin label. Play opens level selection, or goes straight to Gameplay when FreeMode
 * is nonzero.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour
{
    [SerializeField]
    private GameObject nextButton;

    [SerializeField]
    private GameObject prevButton;

    [SerializeField]
    private GameObject[] vehicles;

    [SerializeField]
    private GameObject areYouSureScreen;

    [SerializeField]
    private GameObject notEnoughCoinsScreen;

    [SerializeField]
    private UnityEngine.UI.Text coins;

    int currentIndex;

    void Start()
    {
        updateCoins();


        // Every visit starts at the first vehicle, overwriting any stored selection.
        currentIndex = 0;
        PlayerPrefs.SetInt("SelectedVehicle", currentIndex);
        vehicles[currentIndex].GetComponent<VehicleLockController>().Unlock();
        vehicles[currentIndex].GetComponent<VehicleSpecs>().setVehicleSpecs();

        prevButton.SetActive(false);
    }

    public void nextButtonPressed()
    {
        // The index advances before any check; hiding next on the last vehicle is what keeps it in
        // range.
        currentIndex++;
        CorneaCameraLerping.Instance.CameraLerpNext();

        prevButton.SetActive(true);
        PlayerPrefs.SetInt("SelectedVehicle", currentIndex);


        vehicles[currentIndex].GetComponent<VehicleLockController>().Unlock();
        vehicles[currentIndex].GetComponent<VehicleSpecs>().setVehicleSpecs();
        if (currentIndex >= vehicles.Length - 1)
        {
            nextButton.SetActive(false);
        }


        
    }
    public void prevButtonPressed()
    {


        currentIndex--;
        CorneaCameraLerping.Instance.CameraLerpPrev();
        PlayerPrefs.SetInt("SelectedVehicle", currentIndex);

        nextButton.SetActive(true);
        vehicles[currentIndex].GetComponent<VehicleLockController>().Unlock();
        vehicles[currentIndex].GetComponent<VehicleSpecs>().setVehicleSpecs();
        // Previous is hidden on the first vehicle, which keeps the index from going below 0.
        if (currentIndex == 0)
        {
            prevButton.SetActive(false);


        }
        
    }


    void updateCoins()
    {
        if (coins != null)
            coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }


    public void purchaseVehicle()
    {
        // Coins equal to the price are enough; e.g. 500 coins buys a vehicle priced 500.
        if(PlayerPrefs.GetInt("TotalCoins") >= vehicles[currentIndex].GetComponent<VehicleLockController>().price)
        {
            areYouSureScreen.SetActive(true);
        }
        else
        {
            notEnoughCoinsScreen.SetActive(true);
        }
    }


    public void yesPressed()
    {
        vehicles[currentIndex].GetComponent<VehicleLockController>().Purchase();
        areYouSureScreen.SetActive(false);

        // update label of coins
        updateCoins();

    }
    public void noPressed()
    {
        areYouSureScreen.SetActive(false);
    }
    public void okPressed()
    {
        notEnoughCoinsScreen.SetActive(false);
    }



    public void backButtonPressed()
    {
        MASHApplication.LoadLevel("MainMenu");
    }

    public void playButtonPressed()
    {

        // A missing FreeMode key counts as 0.
        int freeMode = PlayerPrefs.GetInt("FreeMode", 0);
        if(freeMode == 0)
        {
            MASHApplication.LoadLevel("LevelSelection");
        }
        else
        {
            MASHApplication.LoadLevel("Gameplay");
        }
        
    }
}
