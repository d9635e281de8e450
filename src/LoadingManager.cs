/*
 * Loads the scene named LevelName in the background with activation held back. It copies the load
 * progress to a slider every frame and allows activation once progress passes 0.8.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour
{
    public string LevelName;
    public Slider loadingSlider;
    AsyncOperation asyncOper;

    void Start()
    {
        startLoading();
    }
    public void startLoading()
    {
        StartCoroutine(load());
    }
    IEnumerator load()
    {
        asyncOper = Application.LoadLevelAsync(LevelName);
        // While activation is held, Unity stops progress at 0.9, which is still above the 0.8
        // threshold used in Update.
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;
    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }

    void Update()
    {
        loadingSlider.value = asyncOper.progress;
        if (asyncOper.progress > 0.8f)
        {
            ActivateScene();
        }

    }
}
