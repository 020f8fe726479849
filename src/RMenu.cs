using UnityEngine;

/// <summary>
/// End screen that returns to the menu on Space.
/// </summary>
public class RMenu : MonoBehaviour
{
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // The 3-second delay stops a Space press left over from play from skipping this screen.
        if (Input.GetKeyDown(KeyCode.Space) && time > 3)
        {

            Application.LoadLevel("Menu");

        }
    }
}
