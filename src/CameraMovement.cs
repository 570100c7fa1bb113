/*
 * Turns mouse movement into pitch and yaw on this object. Each frame the mouse axes move a target
 * angle pair, a second pair eases toward it with SmoothDamp, and the eased angles are composed
 * with the camera's local rotation captured in Awake. The camera's own local rotation is reset to
 * that captured value every frame.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField] private Camera _cam;
    [SerializeField] private GameObject _playerModel;
    [SerializeField] private float _rotSpeed;
    private Quaternion _originalRot;
    private Vector3 _targetAngles;
    [SerializeField] private Vector3 _followAngles;
    [SerializeField] private Vector3 _Velocity;
    [SerializeField] private float _dampTime;

    private void Awake()
    {
        _originalRot = _cam.transform.localRotation;
        Cursor.lockState = CursorLockMode.Locked;
    }

    private void Update()
    {
        // Resetting every frame means only this object's rotation carries the mouse look.
        _cam.transform.localRotation = _originalRot;

        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        // Shifting target and follow by the same 360 keeps their difference, so SmoothDamp never
        // swings the long way. For example, target 181 and follow 179 become -179 and -181.
        if (_targetAngles.y > 180)
        {
            _targetAngles.y -= 360;
            _followAngles.y -= 360;
        }
        if (_targetAngles.x > 180)
        {
            _targetAngles.x -= 360;
            _followAngles.x -= 360;
        }
        if (_targetAngles.y < -180)
        {
            _targetAngles.y += 360;
            _followAngles.y += 360;
        }
        if (_targetAngles.x < -180)
        {
            _targetAngles.x += 360;
            _followAngles.x += 360;
        }

        // Subtracting mouse Y from pitch makes an upward mouse move tilt the view up.
        _targetAngles.x -= mouseY;
        _targetAngles.y += mouseX;

        // _Velocity is carried between frames by ref, so it must not be reset between calls.
        _followAngles = Vector3.SmoothDamp(_followAngles, _targetAngles, ref _Velocity, _dampTime);



        transform.localRotation = _originalRot * Quaternion.Euler(_followAngles.x, _followAngles.y, 0);
    }
}
