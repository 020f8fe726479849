/*
 * Spawns one of three cloud prefabs at this object's position after each random wait. As Osito's
 * TiempoGeneral grows, it lowers the wait's upper bound so clouds come more often. FixedUpdate
 * counts tiempo up, and SetRandomTime draws the next wait.
 */
using Random = UnityEngine.Random;
using UnityEngine;

public class MovNubes : MonoBehaviour
{
    public GameObject Nube01;
    public GameObject Nube02;
    public GameObject Nube03;
    public float tiempo = 0.0f;
    public float tiempomax = 0.0f;
    public float tiempomin = 0.0f;
    public float spawntiempo = 0.0f;

    private Osito osito;

    // Start is called before the first frame update
    void Start()
    {
        SetRandomTime();
        tiempo = tiempomin;
        osito = GameObject.Find("Osito").GetComponent<Osito>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so tiempo counts seconds.
        tiempo += Time.deltaTime;

        Nube01.transform.position = transform.position;
        Nube02.transform.position = transform.position;
        Nube03.transform.position = transform.position;


        if (tiempo > spawntiempo)
        {
            int rand = Random.Range(1, 4);
            if (rand == 1)
            {
                Instantiate(Nube01);
                SetRandomTime();
                tiempo = 0f;
            }
            if (rand == 2)
            {
                Instantiate(Nube02);
                SetRandomTime();
                tiempo = 0f;
            }
            if (rand == 3)
            {
                Instantiate(Nube03);
                SetRandomTime();
                tiempo = 0f;
            }
        }
        // The thresholds run in rising order, so the highest one passed wins: at TiempoGeneral 45,
        // tiempomax is set to 5 and then to 2.
        if (osito.TiempoGeneral > 30)
        {
            tiempomax = 5.0f;

        }
        if (osito.TiempoGeneral > 40)
        {
            tiempomax = 2.0f;

        }
        if (osito.TiempoGeneral > 60)
        {
            tiempomax = 1.0f;

        }
    }

    private void SetRandomTime()
    {
        if (tiempo > spawntiempo)
        {
            // A lowered tiempomax takes effect only when the next wait is drawn here.
            spawntiempo = Random.Range(tiempomin, tiempomax);
            tiempo = 0;

        }
    }

   
}
