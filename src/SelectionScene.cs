using UnityEngine;

/// <summary>
/// Static values carried from the level picker into the following scenes; -1 means no level was
/// picked yet.
/// </summary>
public class SelectionScene : MonoBehaviour
{
    //taking those variable with us from the SeleciotnScene to the arrivalScene(to show money screen)
    public static int numberOfCharacterApears = -1; 

    public static int selectedLevelNumber = -1;

    public static int selectedTimeForThisLevel = -1;

   
    void Start()
    {
        
    }
}
