/*
 * When the scene starts, keeps only the map and the level items whose index matches the static
 * currentLevel, and moves the player holder to the matching spawn marker. currentLevel is read
 * once in Start, and because it is static it keeps its value across scene loads. Maps and level
 * items that don't match are destroyed, not hidden, while spawn markers that don't match are only
 * deactivated.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour
{
    public GameObject[] playerPositions;
    public GameObject[] levelItems;
    public GameObject[] maps;
    public GameObject playerHolder;
    public static int currentLevel;

    private void Awake()
    {
        
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
        
        showHideLevelItems(currentLevel);
        showMap(currentLevel);
        // With no player holder assigned, the player is not moved, but maps and level items are
        // still filtered.
        if(playerHolder)
        {
            setPlayerPosition(currentLevel);
        }
        
        
    }

    /// <summary>
    /// If level is not a valid index for the array, no map is shown and every entry is destroyed.
    /// </summary>
    void showMap(int level)
    {
        for (int i = 0; i < maps.Length; i++)
        {
            if (i == level)
            {
                maps[i].SetActive(true);
            }
            else
            {
                Destroy(maps[i]);
            }
        }
    }

    void showHideLevelItems(int level)
    {
        for (int i = 0; i < levelItems.Length; i++)
        {
            if (i == level)
            {
                levelItems[i].SetActive(true);
            }
            else
            {
                Destroy(levelItems[i]);
            }
        }
    }

    void setPlayerPosition(int level)
    {
        for (int i = 0; i < playerPositions.Length; i++)
        {
            if (i == level)
            {
                playerHolder.transform.position = playerPositions[i].transform.position;
                playerHolder.transform.rotation = playerPositions[i].transform.rotation;
            }
            else
            {
                playerPositions[i].SetActive(false);
            }
        }
    }
}
