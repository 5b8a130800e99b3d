using UnityEngine;

/// <summary>
/// The player's car: drives forward along +z while the game runs, steers sideways within the road,
/// fires the four guns and ends the run when its health is used up or it hits a traffic car. Other
/// scripts reach the live instance through Static.
/// </summary>
public class playerCarControl : MonoBehaviour
{
    public static playerCarControl Static;
    /// <summary>
    /// 1, or 1.5 while boosting; Ace_IngameUiControl sets it.
    /// </summary>
    public static float isDoubleSpeed = 1f;
    public float speed = 10f;
    public float sideSpeed = 5f;
    public float roadHalfWidth = 2.5f;
    /// <summary>
    /// Set by InputController every frame, from -1 (left) to 1 (right).
    /// </summary>
    public float moveHorizontal;
    /// <summary>
    /// 1 is full, as the HUD bar's fill; zombies riding the car lower it.
    /// </summary>
    public float health = 1f;
    public int leftslots;
    public int rightslots;
    /// <summary>
    /// The object the zombies ride as children.
    /// </summary>
    public GameObject parent;
    public Transform gunPosition1, gunPosition2, gunPosition3, gunPosition4;
    public GameObject bullet;
    public float bulletLifeTime = 2f;
    public Animator carAnimator;

    void OnEnable()
    {
        Static = this;
        // Static, so a boost cut short by a scene load would otherwise carry into the next run.
        isDoubleSpeed = 1f;
    }

    void Update()
    {
        if (health <= 0f)
        {
            Ace_IngameUiControl.Static.GameEnd();
        }
        // The car stops once the run is over.
        if (!GameController.Static.isGameStarted || GameController.Static.isgameOver)
        {
            return;
        }
        Vector3 position = transform.position;
        position.x = Mathf.Clamp(position.x + moveHorizontal * sideSpeed * Time.deltaTime, -roadHalfWidth, roadHalfWidth);
        position.z += speed * isDoubleSpeed * Time.deltaTime;
        transform.position = position;
    }

    void OnTriggerEnter(Collider Hit)
    {
        // A crash into a traffic car shakes the camera, blows up at that car and ends the run.
        if (Hit.tag.Contains("Damagecars"))
        {
            CameraShake.Static.shake = 0.5f;
            GameController.Static.CreateExplosion(Hit.transform.position, Hit.transform.rotation);
            Ace_IngameUiControl.Static.GameEnd();
        }
    }

    /// <summary>
    /// Front left.
    /// </summary>
    public void Bulletegenerateinposition1()
    {
        fireBullet(gunPosition1, BulletController.BulletMove.left);
    }

    /// <summary>
    /// Back left.
    /// </summary>
    public void Bulletegenerateinposition2()
    {
        fireBullet(gunPosition2, BulletController.BulletMove.left);
    }

    /// <summary>
    /// Front right.
    /// </summary>
    public void Bulletegenerateinposition3()
    {
        fireBullet(gunPosition3, BulletController.BulletMove.right);
    }

    /// <summary>
    /// Back right.
    /// </summary>
    public void Bulletegenerateinposition4()
    {
        fireBullet(gunPosition4, BulletController.BulletMove.right);
    }

    void fireBullet(Transform gunPosition, BulletController.BulletMove side)
    {
        GameObject firedBullet = Instantiate(bullet, gunPosition.position, gunPosition.rotation);
        firedBullet.GetComponent<BulletController>().PresentMoveSide = side;
        Destroy(firedBullet, bulletLifeTime);
    }

    public void NitroAnimTrigger()
    {
        carAnimator.SetTrigger("nitro");
    }
}
