/*
 * Moves the bike and player to the per-level spawn transforms each time this component is enabled,
 * copying position and rotation.
 */
using UnityEngine;

public class SetPlayerLocationPerLevel : MonoBehaviour
{

    public GameObject Bike, Player; 
    public Transform[] BikeLocations;
    public Transform[] PlayerLocations;

    int levelIndex;
    void OnEnable()
    {
        // SelectedLevel counts from 1, so level 1 reads index 0; both arrays need one entry per
        // level.
        levelIndex = Singleton<Z.GameManager>.Instance.SelectedLevel - 1;
        Bike.transform.position = BikeLocations[levelIndex].position;
        Bike.transform.rotation = BikeLocations[levelIndex].rotation;

        Player.transform.position = PlayerLocations[levelIndex].position;
        Player.transform.rotation = PlayerLocations[levelIndex].rotation;
    }

}
