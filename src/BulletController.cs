/*
 * Moves the object sideways along its own local axis every frame at Speed × 10 units per second.
 * For example, the default 0.5 gives 5 units per second, to the left or right as PresentMoveSide
 * chooses.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{

    public enum BulletMove { left, right };
    public float Speed = 0.5f;
    public BulletMove PresentMoveSide;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (PresentMoveSide)
        {
            case BulletMove.left:
                this.gameObject.transform.Translate(Vector3.left * Speed * 10 * Time.deltaTime);
                break;
            case BulletMove.right:
                this.gameObject.transform.Translate(Vector3.right * Speed * 10 * Time.deltaTime);
                break;
        }
    }
}
