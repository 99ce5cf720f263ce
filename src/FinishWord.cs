/*
 * Animates a finished word after init. It grows by scaleSpeed per second up to scale, then flies
 * in a straight line toward pos at speed units per frame, and finally snaps onto pos at normal
 * size.
 */
using UnityEngine;

public class FinishWord : MonoBehaviour
{
    public bool started;
    public int flyTime;
    public Vector3 pos;
    Vector3 dir;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void init(Vector3 pos)
    {
        this.pos = pos;
        started = true;
        // -1 keeps the flight idle until the growth phase sets a frame count.
        flyTime = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if (started)
        {
            transform.localScale += new Vector3(scaleSpeed, scaleSpeed, scaleSpeed) * Time.deltaTime;
            if (transform.localScale.x >= scale)
            {
                transform.localScale = new Vector3(scale, scale, scale);
                started = false;
                dir = pos - transform.position;
                dir.Normalize();
                // flyTime counts whole frames, not seconds. A distance of 130 gives 3 frames of 40
                // units, and on the next frame the remaining 10 units are covered by snapping onto
                // pos.
                flyTime = (int)(Vector3.Distance(pos, transform.position) / speed);
            }
        }

        if (flyTime > 0)
        {
            transform.position += dir * speed;
            flyTime--;
        }
        else if (flyTime == 0)
        {
            flyTime = -1;
            transform.localScale = new Vector3(1, 1, 1);
            transform.position = pos;
        }
    }
    float scale = 1.3f;
    float scaleSpeed = 2f;
    float speed = 40;
}
