/*
 * Scrolls a floor segment left at a speed chosen from Osito's TiempoGeneral and Puntuacion, and
 * destroys it once its own timer passes 60 seconds.
 */
using UnityEngine;

public class Piso : MonoBehaviour
{


    public float Tiempo;
    public float Vel;
    private Osito osito;

    
    // Start is called before the first frame update
    void Start()
    {
        Vel = -1f;

        osito = GameObject.Find("Osito").GetComponent<Osito>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vel * Time.deltaTime, 0, 0);

        Tiempo += 1 * Time.deltaTime;

        if (Tiempo > 60)
        {
            Destroy(this.gameObject);
        }

        if (osito.TiempoGeneral > 10)
        {
            Vel = -2f;
        }

        // The score thresholds come after the time check, so they override it; from Puntuacion 10
        // the speed is -7.
        if (osito.Puntuacion >= 2)
        {
            Vel = -3f;
        }
        if (osito.Puntuacion >= 5)
        {
            Vel = -4f;
        }
        if (osito.Puntuacion >= 8)
        {
            Vel = -5f;
        }
        if (osito.Puntuacion >= 10)
        {
            Vel = -7f;
        }
    }
}
