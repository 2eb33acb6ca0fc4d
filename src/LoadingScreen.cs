/*
 * Starts loading the play area scene asynchronously as soon as this scene starts; Unity switches
 * to it once the load completes.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{

    public string LevelName;
    AsyncOperation async;
    float x;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadALevel("PLayAreaPage"));
    }
    IEnumerator LoadALevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        yield return async;

    }
}
