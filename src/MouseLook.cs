/*
 * Turns the attached transform in response to touch drags on Android, after an intro turn that
 * eases the view to a starting yaw. Start reads the yaw limits and the start yaw from the object
 * tagged "env" and finds the in-game GUI. FixedUpdate does nothing unless the GUI's Mode is 0.
 * During the intro, rotationXtemp moves toward start_rot_x under the inspector limits; when it
 * arrives, the stored limits take their place. After that, each moved touch outside both buttons
 * adds its drag, plus smoothed random noise, to the target angles, and the current angles follow
 * the targets.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]

public class MouseLook : MonoBehaviour {

    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    private float rotationY = 0F;
	private float rotationX = 0F;
    public float rotationXtemp = 0F;
    /// <summary>
    /// The temp fields are target angles that rotationX and rotationY chase each step; Start
    /// overwrites both values.
    /// </summary>
    public float rotationYtemp = -5F;

    private float noisedeltaX = 0F;
    private float noisedeltaY = 0F;
    public float noiseX = 0.1F;
    public float noiseY = 0.1f;
    private bool intro_turn_done = false;

    private InGameGUI gui_script;
    
    private float x_max_limit = 0;
    private float x_min_limit = 0;

    /// <summary>
    /// These values are copied into minimumX/maximumX/minimumY/maximumY only when the intro turn
    /// finishes.
    /// </summary>
    private float y_min_limit = 0 ,y_max_limit = 0;

    private Camera cam;
    private float start_rot_x;

    public GUITexture fire_btn;
    public GUITexture weapon_change_btn; 

    void Start()
    {
        intro_turn_done = false;
        noisedeltaX = 0;
        noisedeltaY = 0;
        rotationXtemp = -90;
        rotationYtemp = 0;
        rotationX = -90;
        x_min_limit = -360;
        x_max_limit = 360;

        // With no "env" object, start_rot_x stays 0 and the yaw limits stay at -360 to 360.
        if (GameObject.FindGameObjectWithTag("env") != null)
        {
            array_start_pos script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
            // The minimum is read from the x component and the maximum from the y component.
            x_min_limit = script.rot_x_limits.x;
            x_max_limit = script.rot_x_limits.y;
            start_rot_x = script.rot_x_limits.z;
        }
        y_min_limit = -30f;
        y_max_limit = 60f;
        sensitivityX = 0.43f;
        sensitivityY = 0.43f;

        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
     
    }

    void FixedUpdate()
    {
        if (gui_script.Mode != 0)
        {
            return;
        }
        if (!intro_turn_done)
        {
            // Each step closes a third of the gap, scaled by timeScale. For example, with the
            // target at 0, rotationX at -90 and timeScale 1, rotationX becomes -60.
            rotationX += (rotationXtemp - rotationX) / 3 * Time.timeScale;
            rotationY += (rotationYtemp - rotationY) / 3 * Time.timeScale;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

            // Pitch is used here without negation, while the touch path below negates it.
            this.transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(rotationY, rotationX, 0)), 20 * Time.deltaTime);
            
            // At 200 degrees per second, moving from -90 to a start yaw of 0 takes 0.45 seconds;
            // MoveTowards lands exactly on the target, so the equality test below does end the
            // intro.
            rotationXtemp = Mathf.MoveTowards(rotationXtemp, this.start_rot_x, 200 * Time.deltaTime);
            if (rotationXtemp == this.start_rot_x)
            {
                intro_turn_done = true;
                minimumX = x_min_limit;
                maximumX = x_max_limit;
                minimumY = y_min_limit;
                maximumY = y_max_limit;
            }
            // Touch input is ignored until the intro turn is done.
            return;

        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    // Drags that start over the fire or weapon-change button do not turn the view.
                    if(!this.fire_btn.HitTest( new Vector3(touch.position.x, touch.position.y ))
                        && !this.weapon_change_btn.HitTest(new Vector3(touch.position.x, touch.position.y)))
                    {
                        {
                            if (axes == RotationAxes.MouseXAndY)
                            {
                                // The noise target is up to about ±2·noiseX. The noise moves a
                                // hundredth of the way toward that target each step, so it drifts
                                // slowly instead of jittering.
                                noisedeltaX += ((Mathf.Cos(Time.time) * Random.Range(-10, 10) / 5 * noiseX) - noisedeltaX) / 100 * Time.timeScale;
                                noisedeltaY += ((Mathf.Sin(Time.time) * Random.Range(-10, 10) / 5 * noiseY) - noisedeltaY) / 100 * Time.timeScale;

                                // With sensitivity 0.43, a 10-pixel drag adds 4.3 degrees to the
                                // target.
                                rotationXtemp += touch.deltaPosition.x * sensitivityX + noisedeltaX;
                                rotationYtemp += touch.deltaPosition.y * sensitivityY + noisedeltaY;
                                rotationX += (rotationXtemp - rotationX) / 3 * Time.timeScale;
                                rotationY += (rotationYtemp - rotationY) / 3 * Time.timeScale;
                                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                                rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

                                // Wrapping only has an effect if the yaw limits reach past ±360.
                                if (rotationX < -360f)
                                {
                                    rotationX += 360f;
                                }
                                if (rotationX > 360)
                                {
                                    rotationX -= 360f;
                                }
                                



                                this.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0)), 3 * Time.deltaTime);
                            }

                        }

                    }
                }


            }
            // Targets are clamped after all touches are handled, on every Android step, so a long
            // drag cannot push them past the limits.
            if (rotationXtemp < x_min_limit)
            {
                rotationXtemp = x_min_limit;
            }
            else if (rotationXtemp > x_max_limit)
            {
                rotationXtemp = x_max_limit;
            }
            if (rotationYtemp > y_max_limit)
            {
                rotationYtemp = y_max_limit;
            }
            else if (rotationYtemp < y_min_limit)
            {
                rotationYtemp = y_min_limit;
            }

        }

    }
}
