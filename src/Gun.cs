/*
 * Runs the sniper shot. A mouse press zooms into the scope, and the release fires a bullet
 * Rigidbody from bullettip along the main camera's forward direction, after which timed coroutines
 * restore the view and eject a shell. The static CameraRotation.isShoot and ScopeView flags tell
 * the camera script that a shot is under way, and bulletcounter.ammoAmount and shoot pass the shot
 * to the ammo display. When the shot is aimed at the last enemy, OnUnScoped switches to a camera
 * riding the bullet in slow motion, and endbullettime and splbullettime switch back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour
{
    public float ScopeFOV = 15;

    public float Speed = 10;

    private int presscount;

    public Animator Player;

    public GameObject ScopeView;

    public GameObject ShellExtrutor;

    public Camera Maincamera;

    private float normalFOV;

    public GameObject WeaponCamera;

    public Rigidbody bu;

    public Rigidbody Shell;

    public GameObject bullettip;

    public Transform dollyposition;

    private Transform rotateCamera;

    private Vector3 StartCameraAngles;

    public float Ejectspeed;

    public GameObject maincamera;
    public GameObject fcamp;

    public GameObject bulletpanel;

    public GameObject enemeycounter;
    public GameObject normalscreendisplay;
    private bool isreleased;
    
    void Start()
    {
        fcamp.SetActive(false);
        maincamera.SetActive(true);

        ScopeView.SetActive(false);

        enemeycounter.SetActive(true);

        bulletpanel.SetActive(false);

        Time.timeScale = 1f;

        // Delay rotates the camera back to these angles after each shot; a zero vector gives the
        // identity rotation.
        StartCameraAngles = Vector3.zero;
    }

    
    void Update()
    {
        // presscount and isreleased make the press count once per shot until holdanim clears
        // isreleased two seconds after firing. The tap that ends the frozen intro takes no shot.
        if (Input.GetMouseButtonDown(0) && !isreleased && presscount == 0 && Time.timeScale > 0)
        {
            presscount = 1;

            CameraRotation.isShoot = true;
            print("CALLED!!");


            Player.SetBool("isShooting", false);
            StartCoroutine(OnScoped());

            normalscreendisplay.SetActive(false);
        }
        // isShoot is set only by the press branch, so a release with no matching press fires
        // nothing.
        if (Input.GetMouseButtonUp(0) && !isreleased && CameraRotation.isShoot == true)
        {
            presscount = 0;
            ScopeView.SetActive(false);
            print("RemoveMarker!!");

            normalscreendisplay.SetActive(true);
            CameraRotation.ScopeView = false;

            sfx.instance.snipershoot();

            StartCoroutine(uidisplay());
          
            StartCoroutine(Delay());

            OnUnScoped();

            isreleased = true;

            // Invoke counts scaled time. After a final-enemy shot, 0.7 of these seconds pass at
            // scale 0.4 (1.75 s real) and the other 1.3 pass at scale 1, so the next shot waits
            // about 3.05 real seconds.
            Invoke("holdanim", 2f);
        }

    }

    void OnUnScoped()
    {
        Rigidbody thisbullet = Instantiate(bu, bullettip.transform.position, Maincamera.transform.rotation);

        // Speed is read here, so setting it to 25 and then 100 below only affects later shots.
        thisbullet.velocity = transform.TransformVector(Camera.main.transform.forward * Speed);

        // Only the final enemy triggers the bullet camera. Time runs at 0.4 until endbullettime
        // restores it.
        if (enemeymoniter.enemiesLeft == 1)
        {
            Bullet.isspcl = true;
            ScopeView.SetActive(false);

            Time.timeScale = 0.4f;

            fcamp.transform.SetParent(thisbullet.transform);

            // fcamp is already a child of the bullet, so placing it at this world-space offset
            // keeps it trailing the bullet in flight.
            dollyposition.transform.position = new Vector3(thisbullet.transform.position.x + .039f,
                                                           thisbullet.transform.position.y + .283f,
                                                           thisbullet.transform.position.z + -.641f);

            fcamp.transform.position = dollyposition.transform.position;

            // The identity rotation makes the follow camera face world forward, whatever the aim
            // of the shot.
            fcamp.transform.rotation = Quaternion.identity;
                                                 
                                                   
                                                   
            Speed = 25;


            fcamp.SetActive(true);
            maincamera.SetActive(false);

            StartCoroutine(splbullettime());

            StartCoroutine(endbullettime());

        }

        CameraRotation.isShoot = false;

        bulletcounter.ammoAmount--;
        bulletcounter.shoot = true;

        // The whole bullet goes 6 s after the shot.
        Destroy(thisbullet.gameObject, 6f);

    }
    IEnumerator OnScoped()
    {
        // Waiting zero seconds puts off the zoom until the next frame.
        yield return new WaitForSeconds(0);
        ScopeView.SetActive(true);
        bulletpanel.SetActive(true);
        CameraRotation.ScopeView = true;
        WeaponCamera.SetActive(false);
        // The current field of view is saved before zooming so that Delay can put it back.
        normalFOV = Maincamera.fieldOfView;
        Maincamera.fieldOfView = ScopeFOV;
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1.8f);
        Player.SetBool("isShooting", true);

        Rigidbody newShell = Instantiate(Shell, ShellExtrutor.transform.position, ShellExtrutor.transform.rotation);
        

        // The shell is thrown along this object's local right axis at Ejectspeed.
        newShell.velocity = transform.TransformDirection(Vector3.right * Ejectspeed);

        WeaponCamera.SetActive(true);

        Maincamera.fieldOfView = normalFOV;
        sfx.instance.sniperreload();
        Maincamera.transform.rotation = Quaternion.Euler(StartCameraAngles);
    }


    IEnumerator endbullettime()
    {
        // At time scale 0.4, these 0.7 scaled seconds last 1.75 real seconds.
        yield return new WaitForSeconds(0.7f);
        Time.timeScale = 1f;
        fcamp.SetActive(false);
        fcamp.transform.position = dollyposition.transform.position;
        maincamera.SetActive(true);

        dollyposition.transform.position = new Vector3(bullettip.transform.position.x,
                                                       bullettip.transform.position.y,
                                                       bullettip.transform.position.z);
    }

    IEnumerator splbullettime()
    {
        // This starts together with endbullettime at time scale 0.4 and finishes 0.1 scaled seconds
        // after it, so the camera is re-parented after the main camera returns.
        yield return new WaitForSeconds(0.8f);
        fcamp.transform.parent = dollyposition.transform;
        Speed = 100f;

    }

    IEnumerator uidisplay()
    {
        yield return new WaitForSeconds(0.3f);
        // Hides the ammo panel that OnScoped showed, 0.3 s after the release.
        bulletpanel.SetActive(false);
    }
    private void holdanim()
    {
        // Clearing isreleased lets both input branches in Update run again.
        isreleased = false;
        print("SHoot Again");        
    }
}
