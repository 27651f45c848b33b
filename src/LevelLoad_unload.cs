/*
 * Streams scenes when the player enters this trigger. It additively loads one named scene and
 * unloads another, so passing through can swap which areas of the level are in memory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad_unload : MonoBehaviour
{
  public string LevelLoadName;
  public string LevelUnLoadName;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // An empty name turns off that half of the swap. The isLoaded checks skip a load when
            // the scene is already loaded, and skip an unload when it isn't.
            if (LevelLoadName!=string.Empty && !SceneManager.GetSceneByName(LevelLoadName).isLoaded)
            {
                SceneManager.LoadSceneAsync(LevelLoadName, LoadSceneMode.Additive);
            }
            if (LevelUnLoadName != string.Empty && SceneManager.GetSceneByName(LevelUnLoadName).isLoaded)
            {
               SceneManager.UnloadSceneAsync(LevelUnLoadName);
            }
        }
        }
}
