using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the body slot at half alpha until Osito reports Body, then at full alpha.
/// </summary>
public class AlphaB : MonoBehaviour
{
    // Start is called before the first frame update
    private Image image;
    private Osito Piezas;
    void Start()
    {
        Piezas = GameObject.Find("Osito").GetComponent<Osito>();
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is reset to 0.5 every frame, so the slot dims again once Osito clears Body after
        // scoring.
        image = GetComponent<Image>();

        Color c = image.color;
        c.a = .5f;

        image.color = c;

        if (Piezas.Body == true)
        {
            image = GetComponent<Image>();

            c.a = 1f;

            image.color = c;

        }
    }
}
