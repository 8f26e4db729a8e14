using UnityEngine;

/// <summary>
/// Draws a full-screen texture whose alpha moves each GUI call; direction -1 fades in to the scene,
/// 1 fades out to black.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    public static ScreenFader instance;
    public Texture2D FadingTexture;
    [Range(0.00f, 5.0f)] [SerializeField]  public float FadingSpeed = 0.8f;
    
    /// <summary>
    /// Starts fully opaque so every scene opens by fading in from black.
    /// </summary>
    float alfa = 1.0f;
    /// <summary>
    /// A low GUI.depth draws this on top of other OnGUI elements.
    /// </summary>
    int Depth = -1000;
    int FadingDirection = -1;


    //Set this class to a singleton class can be access in all other classes.
    void Awake()
    {
        instance = this;
    }
    //Using the OnGUI method to draw a textureing the imported scene:
    private void OnGUI()
    {
        // Alpha changes by speed times deltaTime, e.g. 0.8 speed takes about 1.25 seconds for a
        // full fade; it is clamped to 0..1.
        alfa += FadingDirection * FadingSpeed * Time.deltaTime;
        alfa = Mathf.Clamp01(alfa);

        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alfa);
        GUI.depth = Depth;

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), FadingTexture);
    }

    //Set the scene loaded to changed what scene will be shown.
    public void sceneLoaded(int direction)
    {
        FadingDirection = direction;
    }


}
