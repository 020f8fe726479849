using UnityEngine;

/// <summary>
/// A cloud that drifts left, speeds up with Osito.TiempoGeneral, and is destroyed after 360
/// seconds.
/// </summary>
public class Nube : MonoBehaviour
{

    public float Tiempo;
    public float Vel;

    private Osito osito;

    Collider2D m_Collider;

    // Start is called before the first frame update
    void Start()
    {
        Vel = -0.2f;

        osito = GameObject.Find("Osito").GetComponent<Osito>();

        //Fetch the Collider component from the GameObject
        m_Collider = GetComponent<Collider2D>();


    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so -0.2 moves 0.2 units per second regardless of frame rate.
        transform.Translate(Vel * Time.deltaTime, 0, 0);

        Tiempo += 1 * Time.deltaTime;

        if (Tiempo > 360)
        {
            Destroy(this.gameObject);
        }


        // Ordered ascending so the highest passed threshold wins; at 45 seconds Vel is -1.5.
        if (osito.TiempoGeneral > 10)
        {
            Vel = -0.5f;
        }
        if (osito.TiempoGeneral > 20)
        {
            Vel = -0.8f;
        }
        if (osito.TiempoGeneral > 30)
        {
            Vel = -1f;
        }
        if (osito.TiempoGeneral > 40)
        {
            Vel = -1.5f;
        }
        if (osito.TiempoGeneral > 60)
        {
            Vel = -2f ;
        }
    }
}
