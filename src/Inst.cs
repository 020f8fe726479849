/*
 * Spawns one of head, body or legs at this object's position after each random wait, and the
 * pacing stays the same throughout play.
 */
using Random = UnityEngine.Random;
using UnityEngine;

public class Inst : MonoBehaviour
{
    public GameObject head;
    public GameObject body;
    public GameObject legs;
    public float tiempo = 0.0f;
    public float tiempomax = 0.0f;
    public float tiempomin = 0.0f;
    public float spawntiempo = 0.0f;

   
    // Start is called before the first frame update
    void Start()
    {
        SetRandomTime();
        tiempo = tiempomin;

      
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        tiempo += Time.deltaTime;

        // Instantiate copies take their source's position, so new pieces appear at the spawner.
        head.transform.position = transform.position;
        body.transform.position = transform.position;
        legs.transform.position = transform.position;

        if (tiempo > spawntiempo)
        {
            // Random.Range(1, 4) yields 1, 2 or 3, so any of the three branches can run.
            int rand = Random.Range(1, 4);
            if (rand == 1)
            {
                Instantiate(head);
                SetRandomTime();
                tiempo = 0f;
            }
            if (rand == 2)
            {
                Instantiate(body);
                SetRandomTime();
                tiempo = 0f;
            }
            if (rand == 3)
            {
                Instantiate(legs);
                SetRandomTime();
                tiempo = 0f;
            }
        }
    }

    /// <summary>
    /// Draws a float wait between tiempomin and tiempomax, both ends included, and restarts tiempo.
    /// It rerolls only once the current wait has run out, and that condition always holds when
    /// FixedUpdate calls it.
    /// </summary>
    private void SetRandomTime()
    {
        if (tiempo > spawntiempo)
        {
            spawntiempo = Random.Range(tiempomin, tiempomax);
            tiempo = 0;

        }
    }
}
