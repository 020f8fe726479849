/*
 * Scrolls this object left each frame at a speed set by Osito's time and score. It destroys itself
 * after 10 seconds or on touching an object tagged Osito.
 */
using UnityEngine;

public class PRobot : MonoBehaviour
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

        // Tiempo counts this object's own lifetime, separate from the global TiempoGeneral.
        Tiempo += 1 * Time.deltaTime;

        if (Tiempo > 10)
        {
            Destroy(this.gameObject);
        }

        if (osito.TiempoGeneral > 10)
        {
            Vel = -2f;
        }

        // Later checks override earlier ones: TiempoGeneral 15 with Puntuacion 6 gives -2, then
        // -3, then -4.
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
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Osito")
        {

            Destroy(this.gameObject);
        }
    }
}
