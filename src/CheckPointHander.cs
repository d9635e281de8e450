/*
 * Tracks checkpoint progress. Start shows the target panel, takes the total from this object's
 * child count, writes "0 / total", and leaves only the first entry of CheckPoints active. Each
 * checkpoint calls UpdateTargetCount when it is passed, which raises the count and rewrites the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointHander : MonoBehaviour
{
    public GameObject[] CheckPoints;
    public GameObject CheckPointTarget;
    private int currentTargetCount;
    private int maxTargetCount;
    public Text TargetText;


    void Start()
    {
        InitTargets();
        InitCheckPoints();
    }


    private void InitCheckPoints() 
    {
        for (int i = 0; i < CheckPoints.Length; i++)
        {
            if (i==0)
            {
                CheckPoints[i].SetActive(true);
            }
            else 
            {
                CheckPoints[i].SetActive(false);
            }
        }
    }

    private void InitTargets() 
    {
        CheckPointTarget.SetActive(true);
        // The total is the number of direct children of this transform, not the length of the
        // CheckPoints array.
        maxTargetCount = this.transform.GetChildCount();
        TargetText.text = currentTargetCount.ToString() + " / " + maxTargetCount.ToString();
    }

    public void UpdateTargetCount() 
    {
        currentTargetCount += 1;
        TargetText.text = currentTargetCount.ToString() + " / " + maxTargetCount.ToString();
    }

    
}
